/*
 * Stores a 4×4 float matrix whose first index of M is the column, so M[c, r] is row r of column c,
 * and builds projection, view and model transforms on it. Rotate, Scale, Translate, Column(int,
 * vec), SetIdentity and the / operator change the receiver and return it; most have static twins
 * that work on a copy. Rotate and Scale touch only columns 0–2 and Translate only column 3. Each
 * multiplies on the right, so it acts in the matrix's current local axes. Quaternions pass both
 * ways: the private Set writes a rotation block from an AGKQuaternion, and GetQuaternion reads one
 * back as a normalized AGKVector4.
 */
using System;

namespace AgkSharp
{
    public class AGKMatrix4
    {
        /// <summary>
        /// One shared instance holding a mutable array. Code here copies it, through the copy
        /// constructor or SetIdentity's clone, before changing values.
        /// </summary>
        public static readonly AGKMatrix4 Identity = new AGKMatrix4(new float[,] { { 1f, 0f, 0f, 0f }, { 0f, 1f, 0f, 0f }, { 0f, 0f, 1f, 0f }, { 0f, 0f, 0f, 1f } });

        /// <summary>
        /// Indexed [column, row]. A new matrix starts all zero, not as the identity.
        /// </summary>
        public float[,] M { get; set; } = new float[4, 4];

        public AGKVector3 Right => new AGKVector3(Column(0));

        public AGKVector3 Up => new AGKVector3(Column(1));

        public AGKVector3 Front => new AGKVector3(Column(2));

        public AGKVector3 Position
        {
            get
            {
                return new AGKVector3(Column(3));
            }
            // Adds value through Translate in local axes rather than assigning it. On the
            // identity, setting (1, 0, 0) twice leaves column 3 at (2, 0, 0, 1).
            set
            {
                Translate(value);
            }
        }

        /// <summary>
        /// Recomputed on every read.
        /// </summary>
        public AGKMatrix4 InverseTranspose => GetInverseTranspose();

        public AGKVector4 Quaternion => GetQuaternion();

        public AGKMatrix4()
        {
        }

        /// <summary>
        /// Clones the array, so the copy and other never share storage.
        /// </summary>
        public AGKMatrix4(AGKMatrix4 other)
        {
            M = (float[,])other.M.Clone();
        }

        /// <summary>
        /// Starts from a zero array, so with no position, column 3 is (0, 0, 0, 1) after Set.
        /// </summary>
        public AGKMatrix4(AGKQuaternion rotation, AGKVector3 position = null, AGKVector3 scale = null)
        {
            Set(rotation, position, scale);
        }

        /// <summary>
        /// Keeps the caller's array itself, so later writes through either reference show in both.
        /// </summary>
        public AGKMatrix4(float[,] mat)
        {
            M = mat;
        }

        /// <summary>
        /// Changes mat in place and returns the same object. It multiplies by 1/f, so f = 0 gives
        /// infinities or NaN.
        /// </summary>
        public static AGKMatrix4 operator /(AGKMatrix4 mat, float f)
        {
            mat.Column(0, mat.Column(0) * (1f / f));
            mat.Column(1, mat.Column(1) * (1f / f));
            mat.Column(2, mat.Column(2) * (1f / f));
            mat.Column(3, mat.Column(3) * (1f / f));
            return mat;
        }

        /// <summary>
        /// Each result column is m1 applied to the matching column of m2, so m2 acts on a vector
        /// first. Neither operand changes.
        /// </summary>
        public static AGKMatrix4 operator *(AGKMatrix4 m1, AGKMatrix4 m2)
        {
            AGKVector4 vCo1 = m1.Column(0);
            AGKVector4 vCo2 = m1.Column(1);
            AGKVector4 vCo3 = m1.Column(2);
            AGKVector4 vCo4 = m1.Column(3);

            AGKVector4 vR1 = m2.Column(0);
            AGKVector4 vR2 = m2.Column(1);
            AGKVector4 vR3 = m2.Column(2);
            AGKVector4 vR4 = m2.Column(3);

            AGKMatrix4 mReturn = new AGKMatrix4();
            mReturn.Column(0, vCo1 * vR1.X + vCo2 * vR1.Y + vCo3 * vR1.Z + vCo4 * vR1.W);
            mReturn.Column(1, vCo1 * vR2.X + vCo2 * vR2.Y + vCo3 * vR2.Z + vCo4 * vR2.W);
            mReturn.Column(2, vCo1 * vR3.X + vCo2 * vR3.Y + vCo3 * vR3.Z + vCo4 * vR3.W);
            mReturn.Column(3, vCo1 * vR4.X + vCo2 * vR4.Y + vCo3 * vR4.Z + vCo4 * vR4.W);

            return mReturn;
        }

