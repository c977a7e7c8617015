// Stand-in for UnityScript's runtime library: the one built-in that the scripts call.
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
