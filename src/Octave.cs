using System;
using System.Collections;
using System.Drawing;

namespace SightReader
{
	public class Octave : System.Windows.Forms.Control
	{
		private int _prefix;
		private ArrayList _keys;
		
		public OctaveClickedHandler OctaveClicked;

		public delegate void OctaveClickedHandler(Key key);

		public int Prefix
		{
			get
			{ return _prefix; }
			set
			{ _prefix = value; }
		}

		public ArrayList Keys
		{
			get
			{ return _keys; }
		}

		/// <summary>
		/// Each name holds two two-character spellings of the same key; the second is blank padding
		/// where there is no alternative.
		/// </summary>
		private string[] whiteNotes =  { "C B#", "D   ", "E Fb", "F E#", "G   ", "A   ", "B Cb" };
		private string[] blackNotes = { "C#Db", "D#Eb", "F#Gb", "G#Ab", "A#Bb" };

		public Octave(int prefix, int width, int height)
		{
			_prefix = prefix;
			Width = width;
			Height = height;

			_keys = new ArrayList();

			// White keys
			for ( int i = 0; i < whiteNotes.Length; i++ )
			{
				// Make a white key
				Key key = new Key(whiteNotes[i], prefix);
				key.Width = width / 7;
				key.Height = height;
				// Only the C key of the octave with prefix zero is shaded, marking that one key
				// among all octaves.
				if ( prefix == 0 && whiteNotes[i] == "C B#")
					key.BackColor = Color.LightGray;
				else
					key.BackColor = Color.White;

				key.Location = new Point(i * key.Width, 0);
				this.Controls.Add(key);

				key.Click += new EventHandler(key_Click);

				// Insert into this octave for referencing outside of octave
				_keys.Add(key);
			}

			// Black keys
			for ( int i = 0; i < blackNotes.Length; i++ )
			{
				// Make a black key
				Key key = new Key(blackNotes[i], prefix);
				// Black keys are two pixels narrower than a white key and three fifths of its
				// height. With width 140, white keys are 20 wide and black keys 18.
				key.Width = width / 7 - 2;
				key.Height = height * 3 / 5;
				key.BackColor = Color.FromArgb(64, 64, 64);
					
				// First big gap
				if ( i >= 2 )
					key.Location = new Point((i + 1) * width / 7 + (width / 7 / 2) + 1, 0);
				else
					key.Location = new Point(i * width / 7 + (width / 7 / 2) + 1, 0);

				this.Controls.Add(key);
				// Black keys are added after the white keys and brought to the front so they draw
				// over the white keys they overlap.
				key.BringToFront();

				key.Click += new EventHandler(key_Click);

				// Insert into this octave for referencing outside of octave
				_keys.Add(key);
			}
		}

		/// <summary>
		/// Keys from every octave share this handler; the sender is cast to Key, so only Key
		/// controls may be wired to it.
		/// </summary>
		private void key_Click(object sender, System.EventArgs e)
		{
			Key key = (Key)sender;

			// Broadcast that the key has been clicked
			if ( OctaveClicked != null )
				OctaveClicked(key);
		}
	}
}
