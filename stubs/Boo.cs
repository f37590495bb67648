// A stand-in for the parts of Boo's and UnityScript's runtime that the decompiled scripts call:
// Boo.Lang.Hash, RuntimeServices.op_Addition (Boo's + with a string) and UnityBuiltins.parseInt.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(object a, object b) => string.Concat(a, b);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string s) => int.Parse(s);
	}
}
