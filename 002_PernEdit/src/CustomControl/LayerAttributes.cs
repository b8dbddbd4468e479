/*
 * Edits one Layer: shows its name, lock, size-lock, visibility, alpha and size, and writes user
 * changes back. The Layer setter moves the PropertyChanged subscription from the old layer to the
 * new one and fills the controls, and any later property change refills them all through ReBind.
 * Every handler does nothing while no layer is set. Alpha is held as 0 to 1 on the layer and 0 to
 * 255 on the slider.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    public partial class LayerAttributes : UserControl
    {
        private PernEdit.WorldEntities.Layer layer;

        public PernEdit.WorldEntities.Layer Layer
        {
            get { return layer; }
            set
            {
                // The old layer is unsubscribed first so it no longer refreshes this control;
                // setting null leaves the last layer's values on screen.
                if (layer != null)
                    layer.PropertyChanged -= layer_PropertyChanged;

                layer = value;
                if (layer != null)
                {
                    ReBind();
                    layer.PropertyChanged += layer_PropertyChanged;
                }
            }
        }

        void layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ReBind();
        }

        /// <summary>
        /// Assumes layer is not null; both callers only reach it with a layer set.
        /// </summary>
        private void ReBind()
        {
            tbName.Text = layer.Name;
            lblLocked.Text = (layer.Locked) ? "Locked" : "Unlocked";
            lblAllowResize.Text = (layer.SizeLocked) ? "Size Locked" : "Un Locked";

            lblVisible.Text = (layer.Visible) ? "Visible" : "Hidden";

            alphaLabel.Text = layer.Alpha.ToString();
            // Convert rounds to the nearest even integer on a tie, so an alpha of 0.5 gives 127.5
            // and a slider value of 128.
            alphaSlider.Value = Convert.ToInt32(layer.Alpha * 255);
            // NumericUpDown throws if the value is outside its 0 to 32000 range.
            nudWidth.Value = Convert.ToDecimal(layer.Width);
            nudHeight.Value = Convert.ToDecimal(layer.Height);
        }
  

        public LayerAttributes()
        {
            InitializeComponent();

        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Name = tbName.Text;
            }
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Locked = !layer.Locked;
                // The label is set here directly so it shows the new state even if the layer
                // raises no PropertyChanged.
                lblLocked.Text = (layer.Locked) ? "Locked" : "Unlocked";
            }
        }

        private void btnAllowResize_Click(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.SizeLocked = !layer.SizeLocked;
                lblAllowResize.Text = (layer.SizeLocked) ? "Size Locked" : "Un Locked";
            }
        }

        private void btnVisible_Click(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Visible = !layer.Visible;
                lblVisible.Text = (layer.Visible) ? "Visible" : "Hidden";
            }
        }

        private void btnResize_Click(object sender, EventArgs e)
        {
            if (layer != null)
            {
                // Resizing happens only when a dimension differs and the user confirms with OK.
                if (layer.Width != Convert.ToInt32(nudWidth.Value) ||
                    layer.Height != Convert.ToInt32(nudHeight.Value))
                {
                    if (MessageBox.Show("Resizing will destroy redu buffer...continue?", "Warning",
                        MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        layer.Resize(Convert.ToInt32(nudWidth.Value), Convert.ToInt32(nudHeight.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Scroll fires on user moves only, not when ReBind sets the slider value, so refreshing
        /// does not write alpha back; a value of 128 gives about 0.502.
        /// </summary>
        private void alphaSlider_Scroll(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Alpha = alphaSlider.Value / 255f;
                alphaLabel.Text = layer.Alpha.ToString();
            }
        }
    }
}
