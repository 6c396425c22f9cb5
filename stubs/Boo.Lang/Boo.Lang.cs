// Stand-in for the UnityScript runtime Boo.Lang, which no package registry serves: the namespaces
// that the UnityScript scripts use, and the one runtime service they call.
namespace Boo.Lang { }

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // UnityScript's "+" of a string and any value: the value's text joined on.
        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }
    }
}

namespace Boo.Lang.Runtime.DynamicDispatching { }

namespace Boo.Lang.Runtime.Interop { }
