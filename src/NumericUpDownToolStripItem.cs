/*
 * Hosts a NumericUpDown in a ToolStrip by placing it inside a transparent FlowLayoutPanel and
 * exposing its value as an int.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OptiStore
{
    class NumericUpDownToolStripItem : ToolStripControlHost
    {

        private FlowLayoutPanel controlPanel;

        private NumericUpDown nUD = new NumericUpDown();


        public NumericUpDownToolStripItem()
            : base(new FlowLayoutPanel())
        {
            // The base constructor stored the new panel as Control, so casting it back gives the
            // panel that the spinner is added to.
            controlPanel = (FlowLayoutPanel)this.Control;
            controlPanel.BackColor = Color.Transparent;

            controlPanel.Controls.Add(nUD);
        }

        public int Value
        {
            get
            {
                return (int)nUD.Value;
            }
            set
            {
                // Values outside the spinner's Minimum to Maximum range, 0 to 100 by default,
                // throw ArgumentOutOfRangeException.
                nUD.Value = (decimal)value;
            }
        }

        protected override void OnSubscribeControlEvents(Control control)
        {
            base.OnSubscribeControlEvents(control);
        }

        protected override void OnUnsubscribeControlEvents(Control control)
        {
            base.OnUnsubscribeControlEvents(control);
        }
    }
}
