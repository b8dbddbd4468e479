namespace PernEdit.CustomControl
{
    partial class ItemAttributes
    {
        private System.ComponentModel.IContainer components = null;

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
            this.m_nameLabel = new System.Windows.Forms.Label();
            this.m_graphics = new System.Windows.Forms.PictureBox();
            this.m_nameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_attributeEditor = new PernEdit.CustomControl.AttributeEditor();
            ((System.ComponentModel.ISupportInitialize)(this.m_graphics)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_nameLabel
            // 
            this.m_nameLabel.AutoSize = true;
            this.m_nameLabel.Location = new System.Drawing.Point(3, 11);
            this.m_nameLabel.Name = "m_nameLabel";
            this.m_nameLabel.Size = new System.Drawing.Size(35, 13);
            this.m_nameLabel.TabIndex = 1;
            this.m_nameLabel.Text = "Name";
            // 
            // m_graphics
            // 
            this.m_graphics.Location = new System.Drawing.Point(6, 34);
            this.m_graphics.Name = "m_graphics";
            this.m_graphics.Size = new System.Drawing.Size(138, 77);
            this.m_graphics.TabIndex = 2;
            this.m_graphics.TabStop = false;
            // 
            // m_nameTextBox
            // 
            this.m_nameTextBox.Location = new System.Drawing.Point(44, 8);
            this.m_nameTextBox.Name = "m_nameTextBox";
            this.m_nameTextBox.Size = new System.Drawing.Size(100, 20);
            this.m_nameTextBox.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_attributeEditor);
            this.groupBox1.Location = new System.Drawing.Point(6, 167);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(344, 343);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Attributes";
            // 
            // m_attributeEditor
            // 
            this.m_attributeEditor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_attributeEditor.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_attributeEditor.Location = new System.Drawing.Point(3, 28);
            this.m_attributeEditor.Name = "m_attributeEditor";
            this.m_attributeEditor.Size = new System.Drawing.Size(338, 312);
            this.m_attributeEditor.TabIndex = 1;
            // 
            // ItemAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.m_nameTextBox);
            this.Controls.Add(this.m_graphics);
            this.Controls.Add(this.m_nameLabel);
            this.Name = "ItemAttributes";
            this.Size = new System.Drawing.Size(352, 510);
            ((System.ComponentModel.ISupportInitialize)(this.m_graphics)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label m_nameLabel;
        private System.Windows.Forms.PictureBox m_graphics;
        private System.Windows.Forms.TextBox m_nameTextBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private AttributeEditor m_attributeEditor;
    }
}
