/*
 * Models one note drawn on the staff: an octave number (Prefix), a letter name with an optional
 * accidental, and display state. Y gets the note's vertical pixel row from the letter's index in
 * notes and the octave, stepping noteDifference per letter and seven steps per octave. DrawLine
 * decides whether ledger lines are needed. DrawNote uses both to paint the head, stem, highlight
 * ring, ledger lines and accidental. All pixel constants go through DpiHelper.Scale.
 */
using System;
using System.Drawing;
using DotNetIdeas.CF.RunTime;

namespace SightReader
{
	/// <summary>
	/// Summary description for MusicNote.
	/// </summary>
	public class MusicNote
	{
		/// <summary>
		/// Reference rows on the staff image used by Y and DrawNote. cRightPosition anchors
		/// non-negative octaves (and every octave on guitar), and cLeftPosition anchors negative
		/// octaves on piano.
		/// </summary>
		private int cRightPosition = DpiHelper.Scale(85);
		private int cLeftPosition = DpiHelper.Scale(88);
		private int topLine = DpiHelper.Scale(45);
		private int bottomLine = DpiHelper.Scale(128);
		private int noteDifference = DpiHelper.Scale(4);
		
		private int _prefix;
		private string _keyName;
		private int _y;
		private bool _drawLine;
		private bool _highlighted;
		public int Prefix
		{
			get
			{
				return _prefix;
			}
			set
			{
				_prefix = value;
			}
		}
		public string KeyName
		{
			get
			{
				return _keyName;
			}
			set
			{
				_keyName = value;
			}
		}
		public int Y
		{
			get
			{
				// If the name starts with no letter in notes, position is -1 and the previously
				// stored _y is returned unchanged. Unscaled example: Prefix 0, "E " gives 85 - 4 -
				// 2*4 = 73; Prefix -1, "C " gives 88 - 4 - 0 + (28 - 0) = 112.
				int position = GetPositionFromC(KeyName);
				if(position >= 0)
					if(Prefix >=0 )
						_y = cRightPosition - DpiHelper.Scale(4) - Prefix * noteDifference * 7 - position * noteDifference;
					else
						_y = (Helper.IsForGuitar ? cRightPosition : cLeftPosition) - DpiHelper.Scale(4) - (Prefix + 1) * noteDifference * 7 + (7 * noteDifference - position * noteDifference);
				return _y;
			}
			set
			{
				_y = value;
			}
		}
		public bool DrawLine
		{
			get
			{
				int position = GetPositionFromC(KeyName);
				// The getter only ever sets the stored flag to true; otherwise it returns whatever
				// was stored. For example, Prefix 0 with "C " hits the Prefix == 0 && position <=
				// 1 case, so the inner test fails and the flag is set; Prefix 0 with "E " passes
				// the inner test and leaves the flag alone.
				if(!(
					Prefix <= 1 && !(Prefix == 1 && position >= 3)
						&& !(Prefix == 0 && position <= 1)
							&& !(Prefix <= -2 && position <= 4)
								&& (Prefix >= 0 || !Helper.IsForGuitar)
					))
					_drawLine = true;
				return _drawLine;
			}
			set
			{
				_drawLine = value;
			}
		}
		public bool Highlighted
		{
			get
			{
				return _highlighted;
			}
			set
			{
				_highlighted = value;
			}
		}
		public static string[] notes = {"C", "D", "E", "F", "G", "A", "B"};

		private SolidBrush blackBrush = new SolidBrush(Color.Black);
		private SolidBrush redBrush = new SolidBrush(Color.Red);
		private SolidBrush greenBrush = new SolidBrush(Color.Green);
		private Pen blackPen = new Pen(Color.Black, DpiHelper.Scale(1));
		private Pen yellowPen = new Pen(Color.Yellow, DpiHelper.Scale(1));
		private NoteMode _noteMode = NoteMode.None;
		
