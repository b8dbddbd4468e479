using System;
using System.Drawing;
using System.Windows.Forms;

namespace PernEdit
{
    /// <summary>
    /// Asks for the width and height of the tiles a dropped image is cut into, starting at the
    /// configured default tile size.
    /// </summary>
    public partial class TileHeightWidth : Form
    {
        public TileHeightWidth()
        {
            InitializeComponent();
            widthNumericUpDown.Value = Editor.Instance.Config.DefaultTileSize.Width;
            heightNumericUpDown.Value = Editor.Instance.Config.DefaultTileSize.Height;
        }

        public Size TileSize
        {
            get { return new Size((int)widthNumericUpDown.Value, (int)heightNumericUpDown.Value); }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
