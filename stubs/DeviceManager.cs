// Stand-in for DeviceManager of the device run-time library that the program imports, which is not
// in the repository. Written from its callers: Program.Main and Staff.
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;

namespace DotNetIdeas.CF.RunTime
{
	public static class DeviceManager
	{
		/// <summary>
		/// The screen's width in pixels.
		/// </summary>
		public static int ScreenWidth
		{
			get { return Screen.PrimaryScreen.Bounds.Width; }
		}

		/// <summary>
		/// Returns true, after telling the user, when the machine has less available physical
		/// memory than requiredBytes; false when there is enough.
		/// </summary>
		public static bool CheckForMemory(string caption, string message, int requiredBytes)
		{
			if (new ComputerInfo().AvailablePhysicalMemory >= (ulong)requiredBytes)
				return false;
			MessageBox.Show("There is not enough memory to run " + caption + ". Close other programs and try again.", caption);
			return true;
		}
	}
}
