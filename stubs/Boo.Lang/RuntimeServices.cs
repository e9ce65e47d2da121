// Stand-in for the script runtime's Boo.Lang (not served by any registry here): only the members
// that the game's converted scripts call, and the namespaces they name in using lines.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The script's "+" on text: both values' text joined.</summary>
		public static string op_Addition (string lhs, string rhs)
		{
			return string.Concat (lhs, rhs);
		}

		public static string op_Addition (string lhs, object rhs)
		{
			return string.Concat (lhs, rhs);
		}

		public static string op_Addition (object lhs, string rhs)
		{
			return string.Concat (lhs, rhs);
		}

		/// <summary>A boxed number read as an int; null has no value to read.</summary>
		public static int UnboxInt32 (object value)
		{
			if (value is int)
				return (int)value;
			return ((IConvertible)value).ToInt32 (null);
		}

		/// <summary>The script's "==" on two boxed values: numbers compare by value.</summary>
		public static bool EqualityOperator (object lhs, object rhs)
		{
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble (lhs) == Convert.ToDouble (rhs);
			return Equals (lhs, rhs);
		}
	}
}

namespace Boo.Lang
{
	/// <summary>Marks the namespace that the scripts name; they call nothing in it.</summary>
	public static class Builtins
	{
	}
}

namespace UnityScript.Lang
{
	/// <summary>Marks the namespace that the scripts name; they call nothing in it.</summary>
	public static class UnityBuiltins
	{
	}
}
