/*
 * A three-component float vector with component-wise arithmetic, dot and cross products, and a
 * length taken with the engine's square root. The operators and Cross build new instances, while
 * Normalize overwrites this instance and returns it, so it can be chained as in new AGKVector3(1,
 * 1, 0).Normalize(). The three axis fields are readonly references, but the objects they point to
 * still have settable components.
 */
namespace AgkSharp
{
    /// <summary>
    /// Mutable reference type like AGKVector2: every operator returns a new instance, except
    /// Normalize, which changes this one in place.
    /// </summary>
    public class AGKVector3
    {
        public static readonly AGKVector3 Vector3Up = new AGKVector3(0, 1, 0);
        public static readonly AGKVector3 Vector3Right = new AGKVector3(1, 0, 0);
        public static readonly AGKVector3 Vector3Front = new AGKVector3(0, 0, 1);

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        /// <summary>
        /// Exact float comparison, as in AGKVector2.
        /// </summary>
        public bool IsNormal { get { return Length == 1; } }
        /// <summary>
        /// Divides each component by Length into a new vector and leaves this one as it is; if
        /// Length is zero, the float divisions give NaN or infinities instead of throwing.
        /// </summary>
        public AGKVector3 Normal { get { return this / Length; } }

        public float Length { get { return Agk.Sqrt(X * X + Y * Y + Z * Z); } }

        public AGKVector3() { }

        public AGKVector3(float v0, float v1, float v2)
        {
            X = v0;
            Y = v1;
            Z = v2;
        }

        /// <summary>
        /// Takes X, Y and Z as they are and drops W, without dividing by it.
        /// </summary>
        public AGKVector3(AGKVector4 other)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
        }

        #region Operators

        public static AGKVector3 operator +(AGKVector3 l, AGKVector3 r)
        {
            return new AGKVector3
            {
                X = l.X + r.X,
                Y = l.Y + r.Y,
                Z = l.Z + r.Z
            };
        }

        public static AGKVector3 operator -(AGKVector3 l, AGKVector3 r)
        {
            return new AGKVector3
            {
                X = l.X - r.X,
                Y = l.Y - r.Y,
                Z = l.Z - r.Z
            };
        }

        public static AGKVector3 operator -(AGKVector3 r)
        {
            return new AGKVector3
            {
                X = -r.X,
                Y = -r.Y,
                Z = -r.Z
            };
        }

        public static AGKVector3 operator *(AGKVector3 l, float r)
        {
            return new AGKVector3
            {
                X = l.X * r,
                Y = l.Y * r,
                Z = l.Z * r
            };
        }

        public static AGKVector3 operator /(AGKVector3 l, float r)
        {
            return new AGKVector3
            {
                X = l.X / r,
                Y = l.Y / r,
                Z = l.Z / r
            };
        }
        #endregion Operators

        #region Instance Methods

        public AGKVector3 Normalize()
        {
            // Length is read once, before any component changes, so all three are divided by the
            // same value: (0, 3, 4) becomes (0, 0.6, 0.8).
            float length = Length;
            X = X / length;
            Y = Y / length;
            Z = Z / length;
            return this;
        }

        public float Dot(AGKVector3 o)
        {
            return X * o.X + Y * o.Y + Z * o.Z;
        }

        public AGKVector3 Cross(AGKVector3 o)
        {
            return Cross(this, o);
        }

        /// <summary>
        /// Right-handed: Vector3Right crossed with Vector3Up is (0*0 - 0*1, 0*0 - 1*0, 1*1 - 0*0) =
        /// (0, 0, 1), which is Vector3Front; swapping the arguments negates the result.
        /// </summary>
        public static AGKVector3 Cross(AGKVector3 v1, AGKVector3 v2)
        {
            return new AGKVector3
            {
                X = v1.Y * v2.Z - v1.Z * v2.Y,
                Y = v1.Z * v2.X - v1.X * v2.Z,
                Z = v1.X * v2.Y - v1.Y * v2.X
            };
        }
        #endregion
    }
}
