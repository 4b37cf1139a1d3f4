/*
 * Base type for the marshaling helpers; its static constructor sets the shared _Needs_Context flag
 * to true before the type is first used.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Marshalling.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context;
        public context_node_base()
        {
        }

        static context_node_base()
        {
            _Needs_Context = true;
        }
    }
}
