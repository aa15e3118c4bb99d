// Stand-in for the UnityScript runtime (Boo.Lang and UnityScript.Lang), which no registry serves:
// only the members that the game's scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>UnityScript's + on untyped values: both joined as text.</summary>
		public static string op_Addition(object lhs, object rhs)
		{
			return Convert.ToString(lhs, CultureInfo.InvariantCulture) + Convert.ToString(rhs, CultureInfo.InvariantCulture);
		}

		/// <summary>UnityScript's truth: null, false, zero and the empty string are false.</summary>
		public static bool ToBool(object value)
		{
			switch (value)
			{
				case null: return false;
				case bool b: return b;
				case string s: return s.Length > 0;
				case IConvertible c: return c.ToDouble(CultureInfo.InvariantCulture) != 0;
				default: return true;
			}
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}