        /// <summary>
        /// Clones, so this matrix never shares Identity's array.
        /// </summary>
        public AGKMatrix4 SetIdentity()
        {
            M = (float[,])AGKMatrix4.Identity.M.Clone();
            return this;
        }

        /// <summary>
        /// Parameters take t before b. With column vectors, eye-space z = −n maps to clip z/w = −1
        /// and z = −f maps to +1, and M[2,3] = −1 copies −z into w for the perspective divide.
        /// </summary>
        public static AGKMatrix4 Frustum(float l, float r, float t, float b, float n, float f)
        {
            float right_left = r - l;
            float top_bottom = t - b;
            float far_near = f - n;
            AGKMatrix4 result = new AGKMatrix4();
            result.M[0, 0] = 2.0f * n / right_left;
            result.M[1, 1] = 2.0f * n / top_bottom;
            result.M[2, 0] = (r + l) / right_left;
            result.M[2, 1] = (t + b) / top_bottom;
            result.M[2, 2] = -(f + n) / far_near;
            result.M[2, 3] = -1.0f;
            result.M[3, 2] = -(2.0f * f * n) / far_near;
            return result;
        }

        /// <summary>
        /// fov is in radians here, while Perspective takes degrees. With the far plane at infinity,
        /// M[2,2] = −1 and M[3,2] = −2·near replace the far-dependent terms. M[0,0] works out to
        /// 1/(tan(fov/2)·aspect).
        /// </summary>
        public static AGKMatrix4 InfinitePerspective(float fov, float aspect, float near)
        {
            float range = (float)Math.Tan(fov / 2) * near;
            float left = -range * aspect;
            float right = range * aspect;
            float bottom = -range;
            float top = range;
            AGKMatrix4 result = new AGKMatrix4();

            result.M[0, 0] = 2.0f * near / (right - left);
            result.M[1, 1] = 2.0f * near / (top - bottom);
            result.M[2, 2] = -1.0f;
            result.M[2, 3] = -1.0f;
            result.M[3, 2] = -2.0f * near;

            return result;
        }

        /// <summary>
        /// Writes right, upn and −front along rows 0–2 of the 3×3 block, the transpose of a basis.
        /// Column 3 gets their negated dot products with eye, so eye maps to the origin and points
        /// ahead of it get negative z.
        /// </summary>
        public static AGKMatrix4 LookAt(AGKVector3 eye, AGKVector3 position, AGKVector3 up)
        {
            AGKVector3 front = (position - eye).Normal;
            AGKVector3 right = front.Cross(up).Normal;
            AGKVector3 upn = right.Cross(front).Normal;
            AGKMatrix4 result = new AGKMatrix4(AGKMatrix4.Identity);

            result.M[0, 0] = right.X;
            result.M[1, 0] = right.Y;
            result.M[2, 0] = right.Z;
            result.M[0, 1] = upn.X;
            result.M[1, 1] = upn.Y;
            result.M[2, 1] = upn.Z;
            result.M[0, 2] = -front.X;
            result.M[1, 2] = -front.Y;
            result.M[2, 2] = -front.Z;
            result.M[3, 0] = -right.Dot(eye);
            result.M[3, 1] = -upn.Dot(eye);
            result.M[3, 2] = front.Dot(eye);

            return result;
        }

        /// <summary>
        /// Maps l..r and b..t to −1..1, and z = −n..−f to −1..1. Example: l = 0, r = 800 gives
        /// M[0,0] = 0.0025 and M[3,0] = −1, so x = 400 lands at 0.
        /// </summary>
        public static AGKMatrix4 Ortho(float l, float r, float t, float b, float n, float f)
        {
            float right_left = r - l;
            float top_bottom = t - b;
            float far_near = f - n;
            AGKMatrix4 result = new AGKMatrix4(AGKMatrix4.Identity);

            result.M[0, 0] = 2.0f / right_left;
            result.M[1, 1] = 2.0f / top_bottom;
            result.M[2, 2] = -2.0f / far_near;
            result.M[3, 0] = -(r + l) / right_left;
            result.M[3, 1] = -(t + b) / top_bottom;
            result.M[3, 2] = -(f + n) / far_near;

            return result;
        }

