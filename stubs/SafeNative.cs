// Stand-in for SafeNative of the device run-time library that the program imports, which is not in
// the repository. Written from its caller, Helper.IsForGuitar.
using System.Reflection;

namespace DotNetIdeas.CF.RunTime
{
	public static class SafeNative
	{
		/// <summary>
		/// The name of the running program's entry assembly, or an empty string when there is none.
		/// </summary>
		public static string GetEntryAssembly()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			return entry == null ? string.Empty : entry.GetName().Name;
		}
	}
}
