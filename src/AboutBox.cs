/*
 * Shows a fixed-size About dialog: the constructor builds the controls first, then fills the title
 * and labels from Provider's static name and version and the given instance's supplier fields; OK,
 * Enter and Escape close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Modeless About window: product name and version, then the supplier details of the given
    /// Provider. The caller never disposes it, so the OK button closes (and so disposes) it.
    /// </summary>
    public class AboutBox : Form
    {
        private Label label_Product;
        private Label label_Supplier;
        private Button button_OK;

        public AboutBox(Provider provider)
        {
            InitializeComponent();
            this.Text = "About " + Provider.APPLICATIONNAME;
            label_Product.Text = Provider.APPLICATIONNAME + "  " + Provider.VERSION;
            // Blank lines separate supplier, address and email; Web follows email on the next
            // line.
            label_Supplier.Text = provider.Supplier + "\r\n\r\n" + provider.Address + "\r\n\r\nEmail: " + provider.Email + "\r\nWeb: " + provider.WebSite;
        }

        private void InitializeComponent()
        {
            this.label_Product = new Label();
            this.label_Supplier = new Label();
            this.button_OK = new Button();
            this.SuspendLayout();
            //
            // label_Product
            //
            this.label_Product.Font = new Font(this.Font, FontStyle.Bold);
            this.label_Product.Location = new Point(12, 12);
            this.label_Product.Size = new Size(356, 20);
            //
            // label_Supplier
            //
            this.label_Supplier.Location = new Point(12, 40);
            this.label_Supplier.Size = new Size(356, 250);
            //
            // button_OK
            //
            this.button_OK.Location = new Point(293, 296);
            this.button_OK.Size = new Size(75, 23);
            this.button_OK.Text = "OK";
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            //
            // AboutBox
            //
            this.AcceptButton = this.button_OK;
            this.CancelButton = this.button_OK;
            this.ClientSize = new Size(380, 331);
            this.Controls.Add(this.label_Product);
            this.Controls.Add(this.label_Supplier);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
