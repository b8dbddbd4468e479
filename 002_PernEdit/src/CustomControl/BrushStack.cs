/*
 * Shows the brushes in World.BrushStack as a row of clickable square thumbnails, starting at the
 * index chosen by the slider; clicking one makes that brush World.ActiveBrush. The constructor
 * subscribes to World.BrushChanged, whose handler resets the slider range and rebuilds the row.
 * Slider moves rebuild the row too, and Rebind is the only place thumbnails are made.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PernEdit.WorldEntities;

namespace PernEdit.CustomControl
{
    public partial class BrushStack : UserControl
    {
        

        public BrushStack()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            World.BrushChanged +=new Plugin.UpdateMap(World_BrushChanged);
        }

        void brushPictureBox_Click(object sender, EventArgs e)
        {
            // Tag holds the TileBrush that Rebind attached to this thumbnail.
            World.ActiveBrush = (sender as PictureBox).Tag as TileBrush;   
        }

        void World_BrushChanged()
        {
            brushSlider.Min = 0;
            // Max equals the brush count, so a slider value at the top shows an empty row.
            brushSlider.Max = World.BrushStack.Count;
            Rebind();
        }

        void Rebind()
        {
            // Children are copied out first because disposing a child can remove it from the
            // collection while it is being walked.
            Control[] children = new Control[m_buttonPanel.Controls.Count];
            m_buttonPanel.Controls.CopyTo(children, 0);
            foreach (Control child in children)
            {
                child.Dispose();
            }
            m_buttonPanel.Controls.Clear();


            int width = 0;

            for (int i = brushSlider.Value; i < World.BrushStack.Count; i++)
            {
                TileBrush brush = World.BrushStack[i];
                PictureBox pictureBox = new PictureBox();
                // Thumbnails are square, with the side set by the panel height; at 70 high with no
                // padding each is 70 by 70.
                pictureBox.Height = m_buttonPanel.Height - m_buttonPanel.Padding.Vertical;
                pictureBox.Width = pictureBox.Height;
                pictureBox.Click += new EventHandler(brushPictureBox_Click);
                pictureBox.Tag = brush;
                pictureBox.Image = brush.BrushBitmap;
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                m_buttonPanel.Controls.Add(pictureBox);
                width += pictureBox.Width;
                // The check comes after adding, so one thumbnail past the edge is kept: with a 469
                // wide panel, the seventh 70 wide thumbnail brings the sum to 490 and ends the
                // loop.
                if (width > m_buttonPanel.Width)
                {
                    break;
                }

            }

        }

        private void brushSlider_OnValueChanged(object sender, int value)
        {
            Rebind();
        }
    }
}
