/*
 * Checks the rules the features depend on: how a key and octave prefix map to a sound resource
 * name, and every 60-key sound resolving to bytes. It also checks where a note sits and when it
 * draws a ledger line, and that Cb and B# are judged in the neighbouring octave.
 */
using System.Linq;
using System.Resources;
using SightReader;
using Xunit;

/// <summary>
/// The rules the program's features rest on: sound file names, note positions on the staff and the
/// enharmonic octave shift.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// The data give the mapping directly; for example, "C#Db" at 0 gives "C_Db" and "G#Ab" at 2
	/// gives "_2G_Ab1".
	/// </summary>
	[Theory]
	[InlineData("C B#", 0, "C")]
	[InlineData("C#Db", 0, "C_Db")]
	[InlineData("B Cb", -1, "_1B")]
	[InlineData("A#Bb", -2, "_2A_Bb")]
	[InlineData("C B#", 1, "_1C1")]
	[InlineData("G#Ab", 2, "_2G_Ab1")]
	public void KeyFileNameNamesTheSound(string name, int prefix, string fileName)
	{
		Assert.Equal(fileName, new Key(name, prefix).FileName);
	}

	[Fact]
	public void EveryKeyOfTheSixtyKeyKeyboardFindsItsSound()
	{
		using (SightReaderPiano form = FeatureTests.Open())
		{
			FeatureTests.Choose(form, "Option", "60-Key Piano C-b3");
			ResourceManager resources = new ResourceManager("SightReader.Properties.Resources", typeof(Key).Assembly);
			Key[] keys = FeatureTests.KeysOf(form);
			// All 60 names must be different, so no two keys share a sound.
			Assert.Equal(60, keys.Select(k => k.FileName).Distinct().Count());
			Assert.All(keys, k => Assert.IsType<byte[]>(resources.GetObject(k.FileName)));
		}
	}

	/// <summary>
	/// Within the data, neighbouring letters lie 4 pixels apart: E and F of octave 1 at 45 and 41,
	/// and A and G of octave -2 at 120 and 124.
	/// </summary>
	[Theory]
	[InlineData(0, "C ", 81, true)]
	[InlineData(1, "E ", 45, false)]
	[InlineData(1, "F ", 41, true)]
	[InlineData(-2, "A ", 120, false)]
	[InlineData(-2, "G ", 124, true)]
	public void MusicNoteSitsOnTheStaffWithLedgerLinesOutsideIt(int prefix, string keyName, int y, bool drawLine)
	{
		MusicNote note = new MusicNote(prefix, keyName);
		Assert.Equal(y, note.Y);
		Assert.Equal(drawLine, note.DrawLine);
	}

	[Theory]
	[InlineData("Cb", "B Cb", -1, true)]
	[InlineData("Cb", "B Cb", 0, false)]
	[InlineData("B#", "C B#", 1, true)]
	[InlineData("B#", "C B#", 0, false)]
	public void EnharmonicKeysCountInTheirOctave(string noteName, string keyName, int keyPrefix, bool correct)
	{
		using (SightReaderPiano form = FeatureTests.Open())
		{
			// The 60-key range makes keys at prefixes -1 and 1 available.
			FeatureTests.Choose(form, "Option", "60-Key Piano C-b3");
			FeatureTests.Choose(form, "Game", "Single Note", "Game");
			Staff staff = FeatureTests.StaffOf(form);
			// Overwrites the first dealt note with a known one so the right key is fixed.
			staff.Notes[0] = new MusicNote(0, noteName);

			FeatureTests.KeysOf(form).Single(k => k.KeyName == keyName && k.Prefix == keyPrefix).PerformClick();
			Assert.Equal(correct ? 1 : 0, staff.CorrectCount);
			Assert.Equal(correct ? 0 : 1, staff.WrongCount);
		}
	}
}
