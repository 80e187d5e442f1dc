using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

namespace SightReader
{
    public class SightReader : System.Windows.Forms.Form
    {
        #region Fields

		protected int _numberOfOctave = 5;
		protected int _startFrom = -2;
		protected Random _random = new Random();
		protected bool _inSingleGameMode = false;
		protected bool _inMultipleGameMode = false;
		protected int _currentNoteIndex = 0;
		protected bool _playSound = true;
		protected ResourceManager _rm = new ResourceManager("SightReader.Properties.Resources", Assembly.GetExecutingAssembly());

		protected System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemGame;
		private System.Windows.Forms.MenuItem menuItemSingle;
		private System.Windows.Forms.MenuItem menuItemMultiple;
		private System.Windows.Forms.MenuItem menuItemEndGame;
		private System.Windows.Forms.MenuItem menuItemSound;
		private System.Windows.Forms.MenuItem menuItemSoundOn;
		private System.Windows.Forms.MenuItem menuItemSoundOff;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		protected System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.MenuItem menuItemOption;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemSinglePractice;
		private System.Windows.Forms.MenuItem menuItemSingleGame;
		private System.Windows.Forms.MenuItem menuItemMultiplePractice;
		private System.Windows.Forms.MenuItem menuItemMultipleGame;
		private System.Windows.Forms.MenuItem menuItemHelpHelp;
		private System.Windows.Forms.MenuItem menuItemAbout;
		protected Staff _staff;

		#endregion

		#region Constructor, Destructor

		public SightReader(bool withSound)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			// Init staff for UI
			_staff = new Staff();
			_staff.Location = new Point(0, 0);
			// The staff takes its width from the form after InitializeComponent has sized it, so
			// it must come after that call.
			_staff.ScreenWidth = this.ClientSize.Width;
			this.Controls.Add(_staff);