		public NoteMode NoteMode
		{
			get
			{
				return _noteMode;
			}
			set
			{
				_noteMode = value;
			}
		}
		public MusicNote(int prefix, string keyName)  : base()
		{
			_prefix = prefix;
			_keyName = keyName;
		}
		/// <summary>
		/// keyNumber indexes notes (0 is C, 6 is B). A sharpFlat of -1 appends "b", 1 appends "#",
		/// and anything else appends a space, so (0, 3, 1) yields "F#". The trailing space lets
		/// DrawNote skip the accidental.
		/// </summary>
		public MusicNote(int prefix, int keyNumber, int sharpFlat) : base()
		{
			string key = notes[keyNumber];
			switch(sharpFlat)
			{
				case -1:
					key += "b";
					break;
				case 1:
					key += "#";
					break;
				case 0:
				default:
					key += " ";
					break;
			}
			_prefix = prefix;
			_keyName = key;
		}

		/// <summary>
		/// Returns the index of the first letter in notes that the name starts with, or -1 if there
		/// is none.
		/// </summary>
		private int GetPositionFromC(string keyName)
		{
			for(int i = 0 ; i < notes.Length ; i++)
				if(keyName.StartsWith(notes[i]))
					return i;
			return -1;
		}
		
		public void DrawNote(Graphics g, int x)
		{
			int noteWidth = DpiHelper.Scale(10);
			int noteHeight = DpiHelper.Scale(8);
			// The head is green for Correct, red for Wrong, and black for None.
			g.FillEllipse(this.NoteMode == NoteMode.Correct ? greenBrush : (this.NoteMode == NoteMode.Wrong ? redBrush : blackBrush), x, Y, noteWidth, noteHeight);
			g.DrawLine(blackPen, x+DpiHelper.Scale(9), Y + noteHeight/2, x + DpiHelper.Scale(9), Y - DpiHelper.Scale(16));
			
			if(Highlighted)
				g.DrawEllipse(yellowPen, x, Y, noteWidth, noteHeight);
			
			if(DrawLine)
			{
				int x1 = x - DpiHelper.Scale(2);
				int x2 = x + DpiHelper.Scale(12);
				// Draws a single ledger line when Y lies in [cRightPosition - noteHeight,
				// cRightPosition]. For unscaled Prefix 0 "C ", Y = 81 and 81 - 85 + 8 = 4, so a
				// line is drawn at row 85.
				if(Y - cRightPosition + noteHeight >= 0 && Y - cRightPosition + noteHeight <= noteHeight)
					g.DrawLine(blackPen, x1, cRightPosition, x2, cRightPosition);
				else if((!Helper.IsForGuitar && (cLeftPosition + noteHeight) - Y >= 0 && (cLeftPosition + noteHeight) - Y <= noteHeight))
					g.DrawLine(blackPen, x1, cLeftPosition, x2, cLeftPosition);
				else
				{
					if(Y < topLine - noteHeight / 2)
					{
						// Draws one line per full noteHeight above topLine. For an unscaled Y of
						// 29, (45 - 29) / 8 = 2 lines, at rows 37 and 29.
						for(int i = 1 ; i <= (topLine - Y) / noteHeight ; i++)
							g.DrawLine(blackPen, x1, topLine - i*noteHeight, x2, topLine - i*noteHeight);
					}		
					else if(!Helper.IsForGuitar && Y + noteHeight/2 > bottomLine)
					{
						for(int i = 1 ; i <= (Y + noteHeight/2 - bottomLine) / noteHeight ; i++)
							g.DrawLine(blackPen, x1, bottomLine + i*noteHeight, x2, bottomLine + i*noteHeight);
					}
					else if(Helper.IsForGuitar && Y + noteHeight/2 > cRightPosition - noteHeight)
					{
						for(int i = 1 ; i <= (Y + noteHeight/2 - (cRightPosition - noteHeight)) / noteHeight ; i++)
							g.DrawLine(blackPen, x1, cRightPosition - noteHeight + i*noteHeight, x2, cRightPosition - noteHeight + i*noteHeight);
					}
				}
			}
			
			// The second character of the name ("#" or "b") is drawn just left of the head.
			if(KeyName.Length > 1 && KeyName.Substring(1,1) != " ")
				using(Font font = new Font("Arial Narrow", 8, FontStyle.Italic))
					g.DrawString(KeyName.Substring(1,1), font, blackBrush, x-DpiHelper.Scale(7), Y-DpiHelper.Scale(3));
		}
	}
}
