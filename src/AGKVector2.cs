/*
 * Provides a mutable two-component float vector with component-wise arithmetic, interpolation,
 * rounding and reflection helpers. Every operator and every vector-returning helper except
 * Normalize builds a new instance and leaves its operands untouched; Normalize and the property
 * setters are the only members that change an existing object. Length goes through Agk.Sqrt, and
 * Normalize, Normalized, Distance and IsNormal all depend on it. Mod, Fract and Clamp are composed
 * from Floor, Min, Max and the operators, so changing any of those also changes the composed
 * results.
 */
using System;

namespace AgkSharp
{
    public class AGKVector2
    {
        /// <summary>
        /// These shared instances are mutable, so setting X or Y on one changes it for every user.
        /// </summary>
        public static readonly AGKVector2 Vector2One = new AGKVector2(1);
        public static readonly AGKVector2 Vector2Zero = new AGKVector2(0);
        public static readonly AGKVector2 Vector2Right = new AGKVector2(1, 0);
        /// <summary>
        /// Y is negative here, so code that moves along this vector treats a smaller Y as higher.
        /// </summary>
        public static readonly AGKVector2 Vector2Up = new AGKVector2(0, -1);

        public float X { get; set; }
        public float Y { get; set; }
        /// <summary>
        /// Width, Height, U and V are aliases that read and write the same storage as X and Y, so
        /// setting Width also changes X.
        /// </summary>
        public float Width { get { return X; } set { X = value; } }
        public float Height { get { return Y; } set { Y = value; } }

        public float U { get { return X; } set { X = value; } }

        public float V { get { return Y; } set { Y = value; } }

        public bool IsNormal { get { return Length == 1; } }
        /// <summary>
        /// Returns a new unit-length copy through Normalized and leaves this vector unchanged,
        /// unlike Normalize.
        /// </summary>
        public AGKVector2 Normal { get { return this.Normalized(); } }

        /// <summary>
        /// Skips the square root: (3, 4) gives 25 here while Length gives 5, so comparing squared
        /// lengths avoids calling Agk.Sqrt.
        /// </summary>
        public float LengthSqr { get { return X * X + Y * Y; } }

        public float Length { get { return Agk.Sqrt(LengthSqr); } }

        /// <summary>Initializes a new instance of the <see cref="AGKVector2" /> class.</summary>
        public AGKVector2() { }

        public AGKVector2(float v)
        {
            X = v;
            Y = v;
        }

        public AGKVector2(float v0, float v1)
        {
            X = v0;
            Y = v1;
        }

        public AGKVector2(AGKVector2 other)
        {
            X = other.X;
            Y = other.Y;
        }

        /// <summary>
        /// Only X and Y are copied, and the remaining components of the source are discarded.
        /// </summary>
        public AGKVector2(AGKVector3 other)
        {
            X = other.X;
            Y = other.Y;
        }

        public AGKVector2(AGKVector4 other)
        {
            X = other.X;
            Y = other.Y;
        }

        #region Operators

        public static AGKVector2 operator +(AGKVector2 l, AGKVector2 r)
        {
            return new AGKVector2
            {
                X = l.X + r.X,
                Y = l.Y + r.Y
            };
        }

        public static AGKVector2 operator -(AGKVector2 l, AGKVector2 r)
        {
            return new AGKVector2
            {
                X = l.X - r.X,
                Y = l.Y - r.Y
            };
        }

        public static AGKVector2 operator -(AGKVector2 r)
        {
            return new AGKVector2
            {
                X = -r.X,
                Y = -r.Y
            };
        }

        /// <summary>
        /// Multiplies per component rather than taking a dot product: (2, 3) * (4, 5) gives (8,
        /// 15). The division operators work the same way, and a zero divisor component yields
        /// infinity or NaN under float rules rather than an exception.
        /// </summary>
        public static AGKVector2 operator *(AGKVector2 l, AGKVector2 r)
        {
            return new AGKVector2
            {
                X = l.X * r.X,
                Y = l.Y * r.Y
            };
        }