			// Init so sound is turned off
			if ( !withSound )
				TurnOnOffSound(false);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemGame = new System.Windows.Forms.MenuItem();
			this.menuItemEndGame = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemSingle = new System.Windows.Forms.MenuItem();
			this.menuItemSinglePractice = new System.Windows.Forms.MenuItem();
			this.menuItemSingleGame = new System.Windows.Forms.MenuItem();
			this.menuItemMultiple = new System.Windows.Forms.MenuItem();
			this.menuItemMultiplePractice = new System.Windows.Forms.MenuItem();
			this.menuItemMultipleGame = new System.Windows.Forms.MenuItem();
			this.menuItemSound = new System.Windows.Forms.MenuItem();
			this.menuItemSoundOn = new System.Windows.Forms.MenuItem();
			this.menuItemSoundOff = new System.Windows.Forms.MenuItem();
			this.menuItemOption = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpHelp = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			//
			// mainMenu1
			//
			this.mainMenu1.MenuItems.Add(this.menuItemGame);
			this.mainMenu1.MenuItems.Add(this.menuItemSound);
			this.mainMenu1.MenuItems.Add(this.menuItemOption);
			this.mainMenu1.MenuItems.Add(this.menuItemHelp);
			//
			// menuItemGame
			//
			this.menuItemGame.MenuItems.Add(this.menuItemEndGame);
			this.menuItemGame.MenuItems.Add(this.menuItem1);
			this.menuItemGame.MenuItems.Add(this.menuItemSingle);
			this.menuItemGame.MenuItems.Add(this.menuItemMultiple);
			this.menuItemGame.Text = "Game";
			//
			// menuItemEndGame
			//
			this.menuItemEndGame.Text = "Learning Mode";
			this.menuItemEndGame.Click += new System.EventHandler(this.menuItemEndGame_Click);
			//
			// menuItem1
			//
			this.menuItem1.Text = "-";
			//
			// menuItemSingle
			//
			this.menuItemSingle.MenuItems.Add(this.menuItemSinglePractice);
			this.menuItemSingle.MenuItems.Add(this.menuItemSingleGame);
			this.menuItemSingle.Text = "Single Note";
			//
			// menuItemSinglePractice
			//
			this.menuItemSinglePractice.Text = "Practice";
			this.menuItemSinglePractice.Click += new System.EventHandler(this.menuItemSinglePractice_Click);
			//
			// menuItemSingleGame
			//
			this.menuItemSingleGame.Text = "Game";
			this.menuItemSingleGame.Click += new System.EventHandler(this.menuItemSingleGame_Click);
			//
			// menuItemMultiple
			//
			this.menuItemMultiple.MenuItems.Add(this.menuItemMultiplePractice);
			this.menuItemMultiple.MenuItems.Add(this.menuItemMultipleGame);
			this.menuItemMultiple.Text = "Multiple Note";
			//
			// menuItemMultiplePractice
			//
			this.menuItemMultiplePractice.Text = "Practice";
			this.menuItemMultiplePractice.Click += new System.EventHandler(this.menuItemMultiplePractice_Click);
			//
			// menuItemMultipleGame
			//
			this.menuItemMultipleGame.Text = "Game";
			this.menuItemMultipleGame.Click += new System.EventHandler(this.menuItemMultipleGame_Click);
			//
			// menuItemSound
			//
			this.menuItemSound.MenuItems.Add(this.menuItemSoundOn);
			this.menuItemSound.MenuItems.Add(this.menuItemSoundOff);
			this.menuItemSound.Text = "Sound";
			//
			// menuItemSoundOn
			//
			this.menuItemSoundOn.Checked = true;
			this.menuItemSoundOn.Text = "On";
			this.menuItemSoundOn.Click += new System.EventHandler(this.menuItemSoundOn_Click);
			//
			// menuItemSoundOff
			//
			this.menuItemSoundOff.Text = "Off";
			this.menuItemSoundOff.Click += new System.EventHandler(this.menuItemSoundOff_Click);
			//
			// menuItemOption
			//
			this.menuItemOption.Text = "Option";
			//
			// menuItemHelp
			//
			this.menuItemHelp.MenuItems.Add(this.menuItemHelpHelp);
			this.menuItemHelp.MenuItems.Add(this.menuItemAbout);
			this.menuItemHelp.Text = "Help";
			//
			// menuItemHelpHelp
			//
			this.menuItemHelpHelp.Text = "Help";
			this.menuItemHelpHelp.Click += new System.EventHandler(this.menuItemHelpHelp_Click);
			//
			// menuItemAbout
			//
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			//
			// SightReader
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Menu = this.mainMenu1;
			this.Name = "SightReader";
			this.Text = "SightReader";
			this.ResumeLayout(false);

		}
        #endregion

