/*
 * Builds a help and about form: a top panel holding a title label and an about control, plus a
 * read-only multiline text box with usage text. The constructor runs the designer layout, then
 * stretches the text box over the whole form and picks piano or guitar wording and title from
 * Helper.IsForGuitar. The text box starts hidden, so the form shows only the about panel until
 * ShowHelp makes the text box visible and raises it above the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DotNetIdeas.CF.Utility;

namespace SightReader
{
    public class Help : Form
    {
        MainMenu mainMenu1;
        TextBox textBoxHelp;
        Label label1;
        Panel panel1;
        AboutControl aboutControl1;
        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, then lets the base form
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;		

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.textBoxHelp = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aboutControl1 = new DotNetIdeas.CF.Utility.AboutControl();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxHelp
            // 
            this.textBoxHelp.BackColor = System.Drawing.Color.White;
            this.textBoxHelp.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.textBoxHelp.Location = new System.Drawing.Point(0, 223);
            this.textBoxHelp.Multiline = true;
            this.textBoxHelp.Name = "textBoxHelp";
            this.textBoxHelp.ReadOnly = true;
            this.textBoxHelp.Size = new System.Drawing.Size(237, 27);
            this.textBoxHelp.TabIndex = 0;
            this.textBoxHelp.Visible = false;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Book Antiqua", 14F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 26);
            this.label1.Text = "SightReader 1.1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aboutControl1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 188);
            // 
            // aboutControl1
            // 
            this.aboutControl1.BackColor = System.Drawing.SystemColors.Window;
            this.aboutControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aboutControl1.Location = new System.Drawing.Point(0, 38);
            this.aboutControl1.Name = "aboutControl1";
            this.aboutControl1.Size = new System.Drawing.Size(240, 150);
            this.aboutControl1.TabIndex = 6;

            // 
            // Help
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxHelp);
            this.Menu = this.mainMenu1;
            this.Name = "Help";
            this.Text = "Help";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public Help()
        {


            InitializeComponent();

            // Once layout is done, the text box is sized to the form and moved to the origin. When
            // it becomes visible it covers the about panel instead of sitting at its designer
            // position near the bottom.
            textBoxHelp.Width = this.Width;
            textBoxHelp.Height = this.Height;
            textBoxHelp.Location = new Point(0,0);
            textBoxHelp.ScrollBars = ScrollBars.Vertical;
            // Centres the panel horizontally. With a form and panel both 240 wide the offset is
            // (240 - 240) / 2 = 0, and a 480-wide form would give (480 - 240) / 2 = 120.
            panel1.Location = new Point((Width - panel1.Width) / 2, 0);

            if (!Helper.IsForGuitar)
            {
                textBoxHelp.Text = "Game->Learning Mode: Click the keyboard to see the note on the staff.\r\n\r\n" +
                    "Game->Single Note->Practice: Click the correct key to match the randomly generated note on the staff. If your answer is correct, it will generate another one. " +
                    "If you are wrong, it will prompt you with a message.\r\n\r\n" + 
                    "Game->Single Note->Game: It is as same as the practice except it will count the correct and wrong answer.\r\n\r\n" + 
                    "Game->Multiple Notes->Practice: Click on the correct key to match the highlighted note in randomly generated notes on the staff. " + 
                    "If your answer is correct, it will move to the next one. If you are wrong, it will prompt you with a message.\r\n\r\n" + 
                    "Game->Multiple Notes->Game: It is as same as the practice except it will count the correct and wrong answer.\r\n\r\n" + 
                    "Sound: Turn on or off the sound of the keyboard.\r\n\r\n" + 
                    "Option: Change the number of keys in the keyboard.";
            }
            else
            {
                // Only the guitar edition renames the title label; the piano edition keeps the
                // designer text.
                label1.Text = "SightReader For Guitar 1.1";
                textBoxHelp.Text = "Game->Learning Mode: Click the Fretboard to see the note on the staff. The little circles on the left (right for Left Hand View) represent open string next to it.\r\n\r\n" +
                    "Game->Single Note->Practice: Click the correct fret or circle to match the randomly generated note on the staff. If your answer is correct, it will generate another one. " +
                    "If you are wrong, it will prompt you with a message.\r\n\r\n" +
                    "Game->Single Note->Game: It is as same as the practice except it will count the correct and wrong answer.\r\n\r\n" +
                    "Game->Multiple Notes->Practice: Click on the correct fret or circle to match the highlighted note in randomly generated notes on the staff. " +
                    "If your answer is correct, it will move to the next one. If you are wrong, it will prompt you with a message.\r\n\r\n" +
                    "Game->Multiple Notes->Game: It is as same as the practice except it will count the correct and wrong answer.\r\n\r\n" +
                    "Sound: Turn on or off the sound.\r\n\r\n" +
                    "Option: Change between Right Hand and Left Hand Views.";
            }

            // On the Compact Framework this replaces the minimize button with an OK button that
            // closes the form.
            MinimizeBox = false;
        }

        public void ShowHelp(bool showHelp)
        {
            // The panel is added to Controls before the text box and sits above it in z-order, so
            // the text box must be brought to the front to be seen over the area they now share.
            textBoxHelp.Visible = true;
            textBoxHelp.BringToFront();
        }
    }
}
