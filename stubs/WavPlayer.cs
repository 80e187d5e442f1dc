// Stand-in for WavPlayer of the device run-time library that the program imports, which is not in
// the repository. Written from its caller, SightReaderPiano.OctaveClicked; it hands on to
// System.Media.SoundPlayer.
using System;
using System.IO;
using System.Media;

namespace DotNetIdeas.CF.RunTime
{
	public static class WavPlayer
	{
		/// <summary>
		/// Plays a WAV held in memory without waiting for its end. A machine that can't play it
		/// stays silent.
		/// </summary>
		public static void PlayAsync(byte[] wav)
		{
			try
			{
				new SoundPlayer(new MemoryStream(wav)).Play();
			}
			catch (Exception e) when (!(e is OutOfMemoryException))
			{
			}
		}
	}
}
