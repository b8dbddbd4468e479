/*
 * Lets the user pick one of the world's tilesets from a drop-down and set its transparent colour
 * through a colour dialog. Each tileset announced by World.NewTileSet is appended to the list, and
 * Rebind enables the control and copies the selected tileset's colour into the swatch panel.
 * Clicking the swatch and pressing OK writes the chosen colour back to the tileset held in current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PernEdit.WorldEntities;

namespace PernEdit.CustomControl
{
    public partial class TileSetAttributes : UserControl
    {
        TileSet current;
        public TileSetAttributes()
        {
            InitializeComponent();

            World.NewTileSet += new Plugin.UpdateMap(World_NewTileSet);
            tileSetList.SelectedIndexChanged += new EventHandler(tileSetList_SelectedIndexChanged);
        }

        void World_NewTileSet()
        {
            tileSetList.Items.Add(World.ActiveTileSet);
            // The first entry is always reselected, not the one just added, so the shown tileset
            // stays the same as the list grows.
            tileSetList.SelectedItem = tileSetList.Items[0];
            Rebind();
        }

        void tileSetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Rebind();
        }

        private void Rebind()
        {
            if (tileSetList.Items.Count > 0)
            {
                this.Enabled = true;
            }
            else
            {
                this.Enabled = false;
            }

            if (tileSetList.Enabled == true)
            {
                current = (TileSet)tileSetList.SelectedItem;
                if (current != null)
                {
                    // A tileset with no transparent colour set shows the swatch as default(Color).
                    panelTileSetAlphaColor.BackColor = current.TransparentColor.GetValueOrDefault();
                }
            }
        }

        private void TileSetAttributes_Load(object sender, EventArgs e)
        {

        }

        private void panelTileSetAlphaColor_Click(object sender, EventArgs e)
        {
            colorDialogTileSetAlpha.FullOpen = true;
            if (colorDialogTileSetAlpha.ShowDialog() != DialogResult.OK)
                return;

            current.TransparentColor = colorDialogTileSetAlpha.Color;
            panelTileSetAlphaColor.BackColor = current.TransparentColor.GetValueOrDefault();
            // Cuts the tiles again from the file with the new colour.
            current.Reload();
            Editor.Instance.RedrawViews();
        }
    }
}