        /// <summary>
        /// fov is the vertical angle in degrees. Example: fov = 90 and aspect = 2 give range = tan
        /// 45° = 1, M[1,1] = 1 and M[0,0] = 0.5.
        /// </summary>
        public static AGKMatrix4 Perspective(float fov, float aspect, float near, float far)
        {
            float range = (float)Math.Tan(fov * 0.5 * AgkMath.ToRadian);
            AGKMatrix4 result = new AGKMatrix4();

            result.M[0, 0] = 1.0f / (aspect * range);
            result.M[1, 1] = 1.0f / range;
            result.M[2, 2] = -(far + near) / (far - near);
            result.M[2, 3] = -1.0f;
            result.M[3, 2] = -(2.0f * far * near) / (far - near);

            return result;
        }

        /// <summary>
        /// Reads M[column, 0..3]; an index outside 0–3 throws IndexOutOfRangeException.
        /// </summary>
        public AGKVector4 Column(int column)
        {
            return new AGKVector4(M[column, 0], M[column, 1], M[column, 2], M[column, 3]);
        }

        /// <summary>
        /// Overwrites the whole column, fourth entry included, and returns this for chaining.
        /// </summary>
        public AGKMatrix4 Column(int column, AGKVector4 vec)
        {
            M[column, 0] = vec.X;
            M[column, 1] = vec.Y;
            M[column, 2] = vec.Z;
            M[column, 3] = vec.W;
            return this;
        }

        /// <summary>
        /// Gathers the entry at index row from each column. The setter below returns nothing,
        /// unlike Column.
        /// </summary>
        public AGKVector4 Row(int row)
        {
            return new AGKVector4(M[0, row], M[1, row], M[2, row], M[3, row]);
        }

        public void Row(int row, AGKVector4 vec)
        {
            M[0, row] = vec.X;
            M[1, row] = vec.Y;
            M[2, row] = vec.Z;
            M[3, row] = vec.W;
        }

        /// <summary>
        /// Builds the axis-angle rotation rot and replaces columns 0–2 with this·rot, so the turn
        /// happens in local space and column 3 is untouched. The angle is in degrees and the axis
        /// is normalized first, so any nonzero length works. rot's last row is never read.
        /// </summary>
        public AGKMatrix4 Rotate(float angle, AGKVector3 v)
        {
            angle *= AgkMath.ToRadian;
            float c = (float)Math.Cos(angle);
            float s = (float)Math.Sin(angle);
            v = v.Normal;
            AGKVector3 vt = v * (1 - c);
            float[,] rot = new float[4, 4] 
            {
                {
                    c + vt.X * v.X,
                    vt.X * v.Y + s * v.Z,
                    (vt.X * v.Z) - s * v.Y,
                    0f
                },
                {
                    vt.Y * v.X - s * v.Z,
                    c + (vt.Y * v.Y),
                    vt.Y * v.Z + s * v.X,
                    0f
                },
                {
                    vt.Z * v.X + s * v.Y,
                    vt.Z * v.Y - s * v.X,
                    c + (vt.Z * v.Z),
                    0f
                },
                {
                    0f,
                    0f,
                    0f,
                    0f
                }
            };

            // All three columns are read before any is written, because each new column mixes all
            // the old ones. Example: 90° about (0, 0, 1) on the identity gives c ≈ 0 and s = 1.
            // rot row 0 is (0, 1, 0) and row 1 is (−1, 0, 0), so column 0 becomes (0, 1, 0, 0) and
            // column 1 becomes (−1, 0, 0, 0).
            var c0 = this.Column(0);
            var c1 = this.Column(1);
            var c2 = this.Column(2);
            Column(0, c0 * rot[0, 0] + c1 * rot[0, 1] + c2 * rot[0, 2]);
            Column(1, c0 * rot[1, 0] + c1 * rot[1, 1] + c2 * rot[1, 2]);
            Column(2, c0 * rot[2, 0] + c1 * rot[2, 1] + c2 * rot[2, 2]);

            return this;
        }

