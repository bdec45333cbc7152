/*
 * Checks AGKVector2, AGKVector3, AGKVector4 and the scalar AgkMath helpers against hand-worked
 * values. Most results go through Near, which compares each axis to four decimal places, so small
 * float rounding passes. Several facts pin whether an operation returns a new vector or changes
 * the one it is called on. This matters because AGKVector2 instances are compared by reference
 * with Assert.Same.
 */
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    public class VectorTests
    {
        internal static void Near(float x, float y, AGKVector2 v)
        {
            Assert.Equal(x, v.X, 4);
            Assert.Equal(y, v.Y, 4);
        }

        [Fact]
        public void Vector2ArithmeticAndLength()
        {
            var a = new AGKVector2(3, 4);
            var b = new AGKVector2(1, 2);
            Near(4, 6, a + b);
            Near(2, 2, a - b);
            // Multiplication and division work per axis: (3 × 1, 4 × 2) and (3 / 1, 4 / 2).
            Near(3, 8, a * b);
            Near(3, 2, a / b);
            Near(-3, -4, -a);
            Near(6, 8, a * 2);
            Assert.Equal(5f, a.Length, 5);
            Assert.Equal(25f, a.LengthSqr);
            Assert.Equal(5f, AGKVector2.Distance(new AGKVector2(0, 0), a), 5);
            // Normal returns a new unit vector and leaves a at (3, 4), while Normalize scales a
            // itself and returns that same instance.
            Near(0.6f, 0.8f, a.Normal);
            Near(3, 4, a);
            Assert.Same(a, a.Normalize());
            Near(0.6f, 0.8f, a);
            // A zero vector reports length 0 rather than failing.
            Assert.Equal(0f, new AGKVector2(0, 0).Length);
        }

        [Fact]
        public void Vector2MixAndRounding()
        {
            // Mix moves a quarter of the way: 0.25 × 10 = 2.5 and 0.25 × 20 = 5. With a vector
            // factor (1, 0), x takes the second vector and y keeps the first.
            Near(2.5f, 5, new AGKVector2(0, 0).Mix(new AGKVector2(10, 20), 0.25f));
            Near(10, 0, AGKVector2.Mix(new AGKVector2(0, 0), new AGKVector2(10, 20), new AGKVector2(1, 0)));
            var v = new AGKVector2(-1.5f, 2.5f);
            Near(-2, 2, v.Floor());
            Near(-1, 2, v.Trunc());
            Near(-1, 3, v.Ceil());
            // Round sends halves to the even neighbour, so -1.5 becomes -2 and 2.5 becomes 2.
            // Fract is the value minus its floor, giving 0.5 for both.
            Near(-2, 2, v.Round());
            Near(0.5f, 0.5f, v.Fract());
            // Mod gives a non-negative result for a positive divisor: -1 mod 3 is 2, 4 mod 3 is 1
            // and 4 mod 2 is 0.
            Near(2, 1, AGKVector2.Mod(new AGKVector2(-1, 4), 3));
            Near(2, 0, new AGKVector2(-1, 4).Mod(new AGKVector2(3, 2)));
        }

        [Fact]
        public void Vector2MinMaxClampDot()
        {
            var v = new AGKVector2(-5, 5);
            // Min(1) caps only y (5 to 1), and Max(v, 0) raises only x (-5 to 0).
            Near(-5, 1, v.Min(1));
            Near(0, 5, AGKVector2.Max(v, 0));
            Near(-1, 1, v.Clamp(-1, 1));
            Near(-1, 3, AGKVector2.Clamp(v, new AGKVector2(-1, 0), new AGKVector2(2, 3)));
            // min above max on an axis gives max there
            Near(2, 2, AGKVector2.Clamp(new AGKVector2(0, 0), new AGKVector2(3, 3), new AGKVector2(2, 2)));
            // The dot product is -5 × 1 + 5 × 2 = 5.
            Assert.Equal(5f, v.Dot(new AGKVector2(1, 2)));
            Near(5, 5, v.Abs());
        }

        [Fact]
        public void Vector2ReflectAndRefract()
        {
            // Reflecting (1, -1) off normal (0, 1) flips the y part: (1, -1) - 2 × (-1) × (0, 1) =
            // (1, 1).
            Near(1, 1, new AGKVector2(1, -1).Reflect(new AGKVector2(0, 1)));
            var down = new AGKVector2(0, -1);
            var up = new AGKVector2(0, 1);
            Near(0, -1, down.Refract(up, 1));
            var slant = new AGKVector2(0.6f, -0.8f);
            // With ratio 0.5, k = 1 - 0.25 × (1 - 0.64) = 0.91 and y = -0.4 - (-0.4 + √0.91) =
            // -0.9539392, while x is 0.5 × 0.6 = 0.3.
            Near(0.3f, -0.9539392f, AGKVector2.Refract(slant, up, 0.5f));
            // total internal reflection gives a zero vector of its own, so changing it leaves
            // the shared zero vector at zero
            var none = slant.Refract(up, 2);
            Near(0, 0, none);
            none.X = 5;
            AGKVector2.Refract(slant, up, 2).Normalize();
            Near(0, 0, AGKVector2.Vector2Zero);
        }

        [Fact]
        public void Vector2AsString()
        {
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // The invariant culture makes 1.5 print with a dot, and finally restores the previous
            // culture even if an assert fails.
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("1.5, -2", new AGKVector2(1.5f, -2).AsString());
                // The two-argument form uses the given separator and, with true, prefixes the full
                // type name.
                Assert.Equal("AgkSharp.AGKVector2 1.5;-2", new AGKVector2(1.5f, -2).AsString(";", true));
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Vector3And4()
        {
            var a = new AGKVector3(1, 2, 2);
            Assert.Equal(3f, a.Length, 5);
            Assert.Equal(1f, a.Normal.Length, 5);
            var c = AGKVector3.Vector3Right.Cross(AGKVector3.Vector3Up);
            Assert.Equal(new[] { 0f, 0f, 1f }, new[] { c.X, c.Y, c.Z });
            Assert.Equal(9f, a.Dot(a));
            // (1, 2, 2) - (1, 1, 1) = (0, 1, 1), doubled to (0, 2, 2), plus -a gives (-1, 0, 0).
            var d = (a - new AGKVector3(1, 1, 1)) * 2 + -a;
            Assert.Equal(new[] { -1f, 0f, 0f }, new[] { d.X, d.Y, d.Z });
            var v4 = new AGKVector4(a, 4) + new AGKVector4(1, 0, 0, 0) * 2;
            Assert.Equal(new[] { 3f, 2f, 2f, 4f }, new[] { v4.X, v4.Y, v4.Z, v4.W });
            // Normalize changes v4 in place: its length is √33 ≈ 5.7445626, so X becomes 3 /
            // 5.7445626.
            v4.Normalize();
            Assert.Equal(3f / 5.7445626f, v4.X, 5);
            // Building a three-component vector from v4 carries Z over.
            var back = new AGKVector3(v4);
            Assert.Equal(v4.Z, back.Z);
        }

        [Fact]
        public void ScalarMixAndClamp()
        {
            // The factor is not limited to 0..1: 2 + 1.5 × (4 - 2) = 5 extrapolates past the end.
            Assert.Equal(5f, AgkMath.Mix(2, 4, 1.5f));
            Assert.Equal(3f, AgkMath.Mix(2, 4, 0.5f));
            Assert.Equal(1f, AgkMath.Clamp(7, 0, 1));
            Assert.Equal(0f, AgkMath.Clamp(-7, 0, 1));
            Assert.Equal(0.5f, AgkMath.Clamp(0.5f, 0, 1));
        }
    }
}
