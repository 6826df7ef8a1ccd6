using System;
using System.Drawing;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Lets the user pick a firmware folder for the automatic upgrade. The options are folders
    /// relative to the firmware base folder, laid out as drive type then version, for example
    /// "3GV\V3.10". Closing a modal form only hides it, so the caller can show it again.
    /// </summary>
    public class FirmwareUpgradeSelector : Form
    {
        private Label label_Description;
        private ListBox listBox_Options;
        private Button button_OK;
        private Button button_Cancel;

        public FirmwareUpgradeSelector()
        {
            InitializeComponent();
        }

        public void SetDescription(string description)
        {
            label_Description.Text = description;
        }

        public void SetOptions(string[] options)
        {
            listBox_Options.Items.Clear();
            listBox_Options.Items.AddRange(options);
            if (options.Length > 0)
                listBox_Options.SelectedIndex = 0;
            button_OK.Enabled = listBox_Options.SelectedIndex >= 0;
        }

        public string GetSelectedOption()
        {
            return (string)listBox_Options.SelectedItem;
        }

        /// <summary>
        /// First folder of the selection, e.g. "3GV", "VTC" or "3GV-C".
        /// </summary>
        public string GetSelectedFirmwareDriveType()
        {
            return GetSelectedFolder(0);
        }

        /// <summary>
        /// Second folder of the selection, e.g. "V3.10".
        /// </summary>
        public string GetSelectedFirmwareVersion()
        {
            return GetSelectedFolder(1);
        }

        private string GetSelectedFolder(int level)
        {
            string option = GetSelectedOption();
            if (option == null)
                return "";
            // The relative path may start with a separator; either separator is accepted.
            string[] folders = option.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
            return level < folders.Length ? folders[level] : "";
        }

        private void InitializeComponent()
        {
            this.label_Description = new Label();
            this.listBox_Options = new ListBox();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            //
            // label_Description
            //
            this.label_Description.Location = new Point(12, 9);
            this.label_Description.Size = new Size(356, 20);
            //
            // listBox_Options
            //
            this.listBox_Options.Location = new Point(12, 32);
            this.listBox_Options.Size = new Size(356, 160);
            //
            // button_OK
            //
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Enabled = false;
            this.button_OK.Location = new Point(212, 202);
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.Text = "OK";
            //
            // button_Cancel
            //
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(293, 202);
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.Text = "Cancel";
            //
            // FirmwareUpgradeSelector
            //
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(380, 237);
            this.Controls.Add(this.label_Description);
            this.Controls.Add(this.listBox_Options);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Firmware";
            this.ResumeLayout(false);
        }
    }
}