        /// <summary>
        /// Copies mat first, so the argument is unchanged. The other static overloads below follow
        /// the same pattern.
        /// </summary>
        public static AGKMatrix4 Rotate(AGKMatrix4 mat, float angle, AGKVector3 v)
        {
            AGKMatrix4 result = new AGKMatrix4(mat);
            return result.Rotate(angle, v);
        }

        /// <summary>
        /// Scales columns 0–2 only, so the translation is kept and the scale applies along local
        /// axes.
        /// </summary>
        public AGKMatrix4 Scale(AGKVector3 scale)
        {
            Column(0, Column(0) * scale.X);
            Column(1, Column(1) * scale.Y);
            Column(2, Column(2) * scale.Z);
            return this;
        }

        public static AGKMatrix4 Scale(AGKMatrix4 mat, AGKVector3 scale)
        {
            return new AGKMatrix4(mat).Scale(scale);
        }

        /// <summary>
        /// vec is measured in the current axes. With a matrix already scaled by 2 in X, translating
        /// by (1, 0, 0) moves column 3 by 2.
        /// </summary>
        public AGKMatrix4 Translate(AGKVector3 vec)
        {
            return Column(3, Column(0) * vec.X + Column(1) * vec.Y + Column(2) * vec.Z + Column(3));
        }

        public static AGKMatrix4 Translate(AGKMatrix4 mat, AGKVector3 vec)
        {
            return new AGKMatrix4(mat).Translate(vec);
        }

        /// <summary>
        /// Rotates about a fixed axis constant in local space. Yaw and Roll below do the same with
        /// their own axes.
        /// </summary>
        public AGKMatrix4 Pitch(float angle)
        {
            return Rotate(angle, AGKVector3.Vector3Right);
        }

        public static AGKMatrix4 Pitch(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, AGKVector3.Vector3Right);
        }

        public AGKMatrix4 Yaw(float angle)
        {
            return Rotate(angle, AGKVector3.Vector3Up);
        }

