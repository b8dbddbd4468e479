namespace PernEdit.CustomControl
{
    partial class SelectorBoxToolBar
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
            this.selectButton = new System.Windows.Forms.ToolStripButton();
            this.stampButton = new System.Windows.Forms.ToolStripButton();
            this.eraseButton = new System.Windows.Forms.ToolStripButton();
            this.rectangleButton = new System.Windows.Forms.ToolStripButton();
            this.gridButton = new System.Windows.Forms.ToolStripButton();
            this.undoButton = new System.Windows.Forms.ToolStripButton();
            this.redoButton = new System.Windows.Forms.ToolStripButton();
            this.zoomInButton = new System.Windows.Forms.ToolStripButton();
            this.zoomOutButton = new System.Windows.Forms.ToolStripButton();
            this.flipXButton = new System.Windows.Forms.ToolStripButton();
            this.flipYButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.brushDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.SuspendLayout();
            // 
            // selectButton
            // 
            this.selectButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.selectButton.Name = "selectButton";
            this.selectButton.Text = "Select";
            this.selectButton.ToolTipText = "Select tiles to make a brush";
            this.selectButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // stampButton
            // 
            this.stampButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.stampButton.Name = "stampButton";
            this.stampButton.Text = "Stamp";
            this.stampButton.ToolTipText = "Stamp the brush";
            this.stampButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // eraseButton
            // 
            this.eraseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.eraseButton.Name = "eraseButton";
            this.eraseButton.Text = "Erase";
            this.eraseButton.ToolTipText = "Erase tiles";
            this.eraseButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // rectangleButton
            // 
            this.rectangleButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.rectangleButton.Name = "rectangleButton";
            this.rectangleButton.Text = "Rectangle";
            this.rectangleButton.ToolTipText = "Place bounding rectangles";
            this.rectangleButton.Click += new System.EventHandler(this.modeButton_Click);
            // 
            // gridButton
            // 
            this.gridButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.gridButton.Name = "gridButton";
            this.gridButton.Text = "Grid";
            this.gridButton.ToolTipText = "Show the grid";
            this.gridButton.Click += new System.EventHandler(this.gridButton_Click);
            // 
            // undoButton
            // 
            this.undoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.undoButton.Name = "undoButton";
            this.undoButton.Text = "Undo";
            this.undoButton.ToolTipText = "Undo";
            this.undoButton.Click += new System.EventHandler(this.undoButton_Click);
            // 
            // redoButton
            // 
            this.redoButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.redoButton.Name = "redoButton";
            this.redoButton.Text = "Redo";
            this.redoButton.ToolTipText = "Redo";
            this.redoButton.Click += new System.EventHandler(this.redoButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Text = "Zoom In";
            this.zoomInButton.ToolTipText = "Zoom in";
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Text = "Zoom Out";
            this.zoomOutButton.ToolTipText = "Zoom out";
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // flipXButton
            // 
            this.flipXButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.flipXButton.Name = "flipXButton";
            this.flipXButton.Text = "Flip X";
            this.flipXButton.ToolTipText = "Flip the brush horizontally";
            this.flipXButton.Click += new System.EventHandler(this.flipXButton_Click);
            // 
            // flipYButton
            // 
            this.flipYButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.flipYButton.Name = "flipYButton";
            this.flipYButton.Text = "Flip Y";
            this.flipYButton.ToolTipText = "Flip the brush vertically";
            this.flipYButton.Click += new System.EventHandler(this.flipYButton_Click);
            // 
            // brushDropDown
            // 
            this.brushDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.brushDropDown.Name = "brushDropDown";
            this.brushDropDown.Text = "Brush";
            this.brushDropDown.ToolTipText = "Brush stamper";
            // 
            // SelectorBoxToolBar
            // 
            this.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectButton,
            this.stampButton,
            this.eraseButton,
            this.rectangleButton,
            this.toolStripSeparator1,
            this.gridButton,
            this.toolStripSeparator2,
            this.undoButton,
            this.redoButton,
            this.toolStripSeparator3,
            this.zoomInButton,
            this.zoomOutButton,
            this.toolStripSeparator4,
            this.flipXButton,
            this.flipYButton,
            this.toolStripSeparator5,
            this.brushDropDown});
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStripButton selectButton;
        private System.Windows.Forms.ToolStripButton stampButton;
        private System.Windows.Forms.ToolStripButton eraseButton;
        private System.Windows.Forms.ToolStripButton rectangleButton;
        private System.Windows.Forms.ToolStripButton gridButton;
        private System.Windows.Forms.ToolStripButton undoButton;
        private System.Windows.Forms.ToolStripButton redoButton;
        private System.Windows.Forms.ToolStripButton zoomInButton;
        private System.Windows.Forms.ToolStripButton zoomOutButton;
        private System.Windows.Forms.ToolStripButton flipXButton;
        private System.Windows.Forms.ToolStripButton flipYButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripDropDownButton brushDropDown;
    }
}
