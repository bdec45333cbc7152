/*
 * Checks the quaternion against worked rotations: products, normalizing and inverting,
 * interpolation, incremental turns, Euler angles, look-at, conversion to and from matrices, and
 * the basis vectors. Angles are in degrees, and the four-float constructor takes X, Y, Z and then
 * W. The Near helpers compare to three decimals.
 */
using AgkSharp;
using Xunit;

namespace AgkSharp.Tests
{
    public class QuaternionTests
    {
        internal static void Near(float x, float y, float z, AGKVector3 v)
        {
            Assert.Equal(x, v.X, 3);
            Assert.Equal(y, v.Y, 3);
            Assert.Equal(z, v.Z, 3);
        }

        static void Near(AGKQuaternion expected, AGKQuaternion q)
        {
            Assert.Equal(expected.X, q.X, 3);
            Assert.Equal(expected.Y, q.Y, 3);
            Assert.Equal(expected.Z, q.Z, 3);
            Assert.Equal(expected.W, q.W, 3);
        }

        static AGKQuaternion Yaw90 => AGKQuaternion.CreateFromAngleAxis(90, AGKVector3.Vector3Up);

        [Fact]
        public void ProductTurnsVectors()
        {
            var q = Yaw90 * AGKQuaternion.CreateFromAngleAxis(90, AGKVector3.Vector3Right);
            // the right-hand factor turns first: up goes to front, then front to right
            Near(1, 0, 0, q.TransformVector(new AGKVector3(0, 1, 0)));
            Assert.Equal(1f, q.Length, 5);
            // X, Y and Z of a four-component vector are turned, and W is carried through
            // unchanged.
            var w = q.TransformVector(new AGKVector4(0, 1, 0, 7));
            Assert.Equal(7f, w.W);
        }

        [Fact]
        public void NormalizeConjugateInverse()
        {
            var q = new AGKQuaternion(0, 0, 3, 4);
            // (0, 0, 3, 4) has length 5, so Normal is (0, 0, 0.6, 0.8); the conjugate negates X, Y
            // and Z, and q times its inverse is the identity even though q is not of unit length.
            Near(new AGKQuaternion(0, 0, 0.6f, 0.8f), q.Normal);
            Near(new AGKQuaternion(0, 0, -3, 4), q.Conjugate);
            Near(AGKQuaternion.Identity, q * q.Inverse);
            Near(q.Inverse, AGKQuaternion.GetInverse(q));
            // Normalize changes q itself and returns it, so q's length is 1 afterward.
            Assert.Same(q, q.Normalize());
            Assert.Equal(1f, q.Length, 5);
        }

        [Fact]
        public void MixLerpSlerp()
        {
            var a = AGKQuaternion.Identity;
            var b = Yaw90;
            // Slerp and Mix both land on the 45 degree yaw, while Lerp halfway is the plain
            // average of the components and is not rescaled to length 1.
            Near(AGKQuaternion.CreateFromAngleAxis(45, AGKVector3.Vector3Up), a.Slerp(b, 0.5f));
            Near(AGKQuaternion.CreateFromAngleAxis(45, AGKVector3.Vector3Up), a.Mix(b, 0.5f));
            Near((a + b) * 0.5f, a.Lerp(b, 0.5f));
            // s outside 0..1 snaps to 1
            Near(b, a.Lerp(b, 3));
        }

        [Fact]
        public void SlerpOfEqualRotationsIsThatRotation()
        {
            // With no angle between the inputs, the result is still that rotation.
            Near(AGKQuaternion.Identity, AGKQuaternion.Identity.Slerp(AGKQuaternion.Identity, 0.5f));
            var q = AGKQuaternion.CreateFromAngleAxis(30, AGKVector3.Vector3Front);
            Near(q, q.Slerp(q, 0.3f));
            Near(q, q.Mix(new AGKQuaternion(q), 0.3f));
        }

        [Fact]
        public void SlerpTakesTheShorterArc()
        {
            var a = AGKQuaternion.Identity;
            var b = -Yaw90;
            // -Yaw90 is the same rotation with every sign flipped; taking the shorter arc, halfway
            // is a 45 degree yaw that sends (1, 0, 0) to (0.7071, 0, -0.7071).
            var half = a.Slerp(b, 0.5f);
            Near(0.7071f, 0, -0.7071f, half.TransformVector(new AGKVector3(1, 0, 0)));
        }