        public static AGKMatrix4 Yaw(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, AGKVector3.Vector3Up);
        }

        public AGKMatrix4 Roll(float angle)
        {
            return Rotate(angle, AGKVector3.Vector3Front);
        }

        public static AGKMatrix4 Roll(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, AGKVector3.Vector3Front);
        }

        /// <summary>
        /// Uses the current column 0 as the axis. Rotate normalizes it, so scale in that column
        /// does not change the angle. GlobalYaw and GlobalRoll do the same with columns 1 and 2.
        /// </summary>
        public AGKMatrix4 GlobalPitch(float angle)
        {
            return Rotate(angle, Right);
        }

        public static AGKMatrix4 GlobalPitch(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, mat.Right);
        }

        public AGKMatrix4 GlobalYaw(float angle)
        {
            return Rotate(angle, Up);
        }

        public static AGKMatrix4 GlobalYaw(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, mat.Up);
        }

        public AGKMatrix4 GlobalRoll(float angle)
        {
            return Rotate(angle, Front);
        }

        public static AGKMatrix4 GlobalRoll(AGKMatrix4 mat, float angle)
        {
            return new AGKMatrix4(mat).Rotate(angle, mat.Front);
        }

        /// <summary>
        /// inv collects the signed 3×3 cofactor of every entry at the same [i, j] position, without
        /// transposing. Dividing by the determinant therefore yields the transpose of the inverse
        /// directly. A singular matrix gives a zero determinant and infinite or NaN entries.
        /// </summary>
        private AGKMatrix4 GetInverseTranspose()
        {
            float coef00 = this.M[2, 2] * this.M[3, 3] - this.M[3, 2] * this.M[2, 3];
            float coef02 = this.M[2, 1] * this.M[3, 3] - this.M[3, 1] * this.M[2, 3];
            float coef03 = this.M[2, 1] * this.M[3, 2] - this.M[3, 1] * this.M[2, 2];

            float coef04 = this.M[2, 0] * this.M[3, 3] - this.M[3, 0] * this.M[2, 3];
            float coef06 = this.M[2, 0] * this.M[3, 2] - this.M[3, 0] * this.M[2, 2];
            float coef07 = this.M[2, 0] * this.M[3, 1] - this.M[3, 0] * this.M[2, 1];

            float coef08 = this.M[1, 2] * this.M[3, 3] - this.M[3, 2] * this.M[1, 3];
            float coef10 = this.M[1, 1] * this.M[3, 3] - this.M[3, 1] * this.M[1, 3];
            float coef11 = this.M[1, 1] * this.M[3, 2] - this.M[3, 1] * this.M[1, 2];

            float coef12 = this.M[1, 0] * this.M[3, 3] - this.M[3, 0] * this.M[1, 3];
            float coef14 = this.M[1, 0] * this.M[3, 2] - this.M[3, 0] * this.M[1, 2];
            float coef15 = this.M[1, 0] * this.M[3, 1] - this.M[3, 0] * this.M[1, 1];

            float coef16 = this.M[1, 2] * this.M[2, 3] - this.M[2, 2] * this.M[1, 3];
            float coef18 = this.M[1, 1] * this.M[2, 3] - this.M[2, 1] * this.M[1, 3];
            float coef19 = this.M[1, 1] * this.M[2, 2] - this.M[2, 1] * this.M[1, 2];

            float coef20 = this.M[1, 0] * this.M[2, 3] - this.M[2, 0] * this.M[1, 3];
            float coef22 = this.M[1, 0] * this.M[2, 2] - this.M[2, 0] * this.M[1, 2];
            float coef23 = this.M[1, 0] * this.M[2, 1] - this.M[2, 0] * this.M[1, 1];

            AGKMatrix4 inv = new AGKMatrix4();
            inv.M[0, 0] = M[1, 1] * coef00 - this.M[1, 2] * coef02 + this.M[1, 3] * coef03;
            inv.M[0, 1] = -(this.M[1, 0] * coef00 - this.M[1, 2] * coef04 + this.M[1, 3] * coef06);
            inv.M[0, 2] = this.M[1, 0] * coef02 - this.M[1, 1] * coef04 + this.M[1, 3] * coef07;
            inv.M[0, 3] = -(this.M[1, 0] * coef03 - this.M[1, 1] * coef06 + this.M[1, 2] * coef07);

            inv.M[1, 0] = -(this.M[0, 1] * coef00 - this.M[0, 2] * coef02 + this.M[0, 3] * coef03);
            inv.M[1, 1] = this.M[0, 0] * coef00 - this.M[0, 2] * coef04 + this.M[0, 3] * coef06;
            inv.M[1, 2] = -(this.M[0, 0] * coef02 - this.M[0, 1] * coef04 + this.M[0, 3] * coef07);
            inv.M[1, 3] = this.M[0, 0] * coef03 - this.M[0, 1] * coef06 + this.M[0, 2] * coef07;

            inv.M[2, 0] = this.M[0, 1] * coef08 - this.M[0, 2] * coef10 + this.M[0, 3] * coef11;
            inv.M[2, 1] = -(this.M[0, 0] * coef08 - this.M[0, 2] * coef12 + this.M[0, 3] * coef14);
            inv.M[2, 2] = this.M[0, 0] * coef10 - this.M[0, 1] * coef12 + this.M[0, 3] * coef15;
            inv.M[2, 3] = -(this.M[0, 0] * coef11 - this.M[0, 1] * coef14 + this.M[0, 2] * coef15);

            inv.M[3, 0] = -(this.M[0, 1] * coef16 - this.M[0, 2] * coef18 + this.M[0, 3] * coef19);
            inv.M[3, 1] = this.M[0, 0] * coef16 - this.M[0, 2] * coef20 + this.M[0, 3] * coef22;
            inv.M[3, 2] = -(this.M[0, 0] * coef18 - this.M[0, 1] * coef20 + this.M[0, 3] * coef23);
            inv.M[3, 3] = this.M[0, 0] * coef19 - this.M[0, 1] * coef22 + this.M[0, 2] * coef23;

            // Expands along first index 0: each M[0, j] times its cofactor.
            float determinant = this.M[0, 0] * inv.M[0, 0] + this.M[0, 1] * inv.M[0, 1] + this.M[0, 2] * inv.M[0, 2] + this.M[0, 3] * inv.M[0, 3];
            inv /= determinant;
            return inv;
        }

        private AGKVector4 GetQuaternion()
        {
            // Same largest-component method as AGKQuaternion.Set(AGKMatrix4). The four values
            // always sum to zero, so biggestVal below is at least 0.
            float fourXSqrMinus1 = this.M[0, 0] - this.M[1, 1] - this.M[2, 2];
            float fourYSqrMinus1 = this.M[1, 1] - this.M[0, 0] - this.M[2, 2];
            float fourZSqrMinus1 = this.M[2, 2] - this.M[0, 0] - this.M[1, 1];
            float fourWSqrMinus1 = this.M[0, 0] + this.M[1, 1] + this.M[2, 2];

            int biggestIndex = 0;
            float biggestVal = fourWSqrMinus1;

            if (fourXSqrMinus1 > biggestVal)
            {
                biggestVal = fourXSqrMinus1;
                biggestIndex = 1;
            }

            if (fourYSqrMinus1 > biggestVal)
            {
                biggestVal = fourYSqrMinus1;
                biggestIndex = 2;
            }

            if (fourZSqrMinus1 > biggestVal)
            {
                biggestVal = fourZSqrMinus1;
                biggestIndex = 3;
            }

            // For the identity, fourWSqrMinus1 = 3, giving W = sqrt(4)·0.5 = 1 and mult = 0.25, and
            // all other parts become 0.
            biggestVal = (float)Math.Sqrt(biggestVal + 1.0) * 0.5f;
            float mult = 0.25f / biggestVal;
            AGKVector4 quat = AGKVector4.Vector4Zero;
            switch (biggestIndex)
            {
                case 0:
                    quat = new AGKVector4
                    {
                        W = biggestVal,
                        X = (this.M[1, 2] - this.M[2, 1]) * mult,
                        Y = (this.M[2, 0] - this.M[0, 2]) * mult,
                        Z = (this.M[0, 1] - this.M[1, 0]) * mult
                    };
                    break;
                case 1:
                    quat = new AGKVector4
                    {
                        W = (this.M[1, 2] - this.M[2, 1]) * mult,
                        X = biggestVal,
                        Y = (this.M[0, 1] + this.M[1, 0]) * mult,
                        Z = (this.M[2, 0] + this.M[0, 2]) * mult
                    };
                    break;
                case 2:
                    quat = new AGKVector4
                    {
                        W = (this.M[2, 0] - this.M[0, 2]) * mult,
                        X = (this.M[0, 1] + this.M[1, 0]) * mult,
                        Y = biggestVal,
                        Z = (this.M[1, 2] + this.M[2, 1]) * mult
                    };
                    break;
                case 3:
                    quat = new AGKVector4
                    {
                        W = (this.M[0, 1] - this.M[1, 0]) * mult,
                        X = (this.M[2, 0] + this.M[0, 2]) * mult,
                        Y = (this.M[1, 2] + this.M[2, 1]) * mult,
                        Z = biggestVal
                    };
                    break;
            }

            // Normalizing here, unlike AGKQuaternion.Set, returns unit length even when rounding
            // leaves the rotation block slightly off.
            return quat.Normalize();
        }

        /// <summary>
        /// Writes the 3×3 rotation block and M[3,3] = 1; the rest of row and column 3 keeps whatever
        /// was there. Scale is applied before translation, so the position is scaled as well.
        /// </summary>
        private void Set(AGKQuaternion rotation, AGKVector3 position = null, AGKVector3 scale = null)
        {
            float xx = rotation.X * rotation.X;
            float yy = rotation.Y * rotation.Y;
            float zz = rotation.Z * rotation.Z;
            float xz = rotation.X * rotation.Z;
            float xy = rotation.X * rotation.Y;
            float yz = rotation.Y * rotation.Z;
            float xw = rotation.W * rotation.X;
            float yw = rotation.W * rotation.Y;
            float zw = rotation.W * rotation.Z;
            // Unit-quaternion-to-matrix terms, stored by column. Example: 90° about Z, (0, 0,
            // 0.7071, 0.7071), gives zz = zw = 0.5, so column 0 is (0, 1, 0) and column 1 is (−1,
            // 0, 0), matching Rotate.
            M[0, 0] = 1 - 2 * (yy + zz);
            M[0, 1] = 2 * (xy + zw);
            M[0, 2] = 2 * (xz - yw);
            M[1, 0] = 2 * (xy - zw);
            M[1, 1] = 1 - 2 * (xx + zz);
            M[1, 2] = 2 * (yz + xw);
            M[2, 0] = 2 * (xz + yw);
            M[2, 1] = 2 * (yz - xw);
            M[2, 2] = 1 - 2 * (xx + yy);
            M[3, 3] = 1;

            if (scale != null)
            {
                Scale(scale);
            }

            if (position != null)
            {
                Translate(position);
            }
        }
    }
}
