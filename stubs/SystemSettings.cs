// Stand-in for Microsoft.WindowsCE.Forms.SystemSettings, the Windows CE device's screen rotation,
// which a desktop host doesn't have. Written from its caller, SightReaderPiano's Rotate Screen:
// turning between upright and sideways swaps the client width and height of each open form.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsCE.Forms
{
	public static class SystemSettings
	{
		static ScreenOrientation _screenOrientation = ScreenOrientation.Angle0;

		public static ScreenOrientation ScreenOrientation
		{
			get { return _screenOrientation; }
			set
			{
				bool sideways = value == ScreenOrientation.Angle90 || value == ScreenOrientation.Angle270;
				bool wasSideways = _screenOrientation == ScreenOrientation.Angle90 || _screenOrientation == ScreenOrientation.Angle270;
				_screenOrientation = value;
				if (sideways != wasSideways)
					foreach (Form form in Application.OpenForms)
						form.ClientSize = new Size(form.ClientSize.Height, form.ClientSize.Width);
			}
		}
	}
}
