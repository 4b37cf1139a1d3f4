using System;
using System.Runtime.InteropServices;

namespace Marshalling.interop
{
    /// <summary>
    /// Releases the native memory that the interop layer allocates.
    /// </summary>
    internal static class NativeHeap
    {
        /// <summary>
        /// Releases a native buffer allocated from the global heap; a null pointer does nothing.
        /// </summary>
        public static unsafe void Free(void* buffer)
        {
            if (buffer != null)
            {
                Marshal.FreeHGlobal((IntPtr)buffer);
            }
        }
    }
}
