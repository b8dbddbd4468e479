namespace PernEdit.CustomControl
{
	partial class AttributeEditorLine
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_typeDropDown = new System.Windows.Forms.ComboBox();
			this.m_nameTextBox = new System.Windows.Forms.TextBox();
			this.m_valueTextBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_typeDropDown
			// 
			this.m_typeDropDown.FormattingEnabled = true;
			this.m_typeDropDown.Location = new System.Drawing.Point(106, 2);
			this.m_typeDropDown.Name = "m_typeDropDown";
			this.m_typeDropDown.Size = new System.Drawing.Size(121, 21);
			this.m_typeDropDown.TabIndex = 0;
			this.m_typeDropDown.SelectedIndexChanged += new System.EventHandler(this.m_typeDropDown_SelectedIndexChanged);
			// 
			// m_nameTextBox
			// 
			this.m_nameTextBox.Location = new System.Drawing.Point(0, 3);
			this.m_nameTextBox.Name = "m_nameTextBox";
			this.m_nameTextBox.Size = new System.Drawing.Size(100, 20);
			this.m_nameTextBox.TabIndex = 1;
			this.m_nameTextBox.TextChanged += new System.EventHandler(this.m_nameTextBox_TextChanged);
			// 
			// m_valueTextBox
			// 
			this.m_valueTextBox.Location = new System.Drawing.Point(230, 2);
			this.m_valueTextBox.Name = "m_valueTextBox";
			this.m_valueTextBox.Size = new System.Drawing.Size(113, 20);
			this.m_valueTextBox.TabIndex = 2;
			this.m_valueTextBox.TextChanged += new System.EventHandler(this.m_valueTextBox_TextChanged);
			// 
			// AttributeEditorLine
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_valueTextBox);
			this.Controls.Add(this.m_nameTextBox);
			this.Controls.Add(this.m_typeDropDown);
			this.Name = "AttributeEditorLine";
			this.Size = new System.Drawing.Size(346, 26);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ComboBox m_typeDropDown;
		private System.Windows.Forms.TextBox m_nameTextBox;
		private System.Windows.Forms.TextBox m_valueTextBox;
	}
}
