// Stand-in for the UnityScript runtime (Boo.Lang.Runtime and UnityScript.Lang) that the compiled scripts call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Equal values; null is equal only to null.
        public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);

        // Joined as text when either side is a string, else the numbers added.
        public static object op_Addition(object lhs, object rhs)
        {
            if (lhs is string || rhs is string) return string.Concat(lhs, rhs);
            if (lhs is int left && rhs is int right) return left + right;
            return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        public static int parseInt(float value) => (int)value;
        public static float parseFloat(float value) => value;
    }
}