        [Fact]
        public void RotatePitchYawRoll()
        {
            var q = AGKQuaternion.Identity;
            var axis = new AGKVector3(0, 2, 0);
            // Rotate turns as if the axis of length 2 were a unit axis, and the axis vector keeps
            // its values.
            q.Rotate(90, axis);
            Near(Yaw90, q);
            Near(0, 2, 0, axis);
            var p = AGKQuaternion.Identity;
            p.Yaw(90);
            Near(Yaw90, p);
            // Each call multiplies its turn on the right, so Yaw then Pitch equals Yaw90 times a
            // 90 degree pitch and sends up to +x, as in the product test.
            p.Pitch(90);
            Near(1, 0, 0, p.TransformVector(new AGKVector3(0, 1, 0)));
            var r = AGKQuaternion.Identity;
            r.Roll(90);
            Near(0, 1, 0, r.TransformVector(new AGKVector3(1, 0, 0)));
            // a zero quaternion is overwritten by AngleAxis, and turned from the identity by Rotate
            Near(Yaw90, new AGKQuaternion(0).AngleAxis(90, AGKVector3.Vector3Up));
            var zero = new AGKQuaternion(0);
            zero.Rotate(90, AGKVector3.Vector3Up);
            Near(Yaw90, zero);
        }

        [Fact]
        public void EulerAnglesOfYawPitchRoll()
        {
            // Yaw 30, pitch 20 and roll 40 in that product come back as Euler (20, 30, 40): X is
            // pitch, Y is yaw and Z is roll.
            var q = AGKQuaternion.CreateFromAngleAxis(30, AGKVector3.Vector3Up) * AGKQuaternion.CreateFromAngleAxis(20, AGKVector3.Vector3Right) * AGKQuaternion.CreateFromAngleAxis(40, AGKVector3.Vector3Front);
            Near(20, 30, 40, q.Euler);
            // straight up the pitch is blended from atan2 and stays at 90
            Assert.Equal(90f, AGKQuaternion.CreateFromAngleAxis(90, AGKVector3.Vector3Right).GetEulerX(), 2);
        }

        [Fact]
        public void LookAtTurnsFrontAwayFromDirection()
        {
            var direction = new AGKVector3(1, 1, 0).Normalize();
            var q = new AGKQuaternion().CreateLookAt(direction, AGKVector3.Vector3Up);
            Assert.Equal(1f, q.Length, 4);
            // The result has unit length and sends front (0, 0, 1) to minus the direction; facing
            // (0, 0, -1) gives the identity.
            Near(-0.7071f, -0.7071f, 0, q.TransformVector(new AGKVector3(0, 0, 1)));
            var l = new AGKQuaternion();
            Assert.Same(l, l.LookAt(new AGKVector3(0, 0, -1), AGKVector3.Vector3Up));
            Near(AGKQuaternion.Identity, l);
        }

        [Fact]
        public void ToAndFromMatrix()
        {
            // At 170 and 160 degrees W is small, and the three axes lean mostly on x, then y, then
            // z, so the matrix round trip is checked near a half turn with each axis component the
            // largest once.
            var q = AGKQuaternion.CreateFromAngleAxis(170, new AGKVector3(1, 0.3f, 0.2f).Normalize());
            var m = new AGKMatrix4(q);
            Near(q, new AGKQuaternion(m));
            var v = m.Quaternion;
            Near(q, new AGKQuaternion(v));
            foreach (var axis in new[] { new AGKVector3(0.2f, 1, 0.3f), new AGKVector3(0.3f, 0.2f, 1) })
            {
                var big = AGKQuaternion.CreateFromAngleAxis(160, axis.Normalize());
                Near(big, new AGKQuaternion(new AGKMatrix4(big)));
                Near(big, new AGKQuaternion(new AGKMatrix4(big).Quaternion));
            }
            var p = new AGKVector3(0.3f, -1.2f, 2);
            var turned = q.TransformVector(p);
            // The quaternion rebuilt from m turns a point the same way q does.
            Near(turned.X, turned.Y, turned.Z, new AGKQuaternion(m).TransformVector(p));
        }

        [Fact]
        public void FrontRightUpAndAsString()
        {
            var q = Yaw90;
            Near(0, 1, 0, q.Front);
            Near(0, 0, 1, AGKQuaternion.Identity.Front);
            Near(1, 0, 0, AGKQuaternion.Identity.Right);
            Assert.StartsWith("1", AGKQuaternion.Identity.AsString());
        }
    }
}
