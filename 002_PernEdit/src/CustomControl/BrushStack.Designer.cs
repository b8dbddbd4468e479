namespace PernEdit.CustomControl
{
    partial class BrushStack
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
            this.m_buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.brushSlider = new Slider();
            this.SuspendLayout();
            // 
            // m_buttonPanel
            // 
            this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.m_buttonPanel.Name = "m_buttonPanel";
            this.m_buttonPanel.Size = new System.Drawing.Size(469, 70);
            this.m_buttonPanel.TabIndex = 0;
            // 
            // brushSlider
            // 
            this.brushSlider.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.brushSlider.Location = new System.Drawing.Point(0, 70);
            this.brushSlider.Max = 100;
            this.brushSlider.Min = 0;
            this.brushSlider.Name = "brushSlider";
            this.brushSlider.Size = new System.Drawing.Size(469, 21);
            this.brushSlider.SlideBitmap = null;
            this.brushSlider.SlideColor = System.Drawing.Color.DarkBlue;
            this.brushSlider.SliderColor = System.Drawing.Color.DarkBlue;
            this.brushSlider.SlideSize = new System.Drawing.Size(3, 8);
            this.brushSlider.TabIndex = 1;
            this.brushSlider.Value = 0;
            this.brushSlider.OnValueChanged += new Slider.ValueChangedEventHandler(this.brushSlider_OnValueChanged);
            // 
            // BrushStack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.brushSlider);
            this.Controls.Add(this.m_buttonPanel);
            this.Name = "BrushStack";
            this.Size = new System.Drawing.Size(469, 91);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel m_buttonPanel;
        private Slider brushSlider;
    }
}
