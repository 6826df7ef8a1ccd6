/*
 * Builds the editing form for one list parameter from the set, then writes the user's choice back
 * through ApplyChoice. Both the set and the group, parameter and list numbers are captured when
 * the form is constructed and reused on OK. Group numbers reach the set in two forms: groupNO as
 * given, and groupNO - 1 for the list read and write calls. Cancel closes the form through the
 * button's DialogResult and never touches the set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Edits one list parameter of a set. On OK the chosen index is written into the set, its
    /// dependants are updated through ModifyParaSet and the set is marked modified; the dialog
    /// then returns OK. The caller has already checked write protection and read-only entries.
    /// </summary>
    public class ParameterDialog_List : Form
    {
        private Label label_Title;
        private TextBox textBox_Description;
        private Label label_Default;
        private ComboBox comboBox_Value;
        private Button button_OK;
        private Button button_Cancel;

        private Para_Drive paraSet;
        private int groupNO;
        private int paraNO;
        private int paraIndex;

        public ParameterDialog_List(int groupNO, int paraNO, int paraIndex, int descriptionIndex, Para_Drive ParaSet)
        {
            InitializeComponent();
            this.paraSet = ParaSet;
            this.groupNO = groupNO;
            this.paraNO = paraNO;
            this.paraIndex = paraIndex;

            // The display calls get both groupNO and groupNO - 1, the group index that the list
            // read and write calls below use.
            label_Title.Text = ParaSet.Display_ListPara_EditForm_ShortDescription(groupNO, paraNO, groupNO - 1, descriptionIndex);
            textBox_Description.Text = ParaSet.Display_ListPara_EditForm_LongDescription(groupNO, paraNO, groupNO - 1, descriptionIndex);
            label_Default.Text = "Default: " + ParaSet.Display_ListPara_EditForm_DefaultSelection(groupNO, paraNO, groupNO - 1, paraIndex);
            comboBox_Value.Items.AddRange(ParaSet.ReadListPara_ParameterList(groupNO - 1, paraIndex));
            // The options must be added first: ComboBox throws ArgumentOutOfRangeException for an
            // index outside its item list.
            comboBox_Value.SelectedIndex = ParaSet.ReadListPara_CurrentIndex(groupNO - 1, paraIndex);
        }

        public void SetIcon(Icon icon)
        {
            this.Icon = icon;
        }

        /// <summary>
        /// Applies the choice at the given list index. Returns the message for a refused choice
        /// (the set is left alone), or null. An unchanged choice is not written and gives Cancel.
        /// </summary>
        internal string ApplyChoice(int index)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
                return "Please select a value.";
            // "Empty" only keeps the positions of options this drive does not have.
            if ("Empty" == (string)comboBox_Value.Items[index])
                return "This option is not available for the drive.";
            // The comparison is with the index stored in the set, so choosing the starting value
            // again is not written and the set stays unmodified.
            if (index == paraSet.ReadListPara_CurrentIndex(groupNO - 1, paraIndex))
            {
                // Setting DialogResult closes the modal form; Cancel tells the caller there is
                // nothing to refresh.
                this.DialogResult = DialogResult.Cancel;
                return null;
            }

            paraSet.WriteListPara_CurrentIndex(groupNO - 1, paraIndex, index);
            // E2 takes the group and parameter numbers for list parameters; the other sets take
            // the group and list indexes.
            if (paraSet is Para_E2)
                paraSet.ModifyParaSet(groupNO, paraNO, false);
            else
                paraSet.ModifyParaSet(groupNO - 1, paraIndex, false);
            paraSet.modified = true;
            this.DialogResult = DialogResult.OK;
            return null;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string message = ApplyChoice(comboBox_Value.SelectedIndex);
            // A refusal leaves DialogResult unset, so the form stays open for another choice.
            if (message != null)
                MessageBox.Show(message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        private void InitializeComponent()
        {
            this.label_Title = new Label();
            this.textBox_Description = new TextBox();
            this.label_Default = new Label();
            this.comboBox_Value = new ComboBox();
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
            // label_Default
            //
            this.label_Default.Location = new Point(12, 160);
            this.label_Default.Size = new Size(396, 20);
            //
            // comboBox_Value
            //
            this.comboBox_Value.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Value.Location = new Point(12, 186);
            this.comboBox_Value.Size = new Size(396, 21);
            this.comboBox_Value.TabIndex = 0;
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
            // ParameterDialog_List
            //
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new Size(420, 255);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.textBox_Description);
            this.Controls.Add(this.label_Default);
            this.Controls.Add(this.comboBox_Value);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit Parameter";
            this.ResumeLayout(false);
        }
    }
}
