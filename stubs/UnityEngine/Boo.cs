// Stand-in for the runtimes of the engine's two script languages, which the converted scripts
// import: Boo.Lang.Runtime.RuntimeServices.op_Addition and the namespaces Boo.Lang and UnityScript.Lang.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>The two values joined as a string.</summary>
        public static string op_Addition(object a, object b)
        {
            return string.Concat(a, b);
        }
    }
}

namespace Boo.Lang
{
    /// <summary>Placeholder: the scripts only import this namespace.</summary>
    public static class Builtins { }
}

namespace UnityScript.Lang
{
    /// <summary>Placeholder: the scripts only import this namespace.</summary>
    public static class Extensions { }
}
