// A stand-in for the UnityScript and Boo runtimes that Unity ships, written from their callers.
namespace UnityScript.Lang
{
    // The scripts import this namespace and use nothing from it.
    public static class Extensions { }
}

namespace Boo.Lang
{
    // The scripts import this namespace and use nothing from it.
    public static class Builtins { }
}
