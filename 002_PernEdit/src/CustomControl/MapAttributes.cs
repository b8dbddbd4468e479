/*
 * Edits the world's active map: its name, whether only the active layer is shown, and a top-down
 * list with one LayerButton per layer. It follows World.ActiveMapChanged and swaps maps through
 * the Map property, which moves the PropertyChanged subscription and rebuilds the buttons. Layer
 * reorder, add and delete notifications rebuild the whole list. A DisplayActiveLayerOnly
 * notification only recolours the two mode panels. The add icon does not create a layer itself; it
 * raises OnAddLayer for the host to handle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PernEdit.WorldEntities;
using PernEdit.Plugin;
using System.Drawing;
using System.ComponentModel;
using PernEdit.Properties;

namespace PernEdit.CustomControl
{
    public class MapAttributes : UserControl
    {
        private IContainer components;
        private TextBox tbMapName;
        private BindingSource layerBindingSource;
        private FlowLayoutPanel layerButtonPanel;
        private Panel panel1;
        private Label label1;
        private ToolTip toolTip1;
        private PictureBox addPictureBox;
        private Label label2;
        private Panel showAllPannel;
        private Label label3;
        private Panel showActivePannel;
        private Label label4;
        /// <summary>
        /// Holds the buttons currently in the panel so that RedrawLayerButtons can dispose them,
        /// which detaches their layer and map handlers.
        /// </summary>
        private List<LayerButton> m_layerButtons;

        private Map map;

        public Map Map
        {
            get { return map; }
            set 
            {
                // The old subscription is always removed and the new one added below. Assigning
                // the same map again therefore still leaves exactly one handler attached.
                if (map != null)
                {
                    map.PropertyChanged -= map_PropertyChanged;
                }

                // The map changes before the name box, whose TextChanged renames the held map.
                if (map != value)
                {
                    map = value;
                    RedrawLayerButtons();
                }

                if (value != null)
                {
                    value.PropertyChanged += map_PropertyChanged;
                    tbMapName.Text = value.Name;   
                }
                else
                {
                    // With no map the name box is emptied; tbMapName_TextChanged ignores this
                    // because map is null.
                    tbMapName.Text = "";
                }
            }
        }

        void map_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Property names are compared as plain strings, so any other notification is ignored
            // here.
            if (e.PropertyName == "LayerOrder" || e.PropertyName == "LayerAdded" || e.PropertyName == "LayerDeleted")
            {
                RedrawLayerButtons();
            }
            if (e.PropertyName == "DisplayActiveLayerOnly")
            {
                Rebind();
            }
        }

        void Rebind()
        {
            if (map == null)
            {
                return;
            }

            if (map.DisplayActiveLayerOnly)
            {
                showActivePannel.BackColor = SystemColors.Highlight;
                showAllPannel.BackColor = SystemColors.ControlDarkDark;
            }
            else
            {
                showAllPannel.BackColor = SystemColors.Highlight;
                showActivePannel.BackColor = SystemColors.ControlDarkDark;
            }
        }

        /// <summary>
        /// Re-Draws the list of layer buttons in the panel.
        /// </summary>
        void RedrawLayerButtons()
        {
            // Clear panel.
            layerButtonPanel.Controls.Clear();
            // Clearing the panel alone would leave the old buttons subscribed to their layer and
            // map, so each one is disposed.
            foreach (LayerButton button in m_layerButtons)
            {
                button.Dispose();
            }
            m_layerButtons.Clear();

            if (map == null)
            {
                return;
            }

            // add new buttons.
            foreach (Layer layer in map.Layers)
            {
                m_layerButtons.Add(new LayerButton(layer, map));
            }
            // Buttons appear top-down in the order of map.Layers.
            layerButtonPanel.Controls.AddRange(m_layerButtons.ToArray());
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MapAttributes()
        {
            InitializeComponent();
            World.ActiveMapChanged += World_ActiveMapChanged;
            // The list must exist before the Map setter runs, because the setter calls
            // RedrawLayerButtons, which iterates it.
            m_layerButtons = new List<LayerButton>();
            Map = World.ActiveMap;
            // The Map setter does not recolour the mode panels, so Rebind is called explicitly.
            Rebind();
        }

        void World_ActiveMapChanged()
        {
            Map = World.ActiveMap;
            Rebind();
        }

        /// <summary>
        /// When the map's name is modifyied.
        /// </summary>
        private void tbMapName_TextChanged(object sender, EventArgs e)
        {
            // The equality check keeps the Map setter's own update of the box from writing the
            // same name back to the map.
            if (map != null && map.Name != tbMapName.Text)
            {
                map.Name = tbMapName.Text;
            }
        }

        public event EventHandler<EventArgs> OnAddLayer;

        /// <summary>
        /// When the add button is clicked.
        /// </summary>
        private void addPictureBox_Click(object sender, EventArgs e)
        {
            if (OnAddLayer != null)
            {
                // Subscribers receive null rather than an EventArgs instance.
                OnAddLayer(this, null);
            }
        }

        /// <summary>
        /// When showing only the active 'Set to true'.
        /// </summary>
        private void showActivePannel_Click(object sender, EventArgs e)
        {
            if (Map != null)
            {
                Map.DisplayActiveLayerOnly = true;
            }
        }

        /// <summary>
        /// When showing everything. 'Set to false'.
        /// </summary>
        private void showAllPannel_Click(object sender, EventArgs e)
        {
            if (Map != null)
            {
                Map.DisplayActiveLayerOnly = false;
            }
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
            if (disposing)
            {
                // The handler is removed through the type name World, so it is a static event that
                // would otherwise keep this control reachable.
                World.ActiveMapChanged -= World_ActiveMapChanged;
                if (map != null)
                    map.PropertyChanged -= map_PropertyChanged;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
            this.tbMapName = new TextBox();
            this.layerButtonPanel = new FlowLayoutPanel();
            this.panel1 = new Panel();
            this.addPictureBox = new PictureBox();
            this.label1 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.label2 = new Label();
            this.showAllPannel = new Panel();
            this.label3 = new Label();
            this.showActivePannel = new Panel();
            this.label4 = new Label();
            this.layerBindingSource = new BindingSource(this.components);
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.addPictureBox)).BeginInit();
            this.showAllPannel.SuspendLayout();
            this.showActivePannel.SuspendLayout();
            ((ISupportInitialize)(this.layerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tbMapName
            // 
            this.tbMapName.BackColor = SystemColors.ControlDark;
            this.tbMapName.BorderStyle = BorderStyle.FixedSingle;
            this.tbMapName.ForeColor = Color.White;
            this.tbMapName.Location = new Point(74, 9);
            this.tbMapName.Name = "tbMapName";
            this.tbMapName.Size = new Size(148, 20);
            this.tbMapName.TabIndex = 2;
            this.tbMapName.TextChanged += new EventHandler(this.tbMapName_TextChanged);
            // 
            // layerButtonPanel
            // 
            this.layerButtonPanel.AutoSize = true;
            this.layerButtonPanel.BorderStyle = BorderStyle.FixedSingle;
            this.layerButtonPanel.FlowDirection = FlowDirection.TopDown;
            this.layerButtonPanel.Location = new Point(6, 104);
            this.layerButtonPanel.Margin = new Padding(0, 0, 0, 3);
            this.layerButtonPanel.Name = "layerButtonPanel";
            this.layerButtonPanel.Padding = new Padding(0, 0, 0, 3);
            this.layerButtonPanel.Size = new Size(216, 44);
            this.layerButtonPanel.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackColor = SystemColors.Highlight;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.addPictureBox);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(6, 84);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(216, 21);
            this.panel1.TabIndex = 6;
            // 
            // addPictureBox
            // 
            this.addPictureBox.Image = Resources.edit_add;
            this.addPictureBox.Location = new Point(195, 1);
            this.addPictureBox.Name = "addPictureBox";
            this.addPictureBox.Size = new Size(16, 16);
            this.addPictureBox.TabIndex = 3;
            this.addPictureBox.TabStop = false;
            this.toolTip1.SetToolTip(this.addPictureBox, "Add a new layer");
            this.addPictureBox.Click += new EventHandler(this.addPictureBox_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(90, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Layers";
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(62, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Map Name:";
            // 
            // showAllPannel
            // 
            this.showAllPannel.BorderStyle = BorderStyle.FixedSingle;
            this.showAllPannel.Controls.Add(this.label3);
            this.showAllPannel.Location = new Point(6, 34);
            this.showAllPannel.Name = "showAllPannel";
            this.showAllPannel.Size = new Size(98, 44);
            this.showAllPannel.TabIndex = 8;
            this.showAllPannel.Click += new EventHandler(this.showAllPannel_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(21, 14);
            this.label3.Name = "label3";
            this.label3.Size = new Size(48, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Show All";
            this.label3.Click += new EventHandler(this.showAllPannel_Click);
            // 
            // showActivePannel
            // 
            this.showActivePannel.BorderStyle = BorderStyle.FixedSingle;
            this.showActivePannel.Controls.Add(this.label4);
            this.showActivePannel.Location = new Point(110, 34);
            this.showActivePannel.Name = "showActivePannel";
            this.showActivePannel.Size = new Size(112, 44);
            this.showActivePannel.TabIndex = 9;
            this.showActivePannel.Click += new EventHandler(this.showActivePannel_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(11, 14);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Active Layer Only";
            this.label4.Click += new EventHandler(this.showActivePannel_Click);
            // 
            // layerBindingSource
            // 
            this.layerBindingSource.DataSource = typeof(Layer);
            // 
            // MapAttributes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlDarkDark;
            this.Controls.Add(this.showActivePannel);
            this.Controls.Add(this.showAllPannel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.layerButtonPanel);
            this.Controls.Add(this.tbMapName);
            this.ForeColor = Color.White;
            this.Margin = new Padding(0);
            this.Name = "MapAttributes";
            this.Size = new Size(229, 480);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.addPictureBox)).EndInit();
            this.showAllPannel.ResumeLayout(false);
            this.showAllPannel.PerformLayout();
            this.showActivePannel.ResumeLayout(false);
            this.showActivePannel.PerformLayout();
            ((ISupportInitialize)(this.layerBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
