// Stand-in for the UnityScript and Boo runtimes (UnityScript.Lang, Boo.Lang.Runtime) that code
// converted from UnityScript calls: the dynamic Array, parseFloat, and the runtime helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();
        public Array() { }
        public Array(params object[] values) { items.AddRange(values); }
        public int length => items.Count;
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public int Push(object value) { items.Add(value); return items.Count; }
        public void Add(object value) => items.Add(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public IEnumerator GetEnumerator() => items.GetEnumerator();

        public System.Array ToBuiltin(Type type)
        {
            System.Array result = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
            return result;
        }
    }

    public static class UnityBuiltins
    {
        public static float parseFloat(object value) =>
            value is string s ? float.Parse(s, CultureInfo.InvariantCulture) : Convert.ToSingle(value, CultureInfo.InvariantCulture);
        public static int parseInt(object value) =>
            value is string s ? int.Parse(s, CultureInfo.InvariantCulture) : Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }
}

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static object Coerce(object value, Type toType) =>
            value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);

        public static string op_Addition(string left, string right) => left + right;
        public static string op_Addition(string left, object right) => left + Convert.ToString(right, CultureInfo.InvariantCulture);
        public static string op_Addition(object left, string right) => Convert.ToString(left, CultureInfo.InvariantCulture) + right;

        public static bool EqualityOperator(object left, object right)
        {
            if (left == null || right == null) return left == right;
            if (left is IConvertible && right is IConvertible && !(left is string) && !(right is string))
                return Convert.ToDouble(left, CultureInfo.InvariantCulture) == Convert.ToDouble(right, CultureInfo.InvariantCulture);
            return left.Equals(right);
        }
    }
}
