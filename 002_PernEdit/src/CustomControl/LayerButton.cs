/*
 * Shows one map layer's visibility, lock state, name and alpha, and lets the user change them or
 * reorder, resize, delete or activate the layer. Click and edit handlers write straight to the
 * Layer or Map and do not touch the widgets. The widgets are refreshed only by ReBind, which runs
 * on construction and whenever the layer or the map raises PropertyChanged. The control subscribes
 * to both in its constructor, so it must be disposed to detach those handlers.
 */
using System;
using System.Windows.Forms;
using PernEdit.WorldEntities;
using System.Drawing;
using System.ComponentModel;
using PernEdit;
using PernEdit.CustomControl;
using PernEdit.Properties;

namespace PernEdit.CustomControl
{
    /// <summary>
    /// Respersents A button that represents a layer.
    /// </summary>
    public class LayerButton : UserControl
    {
        private IContainer components;
        private PictureBox visiblePictureBox;
        private PictureBox lockedPictureBox;
        private PictureBox moveUpPictureBox;
        private PictureBox moveDownPictureBox;
        private ToolTip toolTip1;
        private Slider alphaSlider;
        private TranspernancyIndicator transpernancyIndicator1;
        private PictureBox deleteButton;
        private TextBox layerNameTextBox;
        private PictureBox resizeButton;

        private Layer m_layer;
        private Map m_map;

        /// <summary>
        /// Shared by every instance and loaded once, on the first construction.
        /// </summary>
        private static Bitmap m_lockedBmp;
        private static Bitmap m_unlockedBmp;
        private static Bitmap m_visibleBmp;
        private static Bitmap m_invisibleBmp;

        /// <summary>
        /// ReBind uses the active colour for the map's active layer and the inactive colour for all
        /// others.
        /// </summary>
        private static Color m_activeColor = SystemColors.Highlight;
        private static Color m_inactiveColor = SystemColors.ControlDark;

        /// <summary>
        /// Layer Constructor
        /// </summary>
        public LayerButton(Layer layer, Map map)
        {
            // The four bitmaps are assigned together, so checking one of them is enough to tell
            // whether all are loaded.
            if (m_invisibleBmp == null)
            {
                m_lockedBmp = Resources.locked;
                m_unlockedBmp = Resources.unlocked;
                m_visibleBmp = Resources.visable;
                m_invisibleBmp = Resources.novisible;
            }

            // The child controls must exist before ReBind writes to them at the end of the
            // constructor.
            InitializeComponent();
            m_layer = layer;
            // Removing the handler before adding it keeps it attached at most once.
            m_layer.PropertyChanged -= m_layer_PropertyChanged;
            m_layer.PropertyChanged += m_layer_PropertyChanged;

            m_map = map;
            m_map.PropertyChanged -= m_map_PropertyChanged;
            m_map.PropertyChanged += m_map_PropertyChanged;

            ReBind();
        }

        /// <summary>
        /// On Map Change.
        /// </summary>
        void m_map_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any map change can move the active layer, which decides this button's back colour,
            // so every notification rebinds.
            ReBind();
        }

