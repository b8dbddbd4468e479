using System.Windows.Forms;

namespace PernEdit
{
    /// <summary>
    /// A small window with one progress bar; its title is the form's Text.
    /// </summary>
    public partial class frmProgressBar : Form
    {
        public frmProgressBar()
        {
            InitializeComponent();
        }

        public int Range
        {
            set { progressBar.Maximum = value; }
        }

        public int Progress
        {
            get { return progressBar.Value; }
            set { progressBar.Value = value; }
        }
    }
}
