namespace PernEdit.CustomControl
{
    partial class TileSetAttributes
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelNameList = new System.Windows.Forms.Label();
            this.tileSetList = new System.Windows.Forms.ComboBox();
            this.colorDialogTileSetAlpha = new System.Windows.Forms.ColorDialog();
            this.panelTileSetAlphaColor = new System.Windows.Forms.Panel();
            this.labelTileAlpha = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelNameList
            // 
            this.labelNameList.AutoSize = true;
            this.labelNameList.Location = new System.Drawing.Point(3, 10);
            this.labelNameList.Name = "labelNameList";
            this.labelNameList.Size = new System.Drawing.Size(43, 13);
            this.labelNameList.TabIndex = 0;
            this.labelNameList.Text = "Tile Set";
            // 
            // tileSetList
            // 
            this.tileSetList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tileSetList.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tileSetList.ForeColor = System.Drawing.Color.White;
            this.tileSetList.FormattingEnabled = true;
            this.tileSetList.Location = new System.Drawing.Point(6, 26);
            this.tileSetList.Name = "tileSetList";
            this.tileSetList.Size = new System.Drawing.Size(184, 21);
            this.tileSetList.TabIndex = 1;
            // 
            // panelTileSetAlphaColor
            // 
            this.panelTileSetAlphaColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTileSetAlphaColor.Location = new System.Drawing.Point(158, 59);
            this.panelTileSetAlphaColor.Name = "panelTileSetAlphaColor";
            this.panelTileSetAlphaColor.Size = new System.Drawing.Size(32, 13);
            this.panelTileSetAlphaColor.TabIndex = 2;
            this.panelTileSetAlphaColor.Click += new System.EventHandler(this.panelTileSetAlphaColor_Click);
            // 
            // labelTileAlpha
            // 
            this.labelTileAlpha.AutoSize = true;
            this.labelTileAlpha.Location = new System.Drawing.Point(3, 59);
            this.labelTileAlpha.Name = "labelTileAlpha";
            this.labelTileAlpha.Size = new System.Drawing.Size(130, 13);
            this.labelTileAlpha.TabIndex = 3;
            this.labelTileAlpha.Text = "Tile Set Transparent Color";
            // 
            // TileSetAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.labelTileAlpha);
            this.Controls.Add(this.panelTileSetAlphaColor);
            this.Controls.Add(this.tileSetList);
            this.Controls.Add(this.labelNameList);
            this.Enabled = false;
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TileSetAttributes";
            this.Size = new System.Drawing.Size(229, 480);
            this.Load += new System.EventHandler(this.TileSetAttributes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelNameList;
        private System.Windows.Forms.ComboBox tileSetList;
        private System.Windows.Forms.ColorDialog colorDialogTileSetAlpha;
        private System.Windows.Forms.Panel panelTileSetAlphaColor;
        private System.Windows.Forms.Label labelTileAlpha;

    }
}
