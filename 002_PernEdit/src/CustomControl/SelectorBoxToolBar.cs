using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PernEdit.Plugin;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// The tool strip SelectorBox docks at its top. The four mode buttons act as one choice:
    /// setting a mode checks its button and clears the others without raising anything, and a
    /// click does the same and raises ToolModeChanged. The other buttons raise their own events.
    /// </summary>
    public partial class SelectorBoxToolBar : ToolStrip
    {
        public event EventHandler<EventArgs> ToolModeChanged;
        public event EventHandler<EventArgs> GridModeChanged;
        public event EventHandler<EventArgs> Undo;
        public event EventHandler<EventArgs> Redo;
        public event EventHandler<EventArgs> ZoomIn;
        public event EventHandler<EventArgs> ZoomOut;
        public event EventHandler<EventArgs> FlipX;
        public event EventHandler<EventArgs> FlipY;
        public event EventHandler<EventArgs> BrushSelected;

        private IBrushStamperPlugin selectedBrush;

        public SelectorBoxToolBar()
        {
            InitializeComponent();
        }

        public bool SelectMode
        {
            get { return selectButton.Checked; }
            set { SetMode(selectButton, value); }
        }

        public bool StampMode
        {
            get { return stampButton.Checked; }
            set { SetMode(stampButton, value); }
        }

        public bool EraseMode
        {
            get { return eraseButton.Checked; }
            set { SetMode(eraseButton, value); }
        }

        public bool RectangleMode
        {
            get { return rectangleButton.Checked; }
            set { SetMode(rectangleButton, value); }
        }

        public bool GridEnabled
        {
            get { return gridButton.Checked; }
            set { gridButton.Checked = value; }
        }

        public IBrushStamperPlugin SelectedBrush
        {
            get { return selectedBrush; }
        }

        public void InitializeBrushes(List<IBrushStamperPlugin> brushes)
        {
            brushDropDown.DropDownItems.Clear();
            foreach (IBrushStamperPlugin brush in brushes)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(brush.Name);
                item.Tag = brush;
                item.Click += new EventHandler(brushItem_Click);
                brushDropDown.DropDownItems.Add(item);
            }

            if (brushes.Count > 0)
            {
                SelectBrush(brushDropDown.DropDownItems[0]);
            }
        }

        private void SelectBrush(ToolStripItem item)
        {
            selectedBrush = (IBrushStamperPlugin)item.Tag;
            brushDropDown.Text = item.Text;
        }

        private void SetMode(ToolStripButton button, bool value)
        {
            if (value)
            {
                selectButton.Checked = false;
                stampButton.Checked = false;
                eraseButton.Checked = false;
                rectangleButton.Checked = false;
            }
            button.Checked = value;
        }

        private void modeButton_Click(object sender, EventArgs e)
        {
            SetMode((ToolStripButton)sender, true);
            Raise(ToolModeChanged);
        }

        private void gridButton_Click(object sender, EventArgs e)
        {
            gridButton.Checked = !gridButton.Checked;
            Raise(GridModeChanged);
        }

        private void brushItem_Click(object sender, EventArgs e)
        {
            SelectBrush((ToolStripItem)sender);
            Raise(BrushSelected);
        }

        private void undoButton_Click(object sender, EventArgs e) { Raise(Undo); }
        private void redoButton_Click(object sender, EventArgs e) { Raise(Redo); }
        private void zoomInButton_Click(object sender, EventArgs e) { Raise(ZoomIn); }
        private void zoomOutButton_Click(object sender, EventArgs e) { Raise(ZoomOut); }
        private void flipXButton_Click(object sender, EventArgs e) { Raise(FlipX); }
        private void flipYButton_Click(object sender, EventArgs e) { Raise(FlipY); }

        private void Raise(EventHandler<EventArgs> handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