        public static AGKVector2 operator /(AGKVector2 l, AGKVector2 r)
        {
            return new AGKVector2
            {
                X = l.X / r.X,
                Y = l.Y / r.Y
            };
        }

        public static AGKVector2 operator +(AGKVector2 l, float r)
        {
            return new AGKVector2
            {
                X = l.X + r,
                Y = l.Y + r
            };
        }

        public static AGKVector2 operator -(AGKVector2 l, float r)
        {
            return new AGKVector2
            {
                X = l.X - r,
                Y = l.Y - r
            };
        }

        public static AGKVector2 operator *(AGKVector2 l, float r)
        {
            return new AGKVector2
            {
                X = l.X * r,
                Y = l.Y * r
            };
        }

        public static AGKVector2 operator /(AGKVector2 l, float r)
        {
            return new AGKVector2
            {
                X = l.X / r,
                Y = l.Y / r
            };
        }
        #endregion Operators

        #region Instance Methods

        /// <summary>
        /// Divides in place and returns this so calls can be chained. A zero vector has length 0,
        /// so both components become NaN (0/0).
        /// </summary>
        public AGKVector2 Normalize()
        {
            float length = Length;
            X = X / length;
            Y = Y / length;
            return this;
        }

        /// <summary>
        /// The result is a new vector and this one is left unchanged, which also protects the
        /// shared static vectors from being altered.
        /// </summary>
        public AGKVector2 Normalized()
        {
            return this / Length;
        }

        public static AGKVector2 Normalized(AGKVector2 vector)
        {
            return vector / vector.Length;
        }

        /// <summary>
        /// Takes the length of the difference, so swapping source and target gives the same value.
        /// </summary>
        public float Distance(AGKVector2 target)
        {
            return (target - this).Length;
        }

        public static float Distance(AGKVector2 source, AGKVector2 target)
        {
            return (target - source).Length;
        }

        public AGKVector2 Abs()
        {
            return new AGKVector2
            {
                X = X < 0 ? -X : X,
                Y = Y < 0 ? -Y : Y
            };
        }

        public static AGKVector2 Abs(AGKVector2 vector)
        {
            return new AGKVector2
            {
                X = vector.X < 0 ? -vector.X : vector.X,
                Y = vector.Y < 0 ? -vector.Y : vector.Y
            };
        }

        /// <summary>
        /// Blends each component with its own weight from s; a component of 0 keeps this vector's
        /// value and a component of 1 takes o's value.
        /// </summary>
        public AGKVector2 Mix(AGKVector2 o, AGKVector2 s)
        {
            return this * (Vector2One - s) + o * s;
        }

        public static AGKVector2 Mix(AGKVector2 v1, AGKVector2 v2, AGKVector2 s)
        {
            return v1 * (Vector2One - s) + v2 * s;
        }

        /// <summary>
        /// Linear interpolation: (0, 0) mixed with (10, 20) at 0.25 gives (2.5, 5). Weights outside
        /// 0 to 1 extrapolate past either end.
        /// </summary>
        public AGKVector2 Mix(AGKVector2 o, float s)
        {
            return this * (1 - s) + o * s;
        }

        public static AGKVector2 Mix(AGKVector2 v1, AGKVector2 v2, float s)
        {
            return v1 * (1 - s) + v2 * s;
        }

        public AGKVector2 Floor()
        {
            return new AGKVector2
            {
                X = (float)Math.Floor(X),
                Y = (float)Math.Floor(Y)
            };
        }

        public static AGKVector2 Floor(AGKVector2 v)
        {
            return new AGKVector2
            {
                X = (float)Math.Floor(v.X),
                Y = (float)Math.Floor(v.Y)
            };
        }

        /// <summary>
        /// Rounds toward zero, unlike Floor: -1.5 becomes -1 here but -2 with Floor.
        /// </summary>
        public AGKVector2 Trunc()
        {
            return new AGKVector2
            {
                X = (float)Math.Truncate(X),
                Y = (float)Math.Truncate(Y)
            };
        }

