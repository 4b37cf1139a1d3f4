using System;
using System.Runtime.InteropServices;

namespace Marshalling.interop
{
    /// <summary>
    /// Module-level helpers of the interop layer.
    /// </summary>
    internal static class Module1
    {
        /// <summary>
        /// Releases a native buffer allocated from the global heap; a null pointer does nothing.
        /// </summary>
        public static unsafe void byh(void* buffer)
        {
            if (buffer != null)
            {
                Marshal.FreeHGlobal((IntPtr)buffer);
            }
        }
    }
}
