/*
 * Drives SightReaderPiano through its menus and keys, then checks the staff, keyboard layout,
 * sounds and help forms. Open, Choose and the lookup helpers find controls by type and menu items
 * by text, and RuleTests reuses them. Each test disposes its form, and the rotate test turns the
 * screen back upright because the screen orientation is static.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using SightReader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the program does, driving the piano form as Program starts it.
/// </summary>
public class FeatureTests
{
	/// <summary>
	/// The form is shown so its layout runs before any asserts; the caller owns it and must dispose
	/// it.
	/// </summary>
	internal static SightReaderPiano Open()
	{
		SightReaderPiano form = new SightReaderPiano(true);
		form.Show();
		return form;
	}

	/// <summary>
	/// Each text picks exactly one child item, so a missing or duplicated caption throws. The path
	/// must end on a menu item, not the form's main menu.
	/// </summary>
	internal static void Choose(Form form, params string[] path)
	{
		Menu menu = form.Menu;
		foreach (string text in path)
			menu = menu.MenuItems.Cast<MenuItem>().Single(item => item.Text == text);
		((MenuItem)menu).PerformClick();
	}

	internal static Staff StaffOf(Form form)
	{
		return form.Controls.OfType<Staff>().Single();
	}

	/// <summary>
	/// Octaves come back sorted by Prefix, so index 0 is the lowest and leftmost octave.
	/// </summary>
	internal static Octave[] OctavesOf(Form form)
	{
		return form.Controls.OfType<Octave>().OrderBy(o => o.Prefix).ToArray();
	}

	internal static Key[] KeysOf(Form form)
	{
		// Keys are listed octave by octave, low to high, in each octave's own order.
		return OctavesOf(form).SelectMany(o => o.Keys.Cast<Key>()).ToArray();
	}

	internal static MusicNote Note(Form form, int index)
	{
		return (MusicNote)StaffOf(form).Notes[index];
	}

	/// <summary>
	/// A Cb note is played on the B Cb key one octave down, and B# on the C B# key one octave up.
	/// Contains matches both single names and paired names such as "A#Bb".
	/// </summary>
	static Key RightKey(Form form, MusicNote note)
	{
		int shift = note.KeyName == "Cb" ? -1 : (note.KeyName == "B#" ? 1 : 0);
		return KeysOf(form).First(k => k.KeyName.Contains(note.KeyName) && k.Prefix == note.Prefix + shift);
	}

	/// <summary>
	/// Any key whose name lacks the note's name will do, from any octave.
	/// </summary>
	static Key WrongKey(Form form, MusicNote note)
	{
		return KeysOf(form).First(k => !k.KeyName.Contains(note.KeyName));
	}

	/// <summary>
	/// The keyboard fills the bottom of the client area with keys width / octaves / 7 wide.
	/// </summary>
	static void AssertKeyboardFits(Form form, int octaves)
	{
		Octave[] all = OctavesOf(form);
		// At a 240-pixel width with 3 octaves: 240 / 3 / 7 = 11 pixels per key. The 21 white keys
		// take 231 pixels, leaving a margin of (240 - 231) / 2 = 4 on the left.
		int keyWidth = form.ClientSize.Width / octaves / 7;
		Assert.Equal(octaves, all.Length);
		Assert.All(all, o => Assert.Equal(form.ClientSize.Height, o.Bottom));
		Assert.Equal((form.ClientSize.Width - keyWidth * 7 * octaves) / 2, all[0].Left);
		Assert.All(KeysOf(form), k => Assert.True(k.Width <= keyWidth));
	}

	[Fact]
	public void Start()
	{
		using (SightReaderPiano form = Open())
		{
			Assert.Equal(new Size(240, 268), form.ClientSize);
			Assert.Contains("1.1", form.Text);
			Assert.Equal(new[] { -1, 0, 1 }, OctavesOf(form).Select(o => o.Prefix));
			Assert.Equal(36, KeysOf(form).Length);
			AssertKeyboardFits(form, 3);
			Assert.Equal(4, OctavesOf(form)[0].Left);
			Assert.Equal(11, KeysOf(form)[0].Width);

			Staff staff = StaffOf(form);
			staff.AddNote(new MusicNote(1, "A#Bb"));
			// Drawing a staff that holds a sharp note must not throw.
			staff.DrawToBitmap(new Bitmap(240, 160), new Rectangle(0, 0, 240, 160));
			Assert.Equal(new Size(240, 160), staff.Size);
		}
	}

	[Fact]
	public void LearningModeShowsEachKeyClicked()
	{
		using (SightReaderPiano form = Open())
		{
			Staff staff = StaffOf(form);
			Key key = KeysOf(form).First(k => k.KeyName == "F#Gb" && k.Prefix == -1);
			key.PerformClick();
			Assert.Single(staff.Notes);
			Assert.Equal("F#Gb", Note(form, 0).KeyName);
			Assert.Equal(-1, Note(form, 0).Prefix);

			// Ten clicks fill the staff; the eleventh clears it and starts again with one note.
			for (int i = 0; i < 9; i++)
				key.PerformClick();
			Assert.Equal(10, staff.Notes.Count);
			key.PerformClick();
			Assert.Single(staff.Notes);

			// Learning Mode is chosen after a game so that leaving the game is seen to clear the
			// notes. Later clicks then leave both counts unchanged.
			Choose(form, "Game", "Single Note", "Game");
			Choose(form, "Game", "Learning Mode");
			Assert.False(staff.InGameMode);
			Assert.Empty(staff.Notes);
			key.PerformClick();
			Assert.Single(staff.Notes);
			Assert.Equal(0, staff.CorrectCount + staff.WrongCount);
		}
	}

	[Fact]
	public void SingleNotePracticeGivesANewNoteForTheRightKey()
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, "Game", "Single Note", "Practice");
			Staff staff = StaffOf(form);
			MusicNote note = Note(form, 0);
			Assert.False(staff.InGameMode);

			RightKey(form, note).PerformClick();
			Assert.Single(staff.Notes);
			// A new note object replaces the one just played.
			Assert.NotSame(note, Note(form, 0));
			Assert.Equal(1, staff.CorrectCount);
		}
	}

	[Fact]
	public void SingleNoteGameCountsAndMovesOnAfterAWrongKey()
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, "Game", "Single Note", "Game");
			Staff staff = StaffOf(form);
			Assert.True(staff.InGameMode);
			MusicNote note = Note(form, 0);

			WrongKey(form, note).PerformClick();
			Assert.Equal(1, staff.WrongCount);
			// A wrong key still moves on to a fresh note instead of waiting for the right one.
			Assert.NotSame(note, Note(form, 0));

			RightKey(form, Note(form, 0)).PerformClick();
			Assert.Equal(1, staff.CorrectCount);
			Assert.Single(staff.Notes);
		}
	}

	[Fact]
	public void MultipleNotePracticeMarksTheRightKeyAndHighlightsTheNext()
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, "Game", "Multiple Note", "Practice");
			Staff staff = StaffOf(form);
			Assert.False(staff.InGameMode);
			Assert.Equal(10, staff.Notes.Count);
			Assert.True(Note(form, 0).Highlighted);

			RightKey(form, Note(form, 0)).PerformClick();
			Assert.Equal(NoteMode.Correct, Note(form, 0).NoteMode);
			Assert.False(Note(form, 0).Highlighted);
			Assert.True(Note(form, 1).Highlighted);
			Assert.Equal(NoteMode.None, Note(form, 1).NoteMode);
		}
	}

	[Fact]
	public void MultipleNoteGameMarksAWrongKeyRedAndMovesOn()
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, "Game", "Multiple Note", "Game");
			Staff staff = StaffOf(form);
			Assert.True(staff.InGameMode);

			WrongKey(form, Note(form, 0)).PerformClick();
			Assert.Equal(NoteMode.Wrong, Note(form, 0).NoteMode);
			Assert.Equal(1, staff.WrongCount);
			Assert.True(Note(form, 1).Highlighted);

			RightKey(form, Note(form, 1)).PerformClick();
			Assert.Equal(NoteMode.Correct, Note(form, 1).NoteMode);
			Assert.Equal(1, staff.CorrectCount);
			Assert.True(Note(form, 2).Highlighted);
		}
	}

	/// <summary>
	/// Reads the program's own resources and records each name asked for, so the test sees which
	/// sound a key requests.
	/// </summary>
	class RecordingResources : ResourceManager
	{
		public List<string> Names = new List<string>();

		public RecordingResources() : base("SightReader.Properties.Resources", typeof(Key).Assembly)
		{
		}

		public override object GetObject(string name)
		{
			Names.Add(name);
			return base.GetObject(name);
		}
	}

	[Fact]
	public void SoundPlaysTheKeysResourceOnlyWhenOn()
	{
		using (SightReaderPiano form = Open())
		{
			RecordingResources resources = new RecordingResources();
			// Swaps the form's private resource manager for the recorder. MenuItems[1] is the
			// Sound menu, with On at 0 and Off at 1.
			typeof(SightReader.SightReader).GetField("_rm", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, resources);
			MenuItem on = form.Menu.MenuItems[1].MenuItems[0], off = form.Menu.MenuItems[1].MenuItems[1];
			Key key = KeysOf(form).First(k => k.KeyName == "D#Eb" && k.Prefix == 1);

			Assert.True(on.Checked && !off.Checked);
			key.PerformClick();
			// "_1D_Eb1" is the FileName of the D#Eb key at prefix 1.
			Assert.Equal(new[] { "_1D_Eb1" }, resources.Names);

			Choose(form, "Sound", "Off");
			Assert.True(off.Checked && !on.Checked);
			key.PerformClick();
			// With sound off no resource is fetched, so the list still holds one name.
			Assert.Single(resources.Names);

			Choose(form, "Sound", "On");
			Assert.True(on.Checked && !off.Checked);
		}
	}

	[Theory]
	[InlineData("60-Key Piano C-b3", 5, -2)]
	[InlineData("48-Key Piano C-b2", 4, -2)]
	[InlineData("48-Key Piano c-b3", 4, -1)]
	[InlineData("36-Key Piano c-b2", 3, -1)]
	public void KeyboardSizeRebuildsTheKeysAndTheGame(string item, int octaves, int from)
	{
		using (SightReaderPiano form = Open())
		{
			// Starts from 60 keys and a running game so each new size must rebuild the keys and
			// deal 10 new notes in range. For example, "48-Key Piano c-b3" gives prefixes -1 to 2
			// and 48 keys.
			Choose(form, "Option", "60-Key Piano C-b3");
			Choose(form, "Game", "Multiple Note", "Game");
			Choose(form, "Option", item);

			Assert.Equal(Enumerable.Range(from, octaves), OctavesOf(form).Select(o => o.Prefix));
			Assert.Equal(octaves * 12, KeysOf(form).Length);
			AssertKeyboardFits(form, octaves);
			Assert.Equal(10, StaffOf(form).Notes.Count);
			Assert.All(StaffOf(form).Notes.Cast<MusicNote>(), n => Assert.InRange(n.Prefix, from, from + octaves - 1));
		}
	}

	[Fact]
	public void RotateScreenTurnsTheWindowAndRebuildsToTheNewWidth()
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, "Option", "Rotate Screen");
			// Turning sideways at 268 pixels wide: 268 / 3 / 7 = 12 pixels per key, and (268 -
			// 252) / 2 = 8 on the left.
			Assert.Equal(new Size(268, 240), form.ClientSize);
			Assert.Equal(268, StaffOf(form).Width);
			AssertKeyboardFits(form, 3);
			Assert.Equal(12, KeysOf(form)[0].Width);

			// The second turn restores the 240 by 268 layout and leaves the static orientation
			// upright for later tests.
			Choose(form, "Option", "Rotate Screen");
			Assert.Equal(new Size(240, 268), form.ClientSize);
			Assert.Equal(240, StaffOf(form).Width);
			AssertKeyboardFits(form, 3);
		}
	}

	static SightReader.Help OpenHelp(params string[] path)
	{
		using (SightReaderPiano form = Open())
		{
			Choose(form, path);
			// The Help form is found before the piano form is disposed; the caller disposes it.
			// Exactly one must be open.
			return Application.OpenForms.OfType<SightReader.Help>().Single();
		}
	}

	[Fact]
	public void HelpShowsTheInstructions()
	{
		using (SightReader.Help help = OpenHelp("Help", "Help"))
		{
			TextBox text = help.Controls.OfType<TextBox>().Single();
			Assert.True(text.Visible);
			Assert.StartsWith("Game->Learning Mode: Click the keyboard", text.Text);
		}
	}

	[Fact]
	public void AboutShowsTheTitleAndTheAboutControl()
	{
		using (SightReader.Help help = OpenHelp("Help", "About"))
		{
			Assert.False(help.Controls.OfType<TextBox>().Single().Visible);
			Panel panel = help.Controls.OfType<Panel>().Single();
			Assert.Equal("SightReader 1.1", panel.Controls.OfType<Label>().Single(l => l.Dock == DockStyle.Top).Text);
			Assert.Single(panel.Controls.OfType<DotNetIdeas.CF.Utility.AboutControl>());
		}
	}
}
