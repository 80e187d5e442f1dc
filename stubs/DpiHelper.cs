// Stand-in for DpiHelper of the device run-time library that the program imports, which is not in
// the repository. Written from its callers: MusicNote, Staff and SightReaderPiano.
using System;
using System.Drawing;

namespace DotNetIdeas.CF.RunTime
{
	public static class DpiHelper
	{
		static float _dpi;

		/// <summary>
		/// A length laid out at 96 DPI, scaled to the screen's DPI.
		/// </summary>
		public static int Scale(int length)
		{
			if (_dpi == 0)
				using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
					_dpi = g.DpiX;
			return (int)(length * _dpi / 96);
		}
	}
}
