// A stand-in for the UnityScript and Boo runtimes that Unity ships, written from their callers.
namespace UnityScript.Lang
{
    public static class Extensions
    {
        public static int get_length(System.Array array) { return array.Length; }
    }
}

namespace Boo.Lang
{
    // The scripts import this namespace and use nothing from it.
    public static class Builtins { }
}
