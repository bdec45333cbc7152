using System;
using System.Runtime.InteropServices;

namespace AgkSharp
{
    /// <summary>
    /// The engine's global calls, imported like the other wrappers' entry points.
    /// </summary>
    public static class Agk
    {
        /// <summary>
        /// The native image with that ID, or a zero pointer when there is none.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::Agk::GetImagePtr")]
        public static extern IntPtr GetImagePtr(uint ImageId);

        /// <summary>
        /// The engine's square root, used by the vectors' lengths.
        /// </summary>
        [DllImport("AGKWrapper.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "AGKWrapper::Agk::Sqrt")]
        public static extern float Sqrt(float a);
    }
}
