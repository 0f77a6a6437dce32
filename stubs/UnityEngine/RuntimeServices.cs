// Stand-in for Boo.Lang.Runtime (Boo's runtime, not served here; not its code): the few dynamic
// helpers that the scripts compiled from UnityScript call.
using System;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        /// <summary>
        /// A new array of the given element type holding both arrays' items.
        /// </summary>
        public static Array AddArrays(Type elementType, Array lhs, Array rhs)
        {
            Array Both = Array.CreateInstance(elementType, lhs.Length + rhs.Length);
            lhs.CopyTo(Both, 0);
            rhs.CopyTo(Both, lhs.Length);
            return Both;
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        public static bool ToBool(object value)
        {
            if (value is bool)
                return (bool)value;
            if (value is IConvertible)
                return Convert.ToDouble(value) != 0;
            return value != null;
        }

        /// <summary>
        /// The comparison operators the scripts name, on numbers.
        /// </summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            double A = Convert.ToDouble(lhs), B = Convert.ToDouble(rhs);
            switch (operatorName)
            {
                case "op_LessThan": return A < B;
                case "op_GreaterThan": return A > B;
                default: throw new NotSupportedException(operatorName);
            }
        }

        public static int UnboxInt32(object value)
        {
            return Convert.ToInt32(value);
        }
    }
}
