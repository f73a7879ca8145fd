// Stand-in for the UnityScript and Boo runtime that the scripts converted from UnityScript call:
// Boo's RuntimeServices, UnityScript's Array and its parseInt.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Mono writes a negative zero as "0".
		public static string op_Addition(string left, object right)
		{
			return left + (right is float f && f == 0 ? 0f : right);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static bool EqualityOperator(object left, object right)
		{
			return Equals(left, right);
		}
	} // class RuntimeServices
} // namespace Boo.Lang.Runtime

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public void Push(object item)
		{
			items.Add(item);
		}

		public object Shift()
		{
			var first = items[0];
			items.RemoveAt(0);
			return first;
		}
	} // class Array

	public static class UnityBuiltins
	{
		public static int parseInt(string text)
		{
			return int.Parse(text);
		}
	} // class UnityBuiltins
} // namespace UnityScript.Lang
