/*
 * A modal dialog that collects one name in a text box; OK sets the dialog result and closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace PernEditor.Creators.Exporters {
    public partial class frmInput : Form {
        public frmInput() {
            InitializeComponent();
        }

        public string FormName {
            get {
                return nameTextBox.Text;
            }
            set {
                nameTextBox.Text = value;
            }
        }

        private void saveButton_Click(object sender, EventArgs e) {
            // ShowDialog callers check this result to tell OK apart from closing the window.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