		/// <summary>
		/// When a note has been played, update the UI with the correct/incorrect status
		/// of the note played. If in game mode then modify currentNoteIndex and highlight the
		/// next note for evaluation.
		/// </summary>
		/// <param name="note"> The note that was played </param>
		/// <param name="isCorrect"> Whether the note played was the correct one </param>
		protected void MoveToNextNote(MusicNote note, bool isCorrect)
		{
			// The mark is set before any index change, so it always applies to the note just
			// answered, not to the next one.
			note.NoteMode = isCorrect ? NoteMode.Correct : NoteMode.Wrong;

			// Multiple note mode is on
			if ( _inMultipleGameMode )
			{
				// Take highlight off current note
				note.Highlighted = false;

				// Move highlight to the next note
				_currentNoteIndex++;
				// Wrapping past the last note resets the index to zero before the prompt, so the
				// highlight below always lands on a valid note whether or not play continues.
				if ( _currentNoteIndex > _staff.Notes.Count - 1 )
				{
					// Last note, highlight first note to start over again
					_currentNoteIndex = 0;

					// Continue to play if user selects to
					if ( MessageBox.Show("Continue play?", "SightReader", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes )
					{
						GenerateRandomNote();
					}
					else
					{
						// Declining leaves the finished notes on the staff with the first one
						// highlighted, but no game flag remains set.
						_inSingleGameMode = false;
						_inMultipleGameMode = false;
						_staff.InGameMode = false;
					}
				}
				(_staff.Notes[_currentNoteIndex] as MusicNote).Highlighted = true;
				_staff.Invalidate();
			}
			else
			{
				// Single-note modes have no index to advance; every answer replaces the note with
				// a fresh one.
				GenerateRandomNote();
			}
		}

		private void menuItemSoundOn_Click(object sender, System.EventArgs e)
		{
			TurnOnOffSound(true);
		}

		private void menuItemSoundOff_Click(object sender, System.EventArgs e)
		{
			TurnOnOffSound(false);
		}

		/// <summary>
		/// Generate new random note(s) on the staff; overridden by derived forms.
		/// </summary>
		protected virtual void GenerateRandomNote()
		{
		}

		/// <summary>
		/// Control whether sound should be played when user selects a note.
		/// </summary>
		/// <param name="soundSwitch">Sound on or off </param>
		protected void TurnOnOffSound(bool soundSwitch)
		{
			// Update menuItem status
			_playSound = soundSwitch;
			// Both menu checks are set together so exactly one of On and Off is ticked.
			menuItemSoundOn.Checked = soundSwitch;
			menuItemSoundOff.Checked = !soundSwitch;
		}

        #region Menu Item Clicked
		private void menuItemEndGame_Click(object sender, System.EventArgs e)
		{
			// Exit game mode
			_inSingleGameMode = false;
			_inMultipleGameMode = false;
			_staff.InGameMode = false;
			// Clearing the notes returns the staff to an empty learning view; Invalidate is needed
			// for the cleared staff to repaint.
			_staff.Notes.Clear();
			_staff.Invalidate();
		}

		private void menuItemSinglePractice_Click(object sender, System.EventArgs e)
		{
			_inSingleGameMode = true;
			_inMultipleGameMode = false;
			_staff.InGameMode = false;
			// Practice and game differ only in the staff's InGameMode flag; both clear the counts
			// through ResetStaff.
			ResetStaff();
		}

		private void menuItemSingleGame_Click(object sender, System.EventArgs e)
		{
			_inSingleGameMode = true;
			_inMultipleGameMode = false;
			_staff.InGameMode = true;	
			ResetStaff();
		}

		/// <summary>
		/// Reset the staff so that the game can be restarted.
		/// Counts are reset and a new note generated
		/// </summary>
		private void ResetStaff()
		{
			// Clear old count
			_staff.CorrectCount = 0;
			_staff.WrongCount = 0;
			_currentNoteIndex = 0;

			// Get a new random note
			GenerateRandomNote();
		}

		private void menuItemMultiplePractice_Click(object sender, System.EventArgs e)
		{
			// Go into multiple note practice mode
			_inSingleGameMode = false;
			_inMultipleGameMode = true;
			_staff.InGameMode = false;
			// ResetStaff must run first, since the notes it generates are what index zero refers
			// to; the indexing assumes the override fills at least one note.
			ResetStaff();
			(_staff.Notes[_currentNoteIndex] as MusicNote).Highlighted = true;
		}

		private void menuItemMultipleGame_Click(object sender, System.EventArgs e)
		{
			// Go into multiple note game mode
			_inSingleGameMode = false;
			_inMultipleGameMode = true;
			_staff.InGameMode = true;
			// Same order as multiple practice: notes must exist before the first one is
			// highlighted.
			ResetStaff();
			(_staff.Notes[_currentNoteIndex] as MusicNote).Highlighted = true;
		}

		private void menuItemHelpHelp_Click(object sender, System.EventArgs e)
		{
			// Instructions
			Help helpForm = new Help();
			helpForm.Show();
			helpForm.ShowHelp(true);
		}

		private void menuItemAbout_Click(object sender, System.EventArgs e)
		{
			// About page
			Help helpForm = new Help();
			helpForm.Show();
		}
        #endregion

    }
}
