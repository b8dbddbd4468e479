namespace PernEdit.CustomControl
{
    partial class LayerAttributes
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
            this.tbName = new System.Windows.Forms.TextBox();
            this.btnVisible = new System.Windows.Forms.Button();
            this.btnLock = new System.Windows.Forms.Button();
            this.lblWidth = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.lblVisible = new System.Windows.Forms.Label();
            this.lblLocked = new System.Windows.Forms.Label();
            this.lblAllowResize = new System.Windows.Forms.Label();
            this.btnAllowResize = new System.Windows.Forms.Button();
            this.btnResize = new System.Windows.Forms.Button();
            this.alphaSlider = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.alphaLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // tbName
            // 
            this.tbName.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbName.Location = new System.Drawing.Point(0, 0);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(167, 20);
            this.tbName.TabIndex = 0;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // btnVisible
            // 
            this.btnVisible.Location = new System.Drawing.Point(4, 27);
            this.btnVisible.Name = "btnVisible";
            this.btnVisible.Size = new System.Drawing.Size(75, 23);
            this.btnVisible.TabIndex = 1;
            this.btnVisible.Text = "Visible";
            this.btnVisible.UseVisualStyleBackColor = true;
            this.btnVisible.Click += new System.EventHandler(this.btnVisible_Click);
            // 
            // btnLock
            // 
            this.btnLock.Location = new System.Drawing.Point(4, 57);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(75, 23);
            this.btnLock.TabIndex = 2;
            this.btnLock.Text = "Lock";
            this.btnLock.UseVisualStyleBackColor = true;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(3, 190);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(35, 13);
            this.lblWidth.TabIndex = 3;
            this.lblWidth.Text = "Width";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(3, 212);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(38, 13);
            this.lblHeight.TabIndex = 4;
            this.lblHeight.Text = "Height";
            // 
            // nudWidth
            // 
            this.nudWidth.Location = new System.Drawing.Point(76, 188);
            this.nudWidth.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(70, 20);
            this.nudWidth.TabIndex = 5;
            // 
            // nudHeight
            // 
            this.nudHeight.Location = new System.Drawing.Point(76, 212);
            this.nudHeight.Maximum = new decimal(new int[] {
            32000,
            0,
            0,
            0});
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(70, 20);
            this.nudHeight.TabIndex = 6;
            // 
            // lblVisible
            // 
            this.lblVisible.AutoSize = true;
            this.lblVisible.Location = new System.Drawing.Point(85, 32);
            this.lblVisible.Name = "lblVisible";
            this.lblVisible.Size = new System.Drawing.Size(0, 13);
            this.lblVisible.TabIndex = 7;
            // 
            // lblLocked
            // 
            this.lblLocked.AutoSize = true;
            this.lblLocked.Location = new System.Drawing.Point(85, 62);
            this.lblLocked.Name = "lblLocked";
            this.lblLocked.Size = new System.Drawing.Size(0, 13);
            this.lblLocked.TabIndex = 8;
            // 
            // lblAllowResize
            // 
            this.lblAllowResize.AutoSize = true;
            this.lblAllowResize.Location = new System.Drawing.Point(85, 91);
            this.lblAllowResize.Name = "lblAllowResize";
            this.lblAllowResize.Size = new System.Drawing.Size(0, 13);
            this.lblAllowResize.TabIndex = 10;
            // 
            // btnAllowResize
            // 
            this.btnAllowResize.Location = new System.Drawing.Point(4, 86);
            this.btnAllowResize.Name = "btnAllowResize";
            this.btnAllowResize.Size = new System.Drawing.Size(75, 23);
            this.btnAllowResize.TabIndex = 9;
            this.btnAllowResize.Text = "Allow Resize";
            this.btnAllowResize.UseVisualStyleBackColor = true;
            this.btnAllowResize.Click += new System.EventHandler(this.btnAllowResize_Click);
            // 
            // btnResize
            // 
            this.btnResize.Location = new System.Drawing.Point(88, 238);
            this.btnResize.Name = "btnResize";
            this.btnResize.Size = new System.Drawing.Size(49, 20);
            this.btnResize.TabIndex = 11;
            this.btnResize.Text = "Resize";
            this.btnResize.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnResize.UseVisualStyleBackColor = true;
            this.btnResize.Click += new System.EventHandler(this.btnResize_Click);
            // 
            // alphaSlider
            // 
            this.alphaSlider.Location = new System.Drawing.Point(4, 140);
            this.alphaSlider.Maximum = 255;
            this.alphaSlider.Name = "alphaSlider";
            this.alphaSlider.Size = new System.Drawing.Size(104, 42);
            this.alphaSlider.TabIndex = 12;
            this.alphaSlider.Scroll += new System.EventHandler(this.alphaSlider_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 124);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "alpha";
            // 
            // alphaLabel
            // 
            this.alphaLabel.AutoSize = true;
            this.alphaLabel.Location = new System.Drawing.Point(115, 140);
            this.alphaLabel.Name = "alphaLabel";
            this.alphaLabel.Size = new System.Drawing.Size(0, 13);
            this.alphaLabel.TabIndex = 14;
            // 
            // LayerAttributes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.alphaLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.alphaSlider);
            this.Controls.Add(this.btnResize);
            this.Controls.Add(this.lblAllowResize);
            this.Controls.Add(this.btnAllowResize);
            this.Controls.Add(this.lblLocked);
            this.Controls.Add(this.lblVisible);
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.btnLock);
            this.Controls.Add(this.btnVisible);
            this.Controls.Add(this.tbName);
            this.Name = "LayerAttributes";
            this.Size = new System.Drawing.Size(167, 297);
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaSlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Button btnVisible;
        private System.Windows.Forms.Button btnLock;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.Label lblVisible;
        private System.Windows.Forms.Label lblLocked;
        private System.Windows.Forms.Label lblAllowResize;
        private System.Windows.Forms.Button btnAllowResize;
        private System.Windows.Forms.Button btnResize;
        private System.Windows.Forms.TrackBar alphaSlider;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label alphaLabel;
    }
}
