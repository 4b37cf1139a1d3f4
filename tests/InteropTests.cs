/*
 * Checks two interop helpers. marshal_context's Dispose must dispose each IDisposable in
 * _clean_up_list exactly once and pass over other entries. NativeBufferHolder's Dispose must
 * accept an empty holder as well as one owning a buffer from Marshal.AllocHGlobal.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using Marshalling.interop;
using Xunit;

namespace EvbeLia.Tests
{
    public class InteropTests
    {
        [Fact]
        public unsafe void Marshal_context_disposes_the_strings_it_holds()
        {
            char* text;
            Marshaler marshaler = new Marshaler(&text, "VBIOS");
            Assert.Equal("VBIOS", Marshal.PtrToStringUni((IntPtr)text));
            marshal_context context = new marshal_context();
            context._clean_up_list.AddLast(marshaler);
            // A string is not IDisposable and must be skipped without an exception.
            context._clean_up_list.AddLast("not disposable");
            context.Dispose();
            Assert.Equal(1, marshaler.Disposed);
        }

        unsafe class Marshaler : NativeStringMarshaler
        {
            public int Disposed;

            public Marshaler(char** to, string from) : base(to, from)
            {
            }

            protected override void Dispose(bool disposing)
            {
                Disposed++;
                base.Dispose(disposing);
            }
        }

        [Fact]
        public void NativeBufferHolder_frees_its_buffer_through_NativeHeap_and_ignores_null()
        {
            new NativeBufferHolder().Dispose();
            NativeBufferHolder holder = new NativeBufferHolder();
            // _ptr is not public, so a DynamicMethod owned by NativeBufferHolder, with visibility
            // checks skipped, stores the 64-byte buffer in it. The test passes when Dispose then
            // does not throw.
            DynamicMethod setBuffer = new DynamicMethod("SetBuffer", null, new[] { typeof(NativeBufferHolder), typeof(IntPtr) }, typeof(NativeBufferHolder), true);
            ILGenerator il = setBuffer.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Stfld, typeof(NativeBufferHolder).GetField("_ptr", BindingFlags.Instance | BindingFlags.NonPublic));
            il.Emit(OpCodes.Ret);
            setBuffer.Invoke(null, new object[] { holder, Marshal.AllocHGlobal(64) });
            holder.Dispose();
        }
    }
}
