// Stand-in for UnityScript's runtime (Boo.Lang.Runtime and UnityScript.Lang), which the scripts'
// using lines name: only the string joining that UnityScript's + does.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>Holds the namespace that the scripts' using lines name; nothing in it is called.</summary>
	public static class Placeholder
	{
	}
}
