namespace PernEditor.Creators.Exporters
{
    partial class frmGritExporter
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ddMap = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ddLayer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.mapCompressionCombo = new System.Windows.Forms.ComboBox();
            this.CompressionLable = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.palCompressionCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tileCompressionCombo = new System.Windows.Forms.ComboBox();
            this.deleteBitmapsCheckBox = new System.Windows.Forms.CheckBox();
            this.m_exportPathTextBox = new System.Windows.Forms.TextBox();
            this.m_exportPathButton = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.indexSizeCcheckBox = new System.Windows.Forms.CheckBox();
            this.exportScriptCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ddMap
            // 
            this.ddMap.FormattingEnabled = true;
            this.ddMap.Location = new System.Drawing.Point(12, 12);
            this.ddMap.Name = "ddMap";
            this.ddMap.Size = new System.Drawing.Size(121, 21);
            this.ddMap.TabIndex = 0;
            this.ddMap.SelectedIndexChanged += new System.EventHandler(this.ddMap_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(140, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Map";
            // 
            // ddLayer
            // 
            this.ddLayer.FormattingEnabled = true;
            this.ddLayer.Location = new System.Drawing.Point(12, 39);
            this.ddLayer.Name = "ddLayer";
            this.ddLayer.Size = new System.Drawing.Size(121, 21);
            this.ddLayer.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Select Layer";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(99, 189);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(193, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Export";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // mapCompressionCombo
            // 
            this.mapCompressionCombo.FormattingEnabled = true;
            this.mapCompressionCombo.Items.AddRange(new object[] {
            "None",
            "LZ77",
            "RLE",
            "HUFF"});
            this.mapCompressionCombo.Location = new System.Drawing.Point(9, 32);
            this.mapCompressionCombo.Name = "mapCompressionCombo";
            this.mapCompressionCombo.Size = new System.Drawing.Size(72, 21);
            this.mapCompressionCombo.TabIndex = 6;
            // 
            // CompressionLable
            // 
            this.CompressionLable.AutoSize = true;
            this.CompressionLable.Location = new System.Drawing.Point(32, 16);
            this.CompressionLable.Name = "CompressionLable";
            this.CompressionLable.Size = new System.Drawing.Size(28, 13);
            this.CompressionLable.TabIndex = 7;
            this.CompressionLable.Text = "Map";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.palCompressionCombo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tileCompressionCombo);
            this.groupBox1.Controls.Add(this.CompressionLable);
            this.groupBox1.Controls.Add(this.mapCompressionCombo);
            this.groupBox1.Location = new System.Drawing.Point(12, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(245, 73);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Compression";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(177, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Palette";
            // 
            // palCompressionCombo
            // 
            this.palCompressionCombo.FormattingEnabled = true;
            this.palCompressionCombo.Items.AddRange(new object[] {
            "None",
            "LZ77",
            "RLE",
            "HUFF"});
            this.palCompressionCombo.Location = new System.Drawing.Point(165, 32);
            this.palCompressionCombo.Name = "palCompressionCombo";
            this.palCompressionCombo.Size = new System.Drawing.Size(72, 21);
            this.palCompressionCombo.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(103, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Tiles";
            // 
            // tileCompressionCombo
            // 
            this.tileCompressionCombo.FormattingEnabled = true;
            this.tileCompressionCombo.Items.AddRange(new object[] {
            "None",
            "LZ77",
            "RLE",
            "HUFF"});
            this.tileCompressionCombo.Location = new System.Drawing.Point(87, 32);
            this.tileCompressionCombo.Name = "tileCompressionCombo";
            this.tileCompressionCombo.Size = new System.Drawing.Size(72, 21);
            this.tileCompressionCombo.TabIndex = 8;
            // 
            // deleteBitmapsCheckBox
            // 
            this.deleteBitmapsCheckBox.AutoSize = true;
            this.deleteBitmapsCheckBox.Checked = true;
            this.deleteBitmapsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.deleteBitmapsCheckBox.Location = new System.Drawing.Point(227, 12);
            this.deleteBitmapsCheckBox.Name = "deleteBitmapsCheckBox";
            this.deleteBitmapsCheckBox.Size = new System.Drawing.Size(156, 17);
            this.deleteBitmapsCheckBox.TabIndex = 9;
            this.deleteBitmapsCheckBox.Text = "Delete Temporary Bitmaps?";
            this.deleteBitmapsCheckBox.UseVisualStyleBackColor = true;
            this.deleteBitmapsCheckBox.CheckedChanged += new System.EventHandler(this.deleteBitmapsCheckBox_CheckedChanged);
            // 
            // m_exportPathTextBox
            // 
            this.m_exportPathTextBox.Location = new System.Drawing.Point(12, 148);
            this.m_exportPathTextBox.Name = "m_exportPathTextBox";
            this.m_exportPathTextBox.Size = new System.Drawing.Size(209, 20);
            this.m_exportPathTextBox.TabIndex = 10;
            // 
            // m_exportPathButton
            // 
            this.m_exportPathButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_exportPathButton.Location = new System.Drawing.Point(227, 145);
            this.m_exportPathButton.Name = "m_exportPathButton";
            this.m_exportPathButton.Size = new System.Drawing.Size(30, 23);
            this.m_exportPathButton.TabIndex = 11;
            this.m_exportPathButton.Text = "...";
            this.m_exportPathButton.UseVisualStyleBackColor = true;
            this.m_exportPathButton.Click += new System.EventHandler(this.m_exportPathButton_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(263, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Export Path";
            // 
            // indexSizeCcheckBox
            // 
            this.indexSizeCcheckBox.AutoSize = true;
            this.indexSizeCcheckBox.Location = new System.Drawing.Point(266, 102);
            this.indexSizeCcheckBox.Name = "indexSizeCcheckBox";
            this.indexSizeCcheckBox.Size = new System.Drawing.Size(76, 17);
            this.indexSizeCcheckBox.TabIndex = 13;
            this.indexSizeCcheckBox.Text = "8 Bit Index";
            this.indexSizeCcheckBox.UseVisualStyleBackColor = true;
            // 
            // exportScriptCheckBox
            // 
            this.exportScriptCheckBox.AutoSize = true;
            this.exportScriptCheckBox.Location = new System.Drawing.Point(227, 39);
            this.exportScriptCheckBox.Name = "exportScriptCheckBox";
            this.exportScriptCheckBox.Size = new System.Drawing.Size(105, 17);
            this.exportScriptCheckBox.TabIndex = 14;
            this.exportScriptCheckBox.Text = "Export Grit Script";
            this.exportScriptCheckBox.UseVisualStyleBackColor = true;
            this.exportScriptCheckBox.CheckedChanged += new System.EventHandler(this.exportScriptCheckBox_CheckedChanged);
            // 
            // frmGritExporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 224);
            this.Controls.Add(this.exportScriptCheckBox);
            this.Controls.Add(this.indexSizeCcheckBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.m_exportPathButton);
            this.Controls.Add(this.m_exportPathTextBox);
            this.Controls.Add(this.deleteBitmapsCheckBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ddLayer);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ddMap);
            this.Name = "frmGritExporter";
            this.Text = "Grit Exporter";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox ddMap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox ddLayer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ComboBox mapCompressionCombo;
        private System.Windows.Forms.Label CompressionLable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox palCompressionCombo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox tileCompressionCombo;
        private System.Windows.Forms.CheckBox deleteBitmapsCheckBox;
        private System.Windows.Forms.TextBox m_exportPathTextBox;
        private System.Windows.Forms.Button m_exportPathButton;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox indexSizeCcheckBox;
        private System.Windows.Forms.CheckBox exportScriptCheckBox;
    }
}
