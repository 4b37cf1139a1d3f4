/*
 * Copies a managed string into unmanaged memory as UTF-16 and writes the native address into a
 * caller-supplied char* slot; both Dispose paths free that memory through FreeHGlobal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Marshalling.interop
{
    internal class NativeStringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;

        /// <summary>
        /// The caller's pointer holds the same address kept in _ip, so it is valid only until this
        /// object is disposed; a null string yields IntPtr.Zero, which FreeString skips.
        /// </summary>
        public unsafe NativeStringMarshaler(char** _to_object, String _from_object) 
        {
            this._ip = Marshal.StringToHGlobalUni(_from_object);
            *(void**)_to_object = this._ip.ToPointer();
        }
        private void DestroyString()
        {
            this.FreeString();
        }

        private void FreeString()
        {
            if (this._ip != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this._ip);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (!disposing)
            {
                this.FreeString();
                return;
            }
            this.FreeString();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
