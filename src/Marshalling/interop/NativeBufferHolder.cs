using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Marshalling.interop
{
    /// <summary>
    /// Owns a native buffer pointer, which is released through NativeHeap.Free.
    /// </summary>
    internal class NativeBufferHolder : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        private unsafe void DestroyBuffer()
        {
            NativeHeap.Free(this._ptr);
        }

        private unsafe void FreeBuffer()
        {
            NativeHeap.Free(this._ptr);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths hand the same pointer to NativeHeap.Free, so the result depends on the
            // pointer alone, not on whether the call came from Dispose or a finalizer.
            if (disposing)
            {
                NativeHeap.Free(this._ptr);
                return;
            }
            this.FreeBuffer();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
