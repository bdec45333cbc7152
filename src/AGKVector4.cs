/*
 * A four-component float vector with only addition, scaling by a float and an in-place Normalize,
 * enough to build a matrix-times-vector sum from scaled columns. Operators return new instances,
 * while Normalize changes this one and returns it.
 */
namespace AgkSharp
{
    /// <summary>
    /// Mutable reference type like AGKVector2: every operator returns a new instance, except
    /// Normalize, which changes this one in place.
    /// </summary>
    public class AGKVector4
    {
        /// <summary>
        /// Shared and mutable, like AGKVector2's shared instances.
        /// </summary>
        public static readonly AGKVector4 Vector4Zero = new AGKVector4(0, 0, 0, 0);

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public float W { get; set; }

        public AGKVector4() { }

        public AGKVector4(float v0, float v1, float v2, float v3)
        {
            X = v0;
            Y = v1;
            Z = v2;
            W = v3;
        }

        /// <summary>
        /// W is passed separately, so the same AGKVector3 can give a point with w 1 or a direction
        /// with w 0.
        /// </summary>
        public AGKVector4(AGKVector3 other, float w)
        {
            X = other.X;
            Y = other.Y;
            Z = other.Z;
            W = w;
        }

        #region Operators

        public static AGKVector4 operator +(AGKVector4 l, AGKVector4 r)
        {
            return new AGKVector4
            {
                X = l.X + r.X,
                Y = l.Y + r.Y,
                Z = l.Z + r.Z,
                W = l.W + r.W
            };
        }

        public static AGKVector4 operator *(AGKVector4 l, float r)
        {
            return new AGKVector4
            {
                X = l.X * r,
                Y = l.Y * r,
                Z = l.Z * r,
                W = l.W * r
            };
        }
        #endregion Operators

        public AGKVector4 Normalize()
        {
            // W counts in the length, so (1, 0, 0, 1) becomes about (0.707, 0, 0, 0.707).
            float length = Agk.Sqrt(X * X + Y * Y + Z * Z + W * W);
            X = X / length;
            Y = Y / length;
            Z = Z / length;
            W = W / length;
            return this;
        }
    }
}
