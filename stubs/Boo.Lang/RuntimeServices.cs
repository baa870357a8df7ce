// Stand-in for Boo's runtime library (Boo.Lang) and for the namespace UnityScript.Lang, which the
// game's scripts name in using directives. Only the members that the scripts call are here.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>The + of two strings, as Boo's compiled code calls it.</summary>
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>Holds nothing: it exists so that "using UnityScript.Lang;" resolves.</summary>
	public static class StandIn
	{
	}
}
