/*
 * A small modal naming dialog: callers set or read FormName, which maps straight to the text box.
 * Clicking OK sets DialogResult to OK and closes the form, so a ShowDialog caller can tell OK
 * apart from closing the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PernEditor.Creators.Exporters
{
    public class frmInput : Form
    {
        private IContainer components;
        private TextBox nameTextBox;
        private Button saveButton;

        public frmInput()
        {
            InitializeComponent();
        }

        public string FormName
        {
            get { return nameTextBox.Text; }
            set { nameTextBox.Text = value; }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close is what makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point(3, 6);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(169, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(178, 4);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "OK";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // frmInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(256, 30);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.nameTextBox);
            this.Name = "frmInput";
            this.Text = "Name";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
