// Stand-in for the UnityScript runtime (Boo.Lang.Runtime) that the compiled scripts call.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Equal values; null is equal only to null.
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
    }
}
