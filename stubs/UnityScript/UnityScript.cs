// Small working replacement for the UnityScript and Boo runtime helpers that the decompiled
// scripts call: the dynamic Array, Hash, and the runtime services for loops, casts and '+'.
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public int length { get { return Count; } }
		public object this[int index] { get { return List[index]; } set { List[index] = value; } }
		public int Push(object value) { List.Add(value); return Count; }
	}

	public static class Extensions
	{
		public static int get_length(this System.Array array) { return array.Length; }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>for-in over an Array, a list or a string (its characters).</summary>
		public static IEnumerator GetEnumerator(object obj)
		{
			if (obj == null) return new object[0].GetEnumerator();
			return ((IEnumerable)obj).GetEnumerator();
		}

		/// <summary>Writes a changed loop value back; the loops here hold references, so nothing is to write.</summary>
		public static void Update(IEnumerator e, object newValue) { }
	}
}

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			if (value is UnityEngine.Object o) return o;
			if (value is IConvertible) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
			return true;
		}

		public static char UnboxChar(object value) { return (char)value; }
	}
}
