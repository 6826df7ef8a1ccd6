/*
 * Shows one range parameter of a Para_Drive set for editing. The constructor fills the title,
 * description, limit line and current value from the set. The OK click hands the typed text to
 * ApplyValue, which parses it and checks it against the limits. ApplyValue either returns a
 * message, which keeps the dialog open, or sets DialogResult, which closes it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Edits one range parameter of a set. On OK the display value is written into the set, its
    /// dependants are updated through ModifyParaSet and the set is marked modified; the dialog
    /// then returns OK. The caller has already checked write protection and read-only groups.
    /// </summary>
    public class ParameterDialog_Value : Form
    {
        private Label label_Title;
        private TextBox textBox_Description;
        private Label label_Limits;
        private TextBox textBox_Value;
        private Label label_Unit;
        private Button button_OK;
        private Button button_Cancel;

        private Para_Drive paraSet;
        private int groupIndex;
        private int paraIndex;

        public ParameterDialog_Value(int groupNO, int paraNO, int paraIndex, int descriptionIndex, Para_Drive ParaSet)
        {
            InitializeComponent();
            this.paraSet = ParaSet;
            // The group number is one-based and groupIndex is one less, so group 2 gives index 1.
            // The Read and Write calls take only this index, while the display texts get both.
            this.groupIndex = groupNO - 1;
            this.paraIndex = paraIndex;

            string unit = ParaSet.ReadRangePara_Unit(groupIndex, paraIndex);
            label_Title.Text = ParaSet.Display_RangePara_EditForm_ShortDescription(groupNO, paraNO, groupIndex, descriptionIndex);
            textBox_Description.Text = ParaSet.Display_RangePara_EditForm_LongDescription(groupNO, paraNO, groupIndex, descriptionIndex);
            label_Limits.Text = "Minimum: " + ParaSet.ReadRangePara_Min_DV(groupIndex, paraIndex) + unit
                + "    Maximum: " + ParaSet.ReadRangePara_Max_DV(groupIndex, paraIndex) + unit
                + "    Default: " + ParaSet.ReadRangePara_Default_DV(groupIndex, paraIndex) + unit;
            textBox_Value.Text = ParaSet.ReadRangePara_Current_DV(groupIndex, paraIndex);
            label_Unit.Text = unit;
        }

        public void SetIcon(Icon icon)
        {
            this.Icon = icon;
        }

        /// <summary>
        /// Checks the entry against the set's limits and applies it. Returns the message for a
        /// refused entry (the set is left alone), or null. An unchanged value is not written and
        /// gives Cancel, so the dependants of the parameter are not reset for nothing.
        /// </summary>
        internal string ApplyValue(string text)
        {
            double value, limit;
            text = text.Trim();
            if (text.Length == 0)
                return "Please enter a value.";
            // NumberStyles.Float with MainForm.us allows a sign, a decimal point and an exponent
            // but no thousands separator, so "1e2" is taken as 100.
            if (!double.TryParse(text, NumberStyles.Float, MainForm.us, out value))
                return "'" + text + "' is not a valid number.";

            string min = paraSet.ReadRangePara_Min_DV(groupIndex, paraIndex);
            string max = paraSet.ReadRangePara_Max_DV(groupIndex, paraIndex);
            // A limit that does not parse is skipped rather than refused. Both limits are
            // inclusive: with a maximum of 50, an entry of 50 is accepted and 50.1 is refused.
            if ((double.TryParse(min, NumberStyles.Float, MainForm.us, out limit) && value < limit)
                || (double.TryParse(max, NumberStyles.Float, MainForm.us, out limit) && value > limit))
                return "The value must be between " + min + " and " + max + ".";

            // Compares numbers, not text, so typing 5.0 over a current 5 counts as unchanged. A
            // current value that does not parse always leads to a write.
            if (double.TryParse(paraSet.ReadRangePara_Current_DV(groupIndex, paraIndex), NumberStyles.Float, MainForm.us, out limit) && value == limit)
            {
                this.DialogResult = DialogResult.Cancel;
                return null;
            }

            // The stored text is the parsed number formatted again, so an entry of 05.50 is
            // written as 5.5.
            paraSet.WriteRangePara_Current_DV(groupIndex, paraIndex, value.ToString(MainForm.us));
            paraSet.ModifyParaSet(groupIndex, paraIndex, true);
            paraSet.modified = true;
            this.DialogResult = DialogResult.OK;
            return null;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string message = ApplyValue(textBox_Value.Text);
            // On a refused entry nothing closes the form, and focus returns to the value box for
            // another try.
            if (message != null)
            {
                MessageBox.Show(message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                textBox_Value.Focus();
            }
        }

        private void InitializeComponent()
        {
            this.label_Title = new Label();
            this.textBox_Description = new TextBox();
            this.label_Limits = new Label();
            this.textBox_Value = new TextBox();
            this.label_Unit = new Label();
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.SuspendLayout();
            //
            // label_Title
            //
            this.label_Title.Font = new Font(this.Font, FontStyle.Bold);
            this.label_Title.Location = new Point(12, 9);
            this.label_Title.Size = new Size(396, 20);
            //
            // textBox_Description
            //
            this.textBox_Description.Location = new Point(12, 32);
            this.textBox_Description.Multiline = true;
            this.textBox_Description.ReadOnly = true;
            this.textBox_Description.ScrollBars = ScrollBars.Vertical;
            this.textBox_Description.Size = new Size(396, 120);
            this.textBox_Description.TabStop = false;
            //
            // label_Limits
            //
            this.label_Limits.Location = new Point(12, 160);
            this.label_Limits.Size = new Size(396, 20);
            //
            // textBox_Value
            //
            this.textBox_Value.Location = new Point(12, 186);
            this.textBox_Value.Size = new Size(120, 20);
            this.textBox_Value.TabIndex = 0;
            //
            // label_Unit
            //
            this.label_Unit.Location = new Point(138, 189);
            this.label_Unit.Size = new Size(60, 20);
            //
            // button_OK
            //
            this.button_OK.Location = new Point(252, 220);
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            //
            // button_Cancel
            //
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new Point(333, 220);
            this.button_Cancel.Size = new Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            //
            // ParameterDialog_Value
            //
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(420, 255);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.textBox_Description);
            this.Controls.Add(this.label_Limits);
            this.Controls.Add(this.textBox_Value);
            this.Controls.Add(this.label_Unit);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Parameter";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
