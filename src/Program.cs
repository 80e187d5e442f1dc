/*
 * Starts the program: runs a SightReaderPiano form, passing true, only when
 * DeviceManager.CheckForMemory returns false, and shows any exception's message in a message box.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using DotNetIdeas.CF.RunTime;
using DotNetIdeas.CF.Utility;

namespace SightReader
{
	static class Program
	{
		[MTAThread]
		static void Main()
		{
			try
			{
				if ( !DeviceManager.CheckForMemory("SightReader", "", 4800000) )
				{
					Application.Run(new SightReaderPiano(true));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Application exception - " + ex.Message, "SightReader");
			}
		}
	}
}
