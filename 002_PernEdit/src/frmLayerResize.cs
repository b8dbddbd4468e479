using System;
using System.Windows.Forms;
using PernEdit.WorldEntities;

namespace PernEdit
{
    /// <summary>
    /// Asks for a layer's new width and height in tiles, starting at its current size, and
    /// resizes it on OK.
    /// </summary>
    public partial class frmLayerResize : Form
    {
        private Layer m_layer;

        public frmLayerResize(Layer layer)
        {
            InitializeComponent();
            m_layer = layer;
            widthNumericUpDown.Value = layer.Width;
            heightNumericUpDown.Value = layer.Height;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            m_layer.Resize((int)widthNumericUpDown.Value, (int)heightNumericUpDown.Value);
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