        /// <summary>
        /// On Layer Change.
        /// </summary>
        void m_layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ReBind();
        }

        /// <summary>
        /// Updates the control to represent the layer.
        /// </summary>
        public void ReBind()
        {
            visiblePictureBox.Image = m_layer.Visible ? m_visibleBmp : m_invisibleBmp;
            lockedPictureBox.Image = m_layer.Locked
                                         ? m_lockedBmp
                                         : m_unlockedBmp;

            layerNameTextBox.Text = m_layer.Name;
            // Alpha in 0..1 is scaled to the slider's 0..100 range, for example 0.75 becomes 75;
            // the cast truncates, so 0.755 also gives 75.
            alphaSlider.Value = (int)(m_layer.Alpha * 100);
            transpernancyIndicator1.Alpha = m_layer.Alpha;

            // This is a reference comparison: only the exact Layer object held by the map counts
            // as active.
            if (m_layer != m_map.ActiveLayer)
            {
                BackColor = m_inactiveColor;
            }
            else
            {
                BackColor = m_activeColor;
            }
        }

        /// <summary>
        /// On mouse click
        /// </summary>
        private void LayerButton_MouseClick(object sender, MouseEventArgs e)
        {
            // Only clicks on the control's own surface arrive here, since the child picture boxes
            // and text box handle their own clicks.
            m_map.ActiveLayer = m_layer;
        }

        /// <summary>
        /// When the visiblity is toggled.
        /// </summary>
        private void visiblePictureBox_Click(object sender, EventArgs e)
        {
            m_layer.Visible = !m_layer.Visible;
        }

        /// <summary>
        /// When the lock button is pressed, toggle the lock property of the layer.
        /// </summary>
        private void lockedPictureBox_Click(object sender, EventArgs e)
        {
            m_layer.Locked = !m_layer.Locked;
        }

        /// <summary>
        /// When we want to apply an upward drawing order.
        /// </summary>
        private void moveUpPictureBox_Click(object sender, EventArgs e)
        {
            m_map.ReorderLayer(m_layer, true);
            // After reordering, the moved layer is made active so that it is the one highlighted.
            m_map.ActiveLayer = m_layer;
        }

        /// <summary>
        /// When we want to apply an downward drawing order.
        /// </summary>
        private void moveDownPictureBox_Click(object sender, EventArgs e)
        {
            m_map.ReorderLayer(m_layer, false);
            m_map.ActiveLayer = m_layer;
        }

        /// <summary>
        /// When the alpha is changed.
        /// </summary>
        private void alphaSlider_OnValueChanged(object sender, int value)
        {
            // This reverses the scaling in ReBind; for example 40 becomes 0.4. Dividing by 100.0f
            // avoids integer division, which would give 0 for every value below 100.
            m_layer.Alpha = value / 100.0f;
            Refresh();
        }

        /// <summary>
        /// When the delete button is clicked, a message box will come up
        /// to confirm if they want to delete the layer. If so the layer will be
        /// removed from the map.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Any result other than OK, including Cancel or closing the box, leaves the map
            // unchanged.
            if (MessageBox.Show(
                    "Delete " + m_layer.Name + "? (cannot be undone)",
                    "Warning", MessageBoxButtons.OKCancel) !=
                DialogResult.OK)
                return;

            m_map.RemoveLayer(m_layer);
        }


        /// <summary>
        /// Invokes the frmLayerResize Form.
        /// </summary>
        private void resizeButton_Click(object sender, EventArgs e)
        {
            var resizeDialog = new frmLayerResize(m_layer);
            resizeDialog.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            resizeDialog.Dispose();
        }

        /// <summary>
        /// When the name of the layer is changed.
        /// </summary>
        private void layerNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // This runs on every keystroke, and also when ReBind sets the text, which writes the
            // unchanged name back to the layer.
            m_layer.Name = layerNameTextBox.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Detaching from the layer and map stops them from calling ReBind on a disposed
            // control.
            if (disposing)
            {
                m_layer.PropertyChanged -= m_layer_PropertyChanged;
                m_map.PropertyChanged -= m_map_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.resizeButton = new PictureBox();
            this.deleteButton = new PictureBox();
            this.moveDownPictureBox = new PictureBox();
            this.moveUpPictureBox = new PictureBox();
            this.lockedPictureBox = new PictureBox();
            this.visiblePictureBox = new PictureBox();
            this.layerNameTextBox = new TextBox();
            this.transpernancyIndicator1 = new TranspernancyIndicator();
            this.alphaSlider = new Slider();
            ((ISupportInitialize)(this.resizeButton)).BeginInit();
            ((ISupportInitialize)(this.deleteButton)).BeginInit();
            ((ISupportInitialize)(this.moveDownPictureBox)).BeginInit();
            ((ISupportInitialize)(this.moveUpPictureBox)).BeginInit();
            ((ISupportInitialize)(this.lockedPictureBox)).BeginInit();
            ((ISupportInitialize)(this.visiblePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.AutoPopDelay = 1000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 40;
            // 
            // resizeButton
            // 
            this.resizeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.resizeButton.Image = Resources.resize;
            this.resizeButton.InitialImage = Resources.resize;
            this.resizeButton.Location = new Point(144, 36);
            this.resizeButton.Name = "resizeButton";
            this.resizeButton.Size = new Size(16, 16);
            this.resizeButton.TabIndex = 12;
            this.resizeButton.TabStop = false;
            this.toolTip1.SetToolTip(this.resizeButton, "Resize The Layer");
            this.resizeButton.Click += new EventHandler(this.resizeButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.deleteButton.Image = Resources.editdelete;
            this.deleteButton.InitialImage = Resources.button_cancel;
            this.deleteButton.Location = new Point(188, 21);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new Size(16, 16);
            this.deleteButton.TabIndex = 10;
            this.deleteButton.TabStop = false;
            this.toolTip1.SetToolTip(this.deleteButton, "Delete The Layer");
            this.deleteButton.Click += new EventHandler(this.deleteButton_Click);
            // 
            // moveDownPictureBox
            // 
            this.moveDownPictureBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.moveDownPictureBox.Image = Resources.down;
            this.moveDownPictureBox.InitialImage = Resources.button_cancel;
            this.moveDownPictureBox.Location = new Point(188, 36);
            this.moveDownPictureBox.Name = "moveDownPictureBox";
            this.moveDownPictureBox.Size = new Size(16, 16);
            this.moveDownPictureBox.TabIndex = 6;
            this.moveDownPictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.moveDownPictureBox, "Move the layer down in the drawing order");
            this.moveDownPictureBox.Click += new EventHandler(this.moveDownPictureBox_Click);
            // 
            // moveUpPictureBox
            // 
            this.moveUpPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.moveUpPictureBox.Image = Resources.up;
            this.moveUpPictureBox.InitialImage = Resources.button_cancel;
            this.moveUpPictureBox.Location = new Point(188, 3);
            this.moveUpPictureBox.Name = "moveUpPictureBox";
            this.moveUpPictureBox.Size = new Size(16, 16);
            this.moveUpPictureBox.TabIndex = 5;
            this.moveUpPictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.moveUpPictureBox, "Move the layer up in the drawing order");
            this.moveUpPictureBox.Click += new EventHandler(this.moveUpPictureBox_Click);
            // 
            // lockedPictureBox
            // 
            this.lockedPictureBox.Anchor = AnchorStyles.Right;
            this.lockedPictureBox.Image = Resources.locked;
            this.lockedPictureBox.InitialImage = Resources.unlocked;
            this.lockedPictureBox.Location = new Point(166, 36);
            this.lockedPictureBox.Name = "lockedPictureBox";
            this.lockedPictureBox.Size = new Size(16, 16);
            this.lockedPictureBox.TabIndex = 2;
            this.lockedPictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.lockedPictureBox, "If locked the layer cannot be drawn on");
            this.lockedPictureBox.Click += new EventHandler(this.lockedPictureBox_Click);
            // 
            // visiblePictureBox
            // 
            this.visiblePictureBox.Anchor = AnchorStyles.Left;
            this.visiblePictureBox.Image = Resources.visable;
            this.visiblePictureBox.InitialImage = Resources.visible_true;
            this.visiblePictureBox.Location = new Point(6, 17);
            this.visiblePictureBox.Name = "visiblePictureBox";
            this.visiblePictureBox.Size = new Size(16, 16);
            this.visiblePictureBox.TabIndex = 1;
            this.visiblePictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.visiblePictureBox, "Enable/Disable visibiltiy on the layer");
            this.visiblePictureBox.Click += new EventHandler(this.visiblePictureBox_Click);
            // 
            // layerNameTextBox
            // 
            this.layerNameTextBox.BackColor = SystemColors.ControlDark;
            this.layerNameTextBox.BorderStyle = BorderStyle.None;
            this.layerNameTextBox.Location = new Point(28, 19);
            this.layerNameTextBox.Margin = new Padding(0);
            this.layerNameTextBox.Name = "layerNameTextBox";
            this.layerNameTextBox.Size = new Size(154, 13);
            this.layerNameTextBox.TabIndex = 11;
            this.toolTip1.SetToolTip(this.layerNameTextBox, "Layer Name");
            this.layerNameTextBox.TextChanged += new EventHandler(this.layerNameTextBox_TextChanged);
            // 
            // transpernancyIndicator1
            // 
            this.transpernancyIndicator1.Alpha = 0.75F;
            this.transpernancyIndicator1.Background = null;
            this.transpernancyIndicator1.BackgroundColorOne = Color.LightGray;
            this.transpernancyIndicator1.BackgroundColorTwo = Color.DarkGray;
            this.transpernancyIndicator1.Forground = null;
            this.transpernancyIndicator1.ForgroundColor = Color.RoyalBlue;
            this.transpernancyIndicator1.Location = new Point(94, 36);
            this.transpernancyIndicator1.Name = "transpernancyIndicator1";
            this.transpernancyIndicator1.Size = new Size(16, 16);
            this.transpernancyIndicator1.TabIndex = 9;
            this.toolTip1.SetToolTip(this.transpernancyIndicator1, "Alpha Indicator");
            // 
            // alphaSlider
            // 
            this.alphaSlider.Location = new Point(6, 36);
            this.alphaSlider.Max = 100;
            this.alphaSlider.Min = 0;
            this.alphaSlider.Name = "alphaSlider";
            this.alphaSlider.Size = new Size(82, 16);
            this.alphaSlider.SlideBitmap = null;
            this.alphaSlider.SlideColor = Color.RoyalBlue;
            this.alphaSlider.SliderColor = Color.RoyalBlue;
            this.alphaSlider.SlideSize = new Size(3, 8);
            this.alphaSlider.TabIndex = 8;
            this.toolTip1.SetToolTip(this.alphaSlider, "Alpha");
            this.alphaSlider.Value = 0;
            this.alphaSlider.OnValueChanged += new Slider.ValueChangedEventHandler(this.alphaSlider_OnValueChanged);
            // 
            // LayerButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.DarkGray;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.resizeButton);
            this.Controls.Add(this.layerNameTextBox);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.transpernancyIndicator1);
            this.Controls.Add(this.alphaSlider);
            this.Controls.Add(this.moveDownPictureBox);
            this.Controls.Add(this.moveUpPictureBox);
            this.Controls.Add(this.lockedPictureBox);
            this.Controls.Add(this.visiblePictureBox);
            this.Margin = new Padding(3, 3, 0, 0);
            this.Name = "LayerButton";
            this.Size = new Size(207, 55);
            this.MouseClick += new MouseEventHandler(this.LayerButton_MouseClick);
            ((ISupportInitialize)(this.resizeButton)).EndInit();
            ((ISupportInitialize)(this.deleteButton)).EndInit();
            ((ISupportInitialize)(this.moveDownPictureBox)).EndInit();
            ((ISupportInitialize)(this.moveUpPictureBox)).EndInit();
            ((ISupportInitialize)(this.lockedPictureBox)).EndInit();
            ((ISupportInitialize)(this.visiblePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