        public static AGKVector2 Trunc(AGKVector2 v)
        {
            return new AGKVector2
            {
                X = (float)Math.Truncate(v.X),
                Y = (float)Math.Truncate(v.Y)
            };
        }

        /// <summary>
        /// Floor-based remainder, so the result takes the divisor's sign. Tracing (-1, 5) mod (3,
        /// 3): -1/3 floors to -1, giving -1 - 3 * -1 = 2, and 5/3 floors to 1, giving 5 - 3 = 2, so
        /// the result is (2, 2).
        /// </summary>
        public AGKVector2 Mod(AGKVector2 o)
        {
            return this - o * Floor(this / o);
        }

        public static AGKVector2 Mod(AGKVector2 v1, AGKVector2 v2)
        {
            return v1 - v2 * Floor(v1 / v2);
        }

        public AGKVector2 Mod(float f)
        {
            return this - Floor(this / f) * f;
        }

        public static AGKVector2 Mod(AGKVector2 v1, float f)
        {
            return v1 - Floor(v1 / f) * f;
        }

        public AGKVector2 Min(AGKVector2 o)
        {
            return new AGKVector2
            {
                X = Math.Min(X, o.X),
                Y = Math.Min(Y, o.Y)
            };
        }

        public static AGKVector2 Min(AGKVector2 v1, AGKVector2 v2)
        {
            return new AGKVector2
            {
                X = Math.Min(v1.X, v2.X),
                Y = Math.Min(v1.Y, v2.Y)
            };
        }

        public AGKVector2 Min(float s)
        {
            return new AGKVector2
            {
                X = Math.Min(X, s),
                Y = Math.Min(Y, s)
            };
        }

        public static AGKVector2 Min(AGKVector2 v1, float s)
        {
            return new AGKVector2
            {
                X = Math.Min(v1.X, s),
                Y = Math.Min(v1.Y, s)
            };
        }

        public AGKVector2 Max(AGKVector2 o)
        {
            return new AGKVector2
            {
                X = Math.Max(X, o.X),
                Y = Math.Max(Y, o.Y)
            };
        }

        public static AGKVector2 Max(AGKVector2 v1, AGKVector2 v2)
        {
            return new AGKVector2
            {
                X = Math.Max(v1.X, v2.X),
                Y = Math.Max(v1.Y, v2.Y)
            };
        }

        public AGKVector2 Max(float s)
        {
            return new AGKVector2
            {
                X = Math.Max(X, s),
                Y = Math.Max(Y, s)
            };
        }

        public static AGKVector2 Max(AGKVector2 v1, float s)
        {
            return new AGKVector2
            {
                X = Math.Max(v1.X, s),
                Y = Math.Max(v1.Y, s)
            };
        }

        /// <summary>
        /// Subtracting the floor keeps each component in [0, 1) for finite input: -1.25 becomes
        /// -1.25 - (-2) = 0.75.
        /// </summary>
        public AGKVector2 Fract()
        {
            return this - this.Floor();
        }

        public static AGKVector2 Fract(AGKVector2 v)
        {
            return v - Floor(v);
        }

        /// <summary>
        /// Math.Round on a double rounds halves to the nearest even number, so 2.5 becomes 2 and
        /// 3.5 becomes 4.
        /// </summary>
        public AGKVector2 Round()
        {
            return new AGKVector2
            {
                X = (float)Math.Round(X),
                Y = (float)Math.Round(Y)
            };
        }

        public static AGKVector2 Round(AGKVector2 v)
        {
            return new AGKVector2
            {
                X = (float)Math.Round(v.X),
                Y = (float)Math.Round(v.Y)
            };
        }

        public AGKVector2 Ceil()
        {
            return new AGKVector2
            {
                X = (float)Math.Ceiling(X),
                Y = (float)Math.Ceiling(Y)
            };
        }

