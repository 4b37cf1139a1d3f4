/*
 * Gathers helper objects in _clean_up_list and releases them together: Dispose() runs CleanUp,
 * which calls Dispose on each IDisposable entry in list order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Marshalling.interop
{
    internal class marshal_context : IDisposable
    {
        internal readonly LinkedList<object> _clean_up_list;

        public marshal_context()
        {
            this._clean_up_list = new LinkedList<object>();
        }

        /// <summary>
        /// Entries that are not IDisposable are passed over, and the list is not emptied
        /// afterwards.
        /// </summary>
        private void CleanUp()
        {
            foreach (object current in this._clean_up_list)
            {
                IDisposable disposable = current as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        /// <summary>
        /// With disposing false nothing is released, so entries are only freed through an explicit
        /// Dispose() call.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.CleanUp();
                return;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
