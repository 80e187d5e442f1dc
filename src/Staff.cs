/*
 * Control that draws the staff through an off-screen bitmap. OnPaint loads a background bitmap
 * chosen by screen width and edition, draws each MusicNote spaced across the width, adds the score
 * board in game mode, then copies the buffer to the screen. AddNote, AddNotes and RemoveNote
 * change the note list and invalidate so the next paint redraws it. ScreenWidth drives both the
 * chosen image and the note spacing.
 */
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using DotNetIdeas.CF.RunTime;

namespace SightReader
{
	public class Staff : System.Windows.Forms.Control
	{
		protected Bitmap _bmp;
		protected Rectangle _rcHitArea;
		protected Graphics _graphics;

		private ArrayList _notes;
		private bool _inGameMode;
		private int _wrongCount;		
		private int _correctCount;
		private Pen _redPen = new Pen(Color.Red, DpiHelper.Scale(1));
		private Pen _greenPen = new Pen(Color.Green, DpiHelper.Scale(1));
		private SolidBrush _redBrush = new SolidBrush(Color.Red);
		private SolidBrush _greenBrush = new SolidBrush(Color.Green);
		private Font _font = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);
		int _screenWidth = DeviceManager.ScreenWidth;

		public ArrayList Notes
		{
			get
			{
				if(_notes == null)
					_notes = new ArrayList();
				return _notes;
			}
			set
			{
				_notes = value;
			}
		}
		public bool InGameMode
		{
			get
			{
				return _inGameMode;
			}
			set
			{
				_inGameMode = value;
			}
		}
		public int WrongCount
		{
			get
			{
				return _wrongCount;
			}
			set
			{
				_wrongCount = value;
			}
		}
		public int CorrectCount
		{
			get
			{
				return _correctCount;
			}
			set
			{
				_correctCount = value;
			}
		}
		public int ScreenWidth
		{
			get
			{
				return _screenWidth;
			}
			set
			{
				_screenWidth = value;
				// Also resizes the control, so the buffer and images follow the new width.
				Width = value;
			}
		}
		public Staff() : base()
		{
		}
		/// <summary>
		/// Left empty so the background is not erased before the buffered image is drawn.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			ResourceManager rm = new ResourceManager("SightReader.Properties.Resources", Assembly.GetExecutingAssembly());
			Bitmap bmp = null;
			string forGuitar = string.Empty;
			if(Helper.IsForGuitar)
				forGuitar = "_guitar";

			// A width of 320 on the guitar edition loads "staff_320_guitar". Widths above 640 use
			// the 800 image.
			if(_screenWidth <= 240)
				bmp = (Bitmap)rm.GetObject("staff_240" + forGuitar);
			else if(_screenWidth <= 320)
				bmp = (Bitmap)rm.GetObject("staff_320" + forGuitar);
			else if(_screenWidth <= 400)
				bmp = (Bitmap)rm.GetObject("staff_400" + forGuitar);
			else if(_screenWidth <= 480)
				bmp = (Bitmap)rm.GetObject("staff_480" + forGuitar);
			else if(_screenWidth <= 640)
				bmp = (Bitmap)rm.GetObject("staff_640" + forGuitar);
			else 
				bmp = (Bitmap)rm.GetObject("staff_800" + forGuitar);

			// Height is taken from the image before the buffer is created, so the buffer matches
			// the staff.
			Height = bmp.Height;

			CreateMemoryBitmap();
			_graphics.DrawImage(bmp, 0, 0);
			bmp.Dispose();

			int n = 0;
			foreach(MusicNote note in Notes)
			{
				// With a scale of 1 and width 240, x = 50 + n * 160 / 9, so ten notes run from 50
				// to 210.
				note.DrawNote(_graphics, DpiHelper.Scale(50) + n * (this._screenWidth - DpiHelper.Scale(80))/9);
				n++;
			}

			if(_inGameMode)
				DrawScoreBoard(_correctCount, _wrongCount);
			
			e.Graphics.DrawImage(_bmp, 0, 0);
		}
		
		protected void CreateMemoryBitmap()
		{
			// The buffer is rebuilt only on a size change, and the old Graphics and bitmap are
			// disposed first.
			if(_bmp == null || _bmp.Width != Width || _bmp.Height != Height)
			{
				if(_bmp != null)
				{
					_graphics.Dispose();
					_bmp.Dispose();
				}
				_bmp = new Bitmap(Width, Height);
				_graphics = Graphics.FromImage(_bmp);
				_rcHitArea = new Rectangle(0, 0, Width, Height);
			}
		}
		public void AddNote(MusicNote note)
		{
			// When the list already holds ten notes it is cleared, so the eleventh note starts a
			// fresh row.
			if(Notes.Count >= 10)
				Notes.Clear();
			Notes.Add(note);
			Invalidate();
		}

		public void AddNotes(ArrayList newNotes)
		{
			if(Notes.Count > 0)
				Notes.Clear();
			Notes.AddRange(newNotes);
			Invalidate();
		}
		internal void RemoveNote(MusicNote note)
		{
			Notes.Remove(note);
			Invalidate();
		}
		internal void DrawScoreBoard(int correctCount, int wrongCount)
		{
			// Draws a green tick with the correct count, then a red cross with the wrong count,
			// all offset from the right edge.
			_graphics.DrawLine(_greenPen, _screenWidth - DpiHelper.Scale(75), DpiHelper.Scale(10), 
				_screenWidth - DpiHelper.Scale(71), DpiHelper.Scale(19));
			_graphics.DrawLine(_greenPen, _screenWidth - DpiHelper.Scale(71), DpiHelper.Scale(19), 
				_screenWidth - DpiHelper.Scale(65), DpiHelper.Scale(5));
			_graphics.DrawString(correctCount.ToString(), _font, _greenBrush,_screenWidth - DpiHelper.Scale(60), DpiHelper.Scale(6));

			_graphics.DrawLine(_redPen, _screenWidth - DpiHelper.Scale(40), DpiHelper.Scale(7), 
				_screenWidth - DpiHelper.Scale(31), DpiHelper.Scale(16));
			_graphics.DrawLine(_redPen, _screenWidth - DpiHelper.Scale(40), DpiHelper.Scale(16), 
				_screenWidth - DpiHelper.Scale(31), DpiHelper.Scale(7));
			_graphics.DrawString(wrongCount.ToString(), _font, _redBrush, _screenWidth - DpiHelper.Scale(25), DpiHelper.Scale(6));
		}
	}
}
