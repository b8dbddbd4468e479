/*
 * Builds the item panel, with its name box, picture and attribute editor, through
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace PernEdit.CustomControl
{
    public partial class ItemAttributes : UserControl
    {
        public ItemAttributes()
        {
            InitializeComponent();
        }
    }
}