        public static AGKVector2 Ceil(AGKVector2 v)
        {
            return new AGKVector2
            {
                X = (float)Math.Ceiling(v.X),
                Y = (float)Math.Ceiling(v.Y)
            };
        }

        /// <summary>
        /// Max with min runs before Min with max, so when a min component exceeds the matching max
        /// component, the max value wins. For example, clamping 5 between 8 and 3 gives 3.
        /// </summary>
        public AGKVector2 Clamp(AGKVector2 min, AGKVector2 max)
        {
            return Min(this.Max(min), max);
        }

        public static AGKVector2 Clamp(AGKVector2 v, AGKVector2 min, AGKVector2 max)
        {
            return Min(v.Max(min), max);
        }

        public AGKVector2 Clamp(float min, float max)
        {
            return Min(this.Max(min), max);
        }

        public static AGKVector2 Clamp(AGKVector2 v, float min, float max)
        {
            return Min(v.Max(min), max);
        }

        /// <summary>
        /// Both overloads return the same sum of component products; (1, 2) · (3, 4) = 11.
        /// </summary>
        public float Dot(AGKVector2 o)
        {
            return X * o.X + Y * o.Y;
        }

        public static float Dot(AGKVector2 v1, AGKVector2 v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y;
        }

        /// <summary>
        /// Computes v - 2(n·v)n, which mirrors v across the line perpendicular to n only when n is
        /// unit length. For v = (1, -1) and n = (0, 1), proj is -2, so the result is (1, 1).
        /// </summary>
        public AGKVector2 Reflect(AGKVector2 n)
        {
            float proj = (n.X * X + n.Y * Y) * 2;
            return new AGKVector2
            {
                X = X - proj * n.X,
                Y = Y - proj * n.Y
            };
        }

        public static AGKVector2 Reflect(AGKVector2 v, AGKVector2 n)
        {
            float proj = (n.X * v.X + n.Y * v.Y) * 2;
            return new AGKVector2
            {
                X = v.X - proj * n.X,
                Y = v.Y - proj * n.Y
            };
        }

        /// <summary>
        /// Expects this vector and n to be unit length, with eta as the ratio of refractive
        /// indices. A negative discriminant means total internal reflection and returns a new zero
        /// vector.
        /// </summary>
        public AGKVector2 Refract(AGKVector2 n, float eta)
        {
            float proj = n.X * X + n.Y * Y;
            float disc = 1 - eta * eta * (1 - proj * proj);
            if (disc < 0)
            {
                return new AGKVector2(0);
            }

            disc = eta * proj + Agk.Sqrt(disc);
            return new AGKVector2
            {
                X = eta * X - disc * n.X,
                Y = eta * Y - disc * n.Y
            };
        }

        /// <summary>
        /// Same calculation as the instance overload. With eta = 1, v = (0, -1) and n = (0, 1),
        /// proj is -1, disc is 1 and then becomes -1 + 1 = 0, so v comes back unchanged.
        /// </summary>
        public static AGKVector2 Refract(AGKVector2 v, AGKVector2 n, float eta)
        {
            float proj = n.X * v.X + n.Y * v.Y;
            float disc = 1 - eta * eta * (1 - proj * proj);
            if (disc < 0)
            {
                return new AGKVector2(0);
            }

            disc = eta * proj + Agk.Sqrt(disc);
            return new AGKVector2
            {
                X = eta * v.X - disc * n.X,
                Y = eta * v.Y - disc * n.Y
            };
        }

        /// <summary>
        /// Convert.ToString formats with the current culture. Because the class does not override
        /// ToString, withObject prefixes the full type name, giving "AgkSharp.AGKVector2 1, 2" for
        /// (1, 2).
        /// </summary>
        public string AsString(string seperator = ", ", bool withObject = false)
        {
            string str = withObject ? (this.ToString() + " ") : "";
            return str + Convert.ToString(X) + seperator + Convert.ToString(Y);
        }
        #endregion
    }
}
