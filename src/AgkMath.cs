/*
 * Holds degree–radian factors and two float helpers: Mix blends v1 toward v2 by an unclamped s,
 * and Clamp bounds val to min..max.
 */
namespace AgkSharp
{
    public class AgkMath
    {
        public const float ToRadian = 0.01745329f;
        public const float ToDegrees = 57.29578f;

        public static float Mix(float v1, float v2, float s)
        {
            return v1 * (1f - s) + v2 * s;
        }

        public static float Clamp(float val, float min, float max)
        {
            if (val < min) return min;
            else 
            if (val > max) return max; 
            return val;
        }

    }

}
