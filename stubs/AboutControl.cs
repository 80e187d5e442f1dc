// Stand-in for AboutControl of the device utility library that Help imports, which is not in
// the repository. Written from its caller, the Help form: it shows the running program's title and
// version as the entry assembly's attributes give them.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace DotNetIdeas.CF.Utility
{
	public class AboutControl : Label
	{
		public AboutControl()
		{
			Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetCallingAssembly();
			AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(entry, typeof(AssemblyTitleAttribute));
			Text = (title == null ? entry.GetName().Name : title.Title) + "\r\nVersion " + entry.GetName().Version;
			TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}
	}
}
