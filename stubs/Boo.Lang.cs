// Stand-in for Boo.Lang's runtime, which is not served here: only what the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// Boo's + on a string and any value: the value's text joined to the string.
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}
	}
}
