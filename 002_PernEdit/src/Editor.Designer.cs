namespace PernEdit
{
    partial class Editor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mapView = new PernEdit.SelectorBox();
            this.paletteSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.mapTabPage = new System.Windows.Forms.TabPage();
            this.mapAttributes = new PernEdit.CustomControl.MapAttributes();
            this.layerTabPage = new System.Windows.Forms.TabPage();
            this.layerAttributes = new PernEdit.CustomControl.LayerAttributes();
            this.tileSetTabPage = new System.Windows.Forms.TabPage();
            this.tileSetAttributes = new PernEdit.CustomControl.TileSetAttributes();
            this.itemTabPage = new System.Windows.Forms.TabPage();
            this.itemAttributes = new PernEdit.CustomControl.ItemAttributes();
            this.brushStack = new PernEdit.CustomControl.BrushStack();
            this.menuStrip1.SuspendLayout();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.paletteSplitContainer.Panel2.SuspendLayout();
            this.paletteSplitContainer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.mapTabPage.SuspendLayout();
            this.layerTabPage.SuspendLayout();
            this.tileSetTabPage.SuspendLayout();
            this.itemTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mapToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator1,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator2,
            this.optionsToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "&New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Text = "&Import";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Text = "&Export";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Text = "O&ptions...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMapToolStripMenuItem,
            this.toolStripSeparator4});
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Text = "&Map";
            this.mapToolStripMenuItem.DropDownOpening += new System.EventHandler(this.mapToolStripMenuItem_DropDownOpening);
            // 
            // newMapToolStripMenuItem
            // 
            this.newMapToolStripMenuItem.Name = "newMapToolStripMenuItem";
            this.newMapToolStripMenuItem.Text = "&New Map";
            this.newMapToolStripMenuItem.Click += new System.EventHandler(this.newMapToolStripMenuItem_Click);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.mainSplitContainer.Name = "mainSplitContainer";
            this.mainSplitContainer.Size = new System.Drawing.Size(1000, 606);
            this.mainSplitContainer.SplitterDistance = 620;
            this.mainSplitContainer.TabIndex = 1;
            this.mainSplitContainer.Panel1.Controls.Add(this.mapView);
            this.mainSplitContainer.Panel2.Controls.Add(this.paletteSplitContainer);
            // 
            // mapView
            // 
            this.mapView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapView.Name = "mapView";
            this.mapView.TabIndex = 0;
            this.mapView.SelectionMade += new System.EventHandler(this.selectorBox_SelectionMade);
            // 
            // paletteSplitContainer
            // 
            this.paletteSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paletteSplitContainer.Name = "paletteSplitContainer";
            this.paletteSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.paletteSplitContainer.Size = new System.Drawing.Size(376, 606);
            this.paletteSplitContainer.SplitterDistance = 220;
            this.paletteSplitContainer.TabIndex = 0;
            this.paletteSplitContainer.Panel2.Controls.Add(this.tabControl1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.mapTabPage);
            this.tabControl1.Controls.Add(this.layerTabPage);
            this.tabControl1.Controls.Add(this.tileSetTabPage);
            this.tabControl1.Controls.Add(this.itemTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.TabIndex = 0;
            // 
            // mapTabPage
            // 
            this.mapTabPage.AutoScroll = true;
            this.mapTabPage.Controls.Add(this.mapAttributes);
            this.mapTabPage.Name = "mapTabPage";
            this.mapTabPage.Text = "Map";
            // 
            // mapAttributes
            // 
            this.mapAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapAttributes.Name = "mapAttributes";
            this.mapAttributes.TabIndex = 0;
            this.mapAttributes.OnAddLayer += new System.EventHandler<System.EventArgs>(this.mapAttributes_OnAddLayer);
            // 
            // layerTabPage
            // 
            this.layerTabPage.AutoScroll = true;
            this.layerTabPage.Controls.Add(this.layerAttributes);
            this.layerTabPage.Name = "layerTabPage";
            this.layerTabPage.Text = "Layer";
            // 
            // layerAttributes
            // 
            this.layerAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerAttributes.Name = "layerAttributes";
            this.layerAttributes.TabIndex = 0;
            // 
            // tileSetTabPage
            // 
            this.tileSetTabPage.Controls.Add(this.tileSetAttributes);
            this.tileSetTabPage.Name = "tileSetTabPage";
            this.tileSetTabPage.Text = "Tileset";
            // 
            // tileSetAttributes
            // 
            this.tileSetAttributes.Dock = System.Windows.Forms.DockStyle.Top;
            this.tileSetAttributes.Name = "tileSetAttributes";
            this.tileSetAttributes.TabIndex = 0;
            // 
            // itemTabPage
            // 
            this.itemTabPage.AutoScroll = true;
            this.itemTabPage.Controls.Add(this.itemAttributes);
            this.itemTabPage.Name = "itemTabPage";
            this.itemTabPage.Text = "Item";
            // 
            // itemAttributes
            // 
            this.itemAttributes.Name = "itemAttributes";
            this.itemAttributes.TabIndex = 0;
            // 
            // brushStack
            // 
            this.brushStack.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.brushStack.Name = "brushStack";
            this.brushStack.Size = new System.Drawing.Size(1000, 96);
            this.brushStack.TabIndex = 2;
            // 
            // Editor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 726);
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.brushStack);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Editor";
            this.Text = "PernEdit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Editor_FormClosed);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            this.paletteSplitContainer.Panel2.ResumeLayout(false);
            this.paletteSplitContainer.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.mapTabPage.ResumeLayout(false);
            this.layerTabPage.ResumeLayout(false);
            this.tileSetTabPage.ResumeLayout(false);
            this.itemTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private SelectorBox mapView;
        private SelectorBox palette;
        private System.Windows.Forms.SplitContainer paletteSplitContainer;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage mapTabPage;
        private PernEdit.CustomControl.MapAttributes mapAttributes;
        private System.Windows.Forms.TabPage layerTabPage;
        private PernEdit.CustomControl.LayerAttributes layerAttributes;
        private System.Windows.Forms.TabPage tileSetTabPage;
        private PernEdit.CustomControl.TileSetAttributes tileSetAttributes;
        private System.Windows.Forms.TabPage itemTabPage;
        private PernEdit.CustomControl.ItemAttributes itemAttributes;
        private PernEdit.CustomControl.BrushStack brushStack;
    }
}
