/*
 * Piano edition of the main form. It places a row of Octave keyboard controls under the staff and
 * turns key clicks into staff notes or game answers. BuildKeyboard records the octave range,
 * refreshes the staff notes, then replaces the Octave controls so they evenly split the client
 * width. OctaveClicked compares the clicked key with the note at _currentNoteIndex during games,
 * or appends the key to the staff otherwise, then plays the key's sound resource. The option items
 * and screen rotation all rebuild through BuildKeyboard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Microsoft.WindowsCE.Forms;
using DotNetIdeas.CF.RunTime;
using DotNetIdeas.CF.Utility;

namespace SightReader
{
	public class SightReaderPiano : SightReader
	{
		private Octave[] _octaves;
		private int _keyHeight = DpiHelper.Scale(40);
		private MenuItem menuItem60Key;
		private MenuItem menuItem48Keyc2;
		private MenuItem menuItem48Keyc3;
		private MenuItem menuItem36Key;
		private MenuItem menuItem2;
		private MenuItem menuItemRotate;

		public SightReaderPiano(bool withSound) : base(withSound)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Landscape screens get five octaves starting at -2; portrait screens get three
			// starting at -1.
			if(this.ClientSize.Width > this.ClientSize.Height)
				BuildKeyboard(5, -2);
			else
				BuildKeyboard(3, -1);

			this.AutoScroll = false;
			this.Text = "SightReader for Piano " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private void BuildKeyboard(int numberOfOctave, int startFrom)
		{
			// The range must be stored before GenerateRandomNote runs, because that method draws
			// octaves from _startFrom and _numberOfOctave.
			_numberOfOctave = numberOfOctave;
			_startFrom = startFrom;
			_staff.Notes.Clear();
			if(_inSingleGameMode || _inMultipleGameMode)
				GenerateRandomNote();
			else
				_staff.Invalidate();

			// The old keys are removed from the form and disposed before the array is replaced, so
			// rebuilding does not stack controls.
			if(_octaves != null && _octaves.Length > 0)
				foreach(Octave o in _octaves)
				{
					Controls.Remove(o);
					o.Dispose();
				}

			// With a 240-wide client and three octaves, keyWidth = 240 / 3 / 7 = 10 and x = (240 -
			// 210) / 2 = 15, which centres the integer remainder.
			int keyWidth = this.ClientSize.Width / numberOfOctave / 7;		
			int x = (this.ClientSize.Width - keyWidth * 7 * numberOfOctave) / 2;

			_octaves = new Octave[numberOfOctave];

			for(int i = 0 ; i < numberOfOctave ; i++)
			{
				// Octave numbers run from startFrom upward, so a start of -1 with three octaves
				// gives -1, 0 and 1.
				_octaves[i] = new Octave(i + startFrom, keyWidth * 7, _keyHeight);
				_octaves[i].Location = new Point(x + i * keyWidth * 7, this.ClientSize.Height - _keyHeight);

				Controls.Add(_octaves[i]);
				_octaves[i].OctaveClicked += new Octave.OctaveClickedHandler(OctaveClicked);		
				_octaves[i].BringToFront();
			}
		}
		private void OctaveClicked(Key key)
		{
			if(_inSingleGameMode || _inMultipleGameMode)
			{
				MusicNote note = (MusicNote)_staff.Notes[_currentNoteIndex];
				// Cb is matched against the octave below and B# against the octave above. A Prefix
				// 0 "Cb" therefore needs a key with Prefix -1 whose KeyName contains "Cb".
				if(key.KeyName.IndexOf(note.KeyName)>=0 && key.Prefix == note.Prefix + (note.KeyName == "Cb" ? -1 : (note.KeyName == "B#" ? 1 : 0)))
				{
					_staff.CorrectCount +=1;
					MoveToNextNote(note, true);					
				}
				else
				{
					_staff.WrongCount +=1;
					// In practice mode a wrong key shows a message and keeps the same note; in
					// scored mode it counts the miss and moves on.
					if(!_staff.InGameMode)
						MessageBox.Show("Wrong key. Try again.");				
					else
						MoveToNextNote(note, false);
				}
			}
			else
			{
				_staff.AddNote(new MusicNote(key.Prefix, key.KeyName));
			}

			if(_playSound)
			{
				try
				{
					// The key's FileName is the resource name of its WAV bytes. Running out of
					// memory while loading or playing them turns sound off.
					byte[] buffer = (byte[])_rm.GetObject(key.FileName);
					WavPlayer.PlayAsync(buffer);	
				}
				catch(OutOfMemoryException)
				{
					MessageBox.Show("Not enough memory. The sound will be turned off.", "SightReader");
					TurnOnOffSound(false);
				}
			}
		}
		protected override void GenerateRandomNote()
		{
			_staff.Notes.Clear();
			// Multiple-note mode fills ten notes; single-note mode fills one.
			int maxNote = _inMultipleGameMode ? 10 : 1;
			int octave = 0;
			int key = 0;
			int tone = 0;
			ArrayList notes = new ArrayList();
			for(int i = 0 ; i < maxNote ; i++)
			{
				do
				{
					// Random.Next excludes its upper bound, so octaves span the keyboard's range,
					// letters 0 to 6, and tone -1 to 1. The loop rejects Cb in the lowest octave
					// and B# in the highest, since those fall outside the keys.
					octave = _random.Next(_startFrom, _startFrom + _numberOfOctave);
					key = _random.Next(0, 7);
					tone = _random.Next(-1, 2);
				}while(octave == _startFrom && key == 0 && tone == -1 || 
					(octave == _startFrom + _numberOfOctave - 1 && key == 6 && tone == 1));
				notes.Add(new MusicNote(octave, key, tone));
			}		
			_staff.AddNotes(notes);
		}

		private void InitializeComponent()
		{
			this.menuItem60Key = new System.Windows.Forms.MenuItem();
			this.menuItem48Keyc2 = new System.Windows.Forms.MenuItem();
			this.menuItem48Keyc3 = new System.Windows.Forms.MenuItem();
			this.menuItem36Key = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemRotate = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// menuItemOption
			// 
			this.menuItemOption.MenuItems.Add(this.menuItem60Key);
			this.menuItemOption.MenuItems.Add(this.menuItem48Keyc2);
			this.menuItemOption.MenuItems.Add(this.menuItem48Keyc3);
			this.menuItemOption.MenuItems.Add(this.menuItem36Key);
			this.menuItemOption.MenuItems.Add(this.menuItem2);
			this.menuItemOption.MenuItems.Add(this.menuItemRotate);
			// 
			// menuItem60Key
			// 
			this.menuItem60Key.Text = "60-Key Piano C-b3";
			this.menuItem60Key.Click += new System.EventHandler(this.menuItem60Key_Click);
			// 
			// menuItem48Keyc2
			// 
			this.menuItem48Keyc2.Text = "48-Key Piano C-b2";
			this.menuItem48Keyc2.Click += new System.EventHandler(this.menuItem48Keyc2_Click);
			// 
			// menuItem48Keyc3
			// 
			this.menuItem48Keyc3.Text = "48-Key Piano c-b3";
			this.menuItem48Keyc3.Click += new System.EventHandler(this.menuItem48Keyc3_Click);
			// 
			// menuItem36Key
			// 
			this.menuItem36Key.Text = "36-Key Piano c-b2";
			this.menuItem36Key.Click += new System.EventHandler(this.menuItem36Key_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
			// 
			// menuItemRotate
			// 
			this.menuItemRotate.Text = "Rotate Screen";
			this.menuItemRotate.Click += new System.EventHandler(this.menuItemRotate_Click);
			// 
			// SightReader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Menu = this.mainMenu1;
			this.Name = "SightReader";
			this.Text = "SightReader 1.0";
			this.ResumeLayout(false);

		}

		private void menuItem60Key_Click(object sender, System.EventArgs e)
		{
			BuildKeyboard(5, -2);
		}

		private void menuItem48Keyc2_Click(object sender, System.EventArgs e)
		{
			BuildKeyboard(4, -2);
		}

		private void menuItem48Keyc3_Click(object sender, System.EventArgs e)
		{
			BuildKeyboard(4, -1);
		}

		private void menuItem36Key_Click(object sender, System.EventArgs e)
		{
			BuildKeyboard(3, -1);
		}

		private void menuItemRotate_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			
			if(SystemSettings.ScreenOrientation == ScreenOrientation.Angle0)
				SystemSettings.ScreenOrientation = ScreenOrientation.Angle90;
			else
				SystemSettings.ScreenOrientation = ScreenOrientation.Angle0;
			// The staff width is updated to the rotated client width before the keyboard is
			// rebuilt at the same range.
			_staff.ScreenWidth = this.ClientSize.Width;

			BuildKeyboard(_numberOfOctave, _startFrom);
			Cursor.Current = Cursors.Default;
		}
	}
}
