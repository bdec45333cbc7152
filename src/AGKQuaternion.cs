/*
 * Represents a rotation as a mutable four-float quaternion, with X, Y, Z as the vector part and W
 * as the scalar part, and provides the algebra, interpolation and conversions around it. Operators
 * and static helpers return new instances. Normalize, Set, AngleAxis, Rotate, LookAt, Pitch, Yaw
 * and Roll overwrite the receiver, so a shared instance changes for every holder. Matrices come in
 * through Set(AGKMatrix4), which reads only the 3×3 block of AGKMatrix4.M, indexed [column, row];
 * CreateLookAt builds such a matrix column by column before converting it. Angles passed in are
 * degrees, and the Euler readers return degrees.
 */
using System;

namespace AgkSharp
{
    public class AGKQuaternion
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }
        public float W { get; set; }

        /// <summary>
        /// Four-component Euclidean norm, which is 1 for a pure rotation. A zero quaternion has
        /// length 0, which Rotate treats as unset and Normalize turns into NaN parts (0/0).
        /// </summary>
        public float Length => (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
        public AGKQuaternion Normal => Normalized();
        /// <summary>
        /// Negates only the vector part. For a unit quaternion this is the opposite rotation, and
        /// it is the numerator of Inverse.
        /// </summary>
        public AGKQuaternion Conjugate => new AGKQuaternion
        {
            X = -X,
            Y = -Y,
            Z = -Z,
            W = W
        };

        /// <summary>
        /// Divides the conjugate by the squared length (Dot with itself), so it equals Conjugate
        /// when the length is 1. A zero quaternion yields NaN parts.
        /// </summary>
        public AGKQuaternion Inverse => Conjugate / Dot(this);

        /// <summary>
        /// Returns the vector part divided by the sine of the half angle, which for a unit
        /// quaternion is the unit rotation axis. Example: 90° about Y is (0, 0.7071, 0, 0.7071); 1
        /// − W² = 0.5, the factor is 1.4142 and the result is (0, 1, 0).
        /// </summary>
        public AGKVector3 Front
        {
            get
            {
                float sinHalfSqr = 1.0f - W * W;
                // W² of 1 or more means no rotation, or rounding past it. There the axis is
                // undefined and the root would be of zero or a negative number, so (0, 0, 1) is
                // returned instead.
                if (sinHalfSqr <= 0.0f)
                {
                    return new AGKVector3(0.0f, 0.0f, 1.0f);
                }

                float invSinHalf = 1.0f / (float)Math.Sqrt(sinHalfSqr);
                return new AGKVector3(X * invSinHalf, Y * invSinHalf, Z * invSinHalf);
            }
        }

        /// <summary>
        /// Up and Right are both derived from Front, so they follow the rotation axis, and no
        /// normalization is applied here.
        /// </summary>
        public AGKVector3 Up => AGKVector3.Cross(Front, Right);

        public AGKVector3 Right => AGKVector3.Cross(AGKVector3.Vector3Up, Front);

        /// <summary>
        /// Each component is computed independently from the current parts by GetEulerX, GetEulerY
        /// and EulerZ.
        /// </summary>
        public AGKVector3 Euler => new AGKVector3(GetEulerX(), GetEulerY(), EulerZ);

        /// <summary>
        /// A property, so every read builds a fresh instance. CreateFromAngleAxis relies on that
        /// when it calls the mutating AngleAxis on it.
        /// </summary>
        public static AGKQuaternion Identity => new AGKQuaternion(0.0f, 0.0f, 0.0f, 1.0f);

        public AGKQuaternion()
        {
        }

        /// <summary>
        /// Sets all four parts to v, so new AGKQuaternion(0) is the zero quaternion, not the
        /// identity.
        /// </summary>
        public AGKQuaternion(float v)
        {
            X = v;
            Y = v;
            Z = v;
            W = v;
        }

        /// <summary>
        /// Arguments are X, Y, Z, W in that order, so the identity is (0, 0, 0, 1).
        /// </summary>
        public AGKQuaternion(float v0, float v1, float v3, float v4)
        {
            X = v0;
            Y = v1;
            Z = v3;
            W = v4;
        }

        public AGKQuaternion(AGKQuaternion q2)
        {
            X = q2.X;
            Y = q2.Y;
            Z = q2.Z;
            W = q2.W;
        }

        public AGKQuaternion(AGKVector4 q2)
        {
            X = q2.X;
            Y = q2.Y;
            Z = q2.Z;
            W = q2.W;
        }

        public AGKQuaternion(AGKMatrix4 q2)
        {
            Set(q2);
        }

        /// <summary>
        /// Negates every part, W included. q and −q describe the same rotation, which Slerp uses to
        /// pick the shorter arc.
        /// </summary>
        public static AGKQuaternion operator -(AGKQuaternion q1)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = -q1.X;
            result.Y = -q1.Y;
            result.Z = -q1.Z;
            result.W = -q1.W;
            return result;
        }

        public static AGKQuaternion operator +(AGKQuaternion q1, AGKQuaternion q2)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = q1.X + q2.X;
            result.Y = q1.Y + q2.Y;
            result.Z = q1.Z + q2.Z;
            result.W = q1.W + q2.W;
            return result;
        }

        public static AGKQuaternion operator +(AGKQuaternion q, float v)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = q.X + v;
            result.Y = q.Y + v;
            result.Z = q.Z + v;
            result.W = q.W + v;
            return result;
        }

        /// <summary>
        /// Hamilton product: applied to a vector, q1 * q2 rotates by q2 first and then by q1. The
        /// identity on either side returns the other operand unchanged.
        /// </summary>
        public static AGKQuaternion operator *(AGKQuaternion q1, AGKQuaternion q2)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = q1.W * q2.X + q1.X * q2.W + q1.Y * q2.Z - q1.Z * q2.Y;
            result.Y = q1.W * q2.Y + q1.Y * q2.W + q1.Z * q2.X - q1.X * q2.Z;
            result.Z = q1.W * q2.Z + q1.Z * q2.W + q1.X * q2.Y - q1.Y * q2.X;
            result.W = q1.W * q2.W - q1.X * q2.X - q1.Y * q2.Y - q1.Z * q2.Z;

            return result;
        }

        public static AGKQuaternion operator *(AGKQuaternion q, float v)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = q.X * v;
            result.Y = q.Y * v;
            result.Z = q.Z * v;
            result.W = q.W * v;
            return result;
        }

        /// <summary>
        /// Divides each part; v = 0 gives infinities or NaN under float rules.
        /// </summary>
        public static AGKQuaternion operator /(AGKQuaternion q, float v)
        {
            AGKQuaternion result = new AGKQuaternion();
            result.X = q.X / v;
            result.Y = q.Y / v;
            result.Z = q.Z / v;
            result.W = q.W / v;
            return result;
        }

        /// <summary>
        /// Scales this in place and returns it for chaining, whereas Normalized leaves this
        /// untouched and returns a new instance.
        /// </summary>
        public AGKQuaternion Normalize()
        {
            float length = Length;
            X /= length;
            Y /= length;
            Z /= length;
            W /= length;
            return this;
        }

        public AGKQuaternion Normalized()
        {
            return this / Length;
        }

        /// <summary>
        /// For two unit quaternions this is the cosine of half the angle between the rotations,
        /// which Mix and Slerp pass to Acos.
        /// </summary>
        public float Dot(AGKQuaternion q)
        {
            return X * q.X + Y * q.Y + Z * q.Z + W * q.W;
        }

        public static float Dot(AGKQuaternion q1, AGKQuaternion q2)
        {
            return q1.X * q2.X + q1.Y * q2.Y + q1.Z * q2.Z + q1.W * q2.W;
        }

        public static AGKQuaternion GetConjugate(AGKQuaternion q)
        {
            return new AGKQuaternion
            {
                X = -q.X,
                Y = -q.Y,
                Z = -q.Z,
                W = q.W
            };
        }

        public static AGKQuaternion GetInverse(AGKQuaternion q)
        {
            return q.Conjugate / q.Dot(q);
        }

        /// <summary>
        /// Computes q·v·q* with two Cross calls instead of two quaternion products. The expansion
        /// uses the conjugate in place of the inverse, so it assumes unit length.
        /// </summary>
        public AGKVector3 TransformVector(AGKVector3 v)
        {
            AGKVector3 qv = new AGKVector3(X, Y, Z);
            AGKVector3 uv = qv.Cross(v);
            AGKVector3 uuv = qv.Cross(uv);

            return (uv * this.W + uuv) * 2.0f + v; // there's an extra factor 2 in the products.
        }

        /// <summary>
        /// Rotates only X, Y, Z and passes W through, so points (W = 1) and directions (W = 0) are
        /// rotated alike with no translation.
        /// </summary>
        public AGKVector4 TransformVector(AGKVector4 v)
        {
            return new AGKVector4(TransformVector(new AGKVector3(v)), v.W);
        }

        /// <summary>
        /// Same formula as operator *, with this on the left.
        /// </summary>
        public AGKQuaternion Cross(AGKQuaternion q) {
            AGKQuaternion result = new AGKQuaternion();
            result.X = W * q.X + X * q.W + Y * q.Z - Z * q.Y;
            result.Y = W * q.Y + Y * q.W + Z * q.X - X * q.Z;
            result.Z = W * q.Z + Z * q.W + X * q.Y - Y * q.X;
            result.W = W * q.W - X * q.X - Y * q.Y - Z * q.Z;
            return result;
        }

        /// <summary>
        /// Spherical interpolation like Slerp, but q is not negated when the dot is negative, so
        /// the path can take the longer arc. At s = 0 the terms reduce to
        /// this·sin(angle)/sin(angle), which is this.
        /// </summary>
        public AGKQuaternion Mix(AGKQuaternion q, float s)
        {
            float cos = this.Dot(q);

            // A dot of 1 or more would make sin(angle) zero, so the component-wise mix below is
            // used instead.
            if (cos < 1.0f)
            {
                float angle = (float)Math.Acos(cos);
                return (this * (float)Math.Sin((1.0 - s) * angle) + q * (float)Math.Sin(s * angle)) / (float)Math.Sin(angle);
            }

            return new AGKQuaternion(AgkMath.Mix(X, q.X, s),
                AgkMath.Mix(Y, q.Y, s),
                AgkMath.Mix(Z, q.Z, s),
                AgkMath.Mix(W, q.W, s));
        }

        /// <summary>
        /// An s outside 0..1 is forced to 1, so the result is q itself. The blend is not
        /// normalized, so between two different rotations its length falls below 1.
        /// </summary>
        public AGKQuaternion Lerp(AGKQuaternion q, float s)
        {
            if (s < 0.0f || s > 1.0f)
            {
                s = 1.0f;
            }

            return (this * (1.0f - s) + q * s);
        }

        public AGKQuaternion Slerp(AGKQuaternion q, float s)
        {
            AGKQuaternion q2 = q;
            float cosTheta = this.Dot(q);

            // Flipping q2 when the dot is negative keeps the path on the shorter arc. Only the
            // local q2 is replaced by a new negated instance; the caller's q is left alone.
            if (cosTheta < 0.0f)
            {
                cosTheta = -cosTheta;
                q2 = -q;
            }

            // A dot of 1 or above (equal rotations, or rounding) would divide by sin(0) below.
            if (cosTheta >= 1.0f)
            {
                return new AGKQuaternion(AgkMath.Mix(X, q2.X, s),
                    AgkMath.Mix(Y, q2.Y, s),
                AgkMath.Mix(Z, q2.Z, s),
                AgkMath.Mix(W, q2.W, s));
            }

            // Example: this = identity, q = 90° about Z (0, 0, 0.7071, 0.7071), s = 0.5. Then
            // cosTheta = 0.7071, angle = π/4, both weights are sin(π/8) = 0.3827, and dividing by
            // 0.7071 gives (0, 0, 0.3827, 0.9239), a 45° turn about Z.
            float angle = (float)Math.Acos(cosTheta);
            return (this * (float)Math.Sin((1.0f - s) * angle) + q2 * (float)Math.Sin(s * angle)) / (float)Math.Sin(angle);
        }

        /// <summary>
        /// Applies angle a in degrees about v in local space (this * q) and stores the result; the
        /// returned object is a new instance with the same values. A zero quaternion is first reset
        /// to the identity.
        /// </summary>
        public AGKQuaternion Rotate(float a, AGKVector3 v)
        {
            if (Length < float.Epsilon)
            {
                Set(AGKQuaternion.Identity);
            }

            // Normalizes a copy, so the caller's vector keeps its length.
            if (!v.IsNormal)
            {
                v = v.Normal;
            }

            float angle = a * AgkMath.ToRadian;
            float sinus = (float)Math.Sin(angle * 0.5f);
            // Half-angle form: a = 90 gives sinus = sin(45°) = 0.7071 and W = cos(45°) = 0.7071.
            var q = new AGKQuaternion(v.X * sinus, v.Y * sinus, v.Z * sinus, (float)Math.Cos(angle * 0.5f));
            AGKQuaternion r = this * q;
            Set(r);

            return r;
        }

        /// <summary>
        /// Overwrites this with an axis-angle rotation; v is used as given, so a non-unit axis
        /// yields a non-unit quaternion, and a zero axis gives the identity.
        /// </summary>
        public AGKQuaternion AngleAxis(float a, AGKVector3 v)
        {
            if (v.Length < float.Epsilon)
            {
                Set(AGKQuaternion.Identity);
                return this;
            }

            // Example: a = 180 about (0, 1, 0) gives (0, 1, 0, ≈0), since sin 90° = 1 and cos 90°
            // ≈ 0.
            float angle = a * AgkMath.ToRadian;
            float sinus = (float)Math.Sin(angle * 0.5f);
            X = v.X * sinus;
            Y = v.Y * sinus;
            Z = v.Z * sinus;
            W = (float)Math.Cos(angle * 0.5f);

            return this;
        }

        public static AGKQuaternion CreateFromAngleAxis(float a, AGKVector3 v)
        {
            return Identity.AngleAxis(a, v);
        }

        /// <summary>
        /// Builds a basis whose +Z points away from direction, which must be unit length; up and
        /// direction must not be parallel. The right axis is normalized, so up need not be
        /// perpendicular to direction.
        /// </summary>
        public AGKQuaternion CreateLookAt(AGKVector3 direction, AGKVector3 up)
        {
            // A copy, so writing columns leaves the shared AGKMatrix4.Identity untouched.
            AGKMatrix4 mat = new AGKMatrix4(AGKMatrix4.Identity);
            AGKVector3 front = -direction;
            AGKVector3 right = up.Cross(front).Normal;
            AGKVector3 upn = front.Cross(right);

            // Column c writes M[c, 0..3], the [column, row] order that Set(AGKMatrix4) reads, so
            // right, upn and front become the rotated X, Y and Z axes. None of this instance's
            // parts are used.
            mat.Column(2, new AGKVector4(front, 0f));
            mat.Column(1, new AGKVector4(upn, 0f));
            mat.Column(0, new AGKVector4(right, 0f));

            return new AGKQuaternion(mat);
        }

        public AGKQuaternion LookAt(AGKVector3 direction, AGKVector3 up)
        {
            Set(CreateLookAt(direction, up));

            return this;
        }

        public void Set(AGKQuaternion q2)
        {
            X = q2.X;
            Y = q2.Y;
            Z = q2.Z;
            W = q2.W;
        }

        public void Set(AGKVector4 q2)
        {
            X = q2.X;
            Y = q2.Y;
            Z = q2.Z;
            W = q2.W;
        }

        /// <summary>
        /// Stores a pure vector quaternion with W = 0, not a rotation built from the vector.
        /// </summary>
        public void Set(AGKVector3 q2)
        {
            X = q2.X;
            Y = q2.Y;
            Z = q2.Z;
            W = 0f;
        }

        /// <summary>
        /// Largest-component method: X, Y, Z, W first hold 4x²−1, 4y²−1, 4z²−1 and 4w²−1 read off
        /// the diagonal of a rotation block. Only the biggest is square-rooted; the other three
        /// come from off-diagonal sums or differences divided by it, which avoids dividing by a
        /// small number. Scale in the block is not removed.
        /// </summary>
        public void Set(AGKMatrix4 q2)
        {
            X = q2.M[0, 0] - q2.M[1, 1] - q2.M[2, 2];
            Y = q2.M[1, 1] - q2.M[0, 0] - q2.M[2, 2];
            Z = q2.M[2, 2] - q2.M[0, 0] - q2.M[1, 1];
            W = q2.M[0, 0] + q2.M[1, 1] + q2.M[2, 2];

            // The four diagonal combinations always sum to zero, so the largest is at least 0, the
            // square-root argument below is at least 1, and mult is at most 0.25.
            int biggestIndex = 0;
            float biggestVal = W;

            if (X > biggestVal)
            {
                biggestVal = X;
                biggestIndex = 1;
            }

            if (Y > biggestVal)
            {
                biggestVal = Y;
                biggestIndex = 2;
            }

            if (Z > biggestVal)
            {
                biggestVal = Z;
                biggestIndex = 3;
            }

            // Example: 180° about X has diagonal (1, −1, −1). X = 3 wins, biggestVal = sqrt(4)·0.5
            // = 1, mult = 0.25, and the off-diagonal terms are 0, giving (1, 0, 0, 0). No
            // normalization follows, unlike AGKMatrix4.GetQuaternion.
            biggestVal = (float)Math.Sqrt(biggestVal + 1.0) * 0.5f;
            float mult = 0.25f / biggestVal;
            switch (biggestIndex)
            {
                case 0:
                    W = biggestVal;
                    X = (q2.M[1, 2] - q2.M[2, 1]) * mult;
                    Y = (q2.M[2, 0] - q2.M[0, 2]) * mult;
                    Z = (q2.M[0, 1] - q2.M[1, 0]) * mult;
                    break;
                case 1:
                    W = (q2.M[1, 2] - q2.M[2, 1]) * mult;
                    X = biggestVal;
                    Y = (q2.M[0, 1] + q2.M[1, 0]) * mult;
                    Z = (q2.M[2, 0] + q2.M[0, 2]) * mult;
                    break;
                case 2:
                    W = (q2.M[2, 0] - q2.M[0, 2]) * mult;
                    X = (q2.M[0, 1] + q2.M[1, 0]) * mult;
                    Y = biggestVal;
                    Z = (q2.M[1, 2] + q2.M[2, 1]) * mult;
                    break;
                case 3:
                    W = (q2.M[0, 1] - q2.M[1, 0]) * mult;
                    X = (q2.M[2, 0] + q2.M[0, 2]) * mult;
                    Y = (q2.M[1, 2] + q2.M[2, 1]) * mult;
                    Z = biggestVal;
                    break;
                default: break;
            }
        }

        public float GetEulerX()
        {
            // eulerx is the sine of the X angle. Asin gives the angle directly except within
            // 0.000003 of ±1, where the other axes become ambiguous.
            float eulerx = -2f * (Y * Z - W * X);
            float angle = (float)Math.Asin(eulerx);
            if (eulerx > 0.999997f || eulerx < -0.999997f)
            {
                // Near the pole the result blends toward 2·atan2(X, W). The weight factor, (1 −
                // |eulerx|)·333333.34, is about 1 at the threshold and 0 at |eulerx| = 1. Example:
                // eulerx = 0.9999985 gives factor 0.5, halfway between the two angles.
                float lockAngle = 2f * (float)Math.Atan2(X, W);
                // Folds lockAngle into about −π/2..π/2, the range Asin returns, by reflecting it
                // about just under ±π/2.
                if (lockAngle > 1.5707961f)
                {
                    lockAngle = 3.1415923f - lockAngle;
                }
                else if (lockAngle < -1.5707961f)
                {
                    lockAngle = -3.1415923f - lockAngle;
                }
                float factor = 1f - Math.Abs(eulerx);
                factor *= 333333.34f;
                angle = (angle * factor) + (lockAngle * (1 - factor));
            }
            return angle * AgkMath.ToDegrees;
        }

        /// <summary>
        /// Applies the turn after this in local space (this * r) and overwrites this; value is in
        /// degrees. Yaw and Roll below follow the same pattern with their own axes.
        /// </summary>
        public void Pitch(float value)
        {
            Set(this * CreateFromAngleAxis(value, AGKVector3.Vector3Right));
        }

        public float GetEulerY()
        {
            float eulery = 2f * (X * Z + W * Y);
            // Returns 0 only when both terms are within epsilon; otherwise the yaw from all
            // components.
            if (Math.Abs(W * W - X * X - Y * Y + Z * Z) > float.Epsilon || Math.Abs(eulery) > float.Epsilon)
            {
                // Atan2 returns −π..π, so the result lies within −180..180 degrees.
                return (float)Math.Atan2(eulery, W * W - X * X - Y * Y + Z * Z) * AgkMath.ToDegrees;
            }
            return 0;
        }

        public void Yaw(float value)
        {
            Set(this * CreateFromAngleAxis(value, AGKVector3.Vector3Up));
        }
        /// <summary>
        /// Example: 90° about Z, (0, 0, 0.7071, 0.7071). The numerator is 2·0.5 = 1, the
        /// denominator 0.5 − 0.5 = 0, and atan2(1, 0) = π/2, so the result is 90.
        /// </summary>
        public float EulerZ => (float)Math.Atan2(2 * (X * Y + W * Z), W * W - X * X + Y * Y - Z * Z) * AgkMath.ToDegrees;

        public void Roll(float value)
        {
            Set(this * CreateFromAngleAxis(value, AGKVector3.Vector3Front));
        }

        /// <summary>
        /// Writes W first, then X, Y, Z, unlike the constructor order. Convert.ToString formats
        /// with the current culture, so the decimal mark can vary. withObject prefixes the
        /// ToString() result.
        /// </summary>
        public string AsString(string seperator = ", ", bool withObject = false)
        {
            string res = withObject ? $"{ToString()} " : "";
            return res + Convert.ToString(W) + seperator + Convert.ToString(X) + seperator + Convert.ToString(Y) + seperator + Convert.ToString(Z);
        }
    }
}
