namespace PernEdit.CustomControl
{
    partial class AttributeEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AttributeEditor));
            this.m_newAttributeLine = new PernEdit.CustomControl.AttributeEditorLine();
            this.m_newButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_controlPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // m_newAttributeLine
            // 
            this.m_newAttributeLine.Attribute = ((CustomAttribute)(resources.GetObject("m_newAttributeLine.Attribute")));
            this.m_newAttributeLine.Location = new System.Drawing.Point(3, 283);
            this.m_newAttributeLine.Name = "m_newAttributeLine";
            this.m_newAttributeLine.Size = new System.Drawing.Size(346, 26);
            this.m_newAttributeLine.TabIndex = 6;
            // 
            // m_newButton
            // 
            this.m_newButton.Location = new System.Drawing.Point(4, 245);
            this.m_newButton.Name = "m_newButton";
            this.m_newButton.Size = new System.Drawing.Size(342, 32);
            this.m_newButton.TabIndex = 1;
            this.m_newButton.Text = "New Attribute";
            this.m_newButton.UseVisualStyleBackColor = true;
            this.m_newButton.Click += new System.EventHandler(this.m_newButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(143, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Type";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(305, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Value";
            // 
            // m_controlPanel
            // 
            this.m_controlPanel.AutoScroll = true;
            this.m_controlPanel.Location = new System.Drawing.Point(3, 20);
            this.m_controlPanel.Name = "m_controlPanel";
            this.m_controlPanel.Size = new System.Drawing.Size(342, 219);
            this.m_controlPanel.TabIndex = 5;
            // 
            // AttributeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_controlPanel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_newButton);
            this.Controls.Add(this.m_newAttributeLine);
            this.Name = "AttributeEditor";
            this.Size = new System.Drawing.Size(348, 312);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private AttributeEditorLine m_newAttributeLine;
        private System.Windows.Forms.Button m_newButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel m_controlPanel;
    }
}
