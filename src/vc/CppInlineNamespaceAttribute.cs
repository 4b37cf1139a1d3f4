/*
 * Declares an assembly-level attribute that may be applied many times; its constructor takes a
 * namespace string and keeps nothing.
 */
namespace vc
{
    namespace cppcli
    {
        namespace attributes
        {
            namespace ag
            {
                [System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
                internal class CppInlineNamespaceAttribute : System.Attribute
                {
                    public CppInlineNamespaceAttribute(string ns) { }
                }
            }
        }
    }
}
