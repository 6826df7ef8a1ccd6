using System;
using System.Drawing;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Status window for the firmware upgrades. The caller shows, hides and closes it itself and
    /// updates the text while it busy-waits on the UI thread, so the text is painted at once.
    /// </summary>
    public class ModelessDialog : Form
    {
        private TextBox textBox_Message;
        // Kept apart from the TextBox, which may change the line breaks of its text; callers read
        // the text back and append to it.
        private string displayedText = "";

        public ModelessDialog()
        {
            InitializeComponent();
        }

        public void SetTitle(string title)
        {
            this.Text = title;
        }

        public string DisplayedText
        {
            get
            {
                return displayedText;
            }
            set
            {
                displayedText = value;
                textBox_Message.Text = value;
                textBox_Message.SelectionStart = textBox_Message.TextLength;
                textBox_Message.ScrollToCaret();
                // No messages are pumped while the caller waits, so paint now. Under Mono only the
                // control's own Refresh paints at once, and X11 holds the drawing back until a
                // request that waits for the X server; PointToScreen is one.
                textBox_Message.Refresh();
                textBox_Message.PointToScreen(Point.Empty);
            }
        }

        /// <summary>
        /// Also called when the window was never shown.
        /// </summary>
        public void CloseForm()
        {
            this.Close();
            this.Dispose();
        }

        private void InitializeComponent()
        {
            this.textBox_Message = new TextBox();
            this.SuspendLayout();
            //
            // textBox_Message
            //
            this.textBox_Message.Dock = DockStyle.Fill;
            this.textBox_Message.Multiline = true;
            this.textBox_Message.ReadOnly = true;
            this.textBox_Message.TabStop = false;
            //
            // ModelessDialog
            //
            this.ClientSize = new Size(420, 240);
            // No close box: the caller shows the window again and closes it with CloseForm.
            this.ControlBox = false;
            this.Controls.Add(this.textBox_Message);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
