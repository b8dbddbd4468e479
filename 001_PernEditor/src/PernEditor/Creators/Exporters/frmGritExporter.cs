/*
 * Exports the current world's maps to a chosen folder through the external Grit tool. The
 * constructor fills the map list, and changing the map selection refills the layer list. The
 * Export button then handles each chosen map in turn. With all layers chosen, the layers are
 * rendered, joined side by side, reduced to one palette and saved, and then Grit runs twice. With
 * one layer chosen, only that layer's bitmap is saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PernEdit;
using PernEdit.WorldEntities;
using PernEdit.ImageTools;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;

namespace PernEditor.Creators.Exporters
{
    public partial class frmGritExporter : Form
    {
        Editor editor;

        public frmGritExporter(Editor editor)
        {
            InitializeComponent();
            this.editor = editor;
            // Index 0 is "All", and both handlers treat index 0 that way; the maps start at index
            // 1.
            ddMap.Items.Add("All");
            ddMap.Items.AddRange(Editor.Instance.World.Maps.ToArray());
            // Index 0 in each compression list is "None", and the selected index picks the column
            // of the flag table in button1_Click.
            mapCompressionCombo.SelectedIndex = 0;
            tileCompressionCombo.SelectedIndex = 0;
            palCompressionCombo.SelectedIndex = 0;
            if (ddMap.Items.Count > 0)
                ddMap.SelectedIndex = 0;
            if (Directory.Exists(World.ExportPath))
                m_exportPathTextBox.Text = World.ExportPath;
        }

        /// <summary>
        /// Rebuilds the layer list with "All" at index 0 and the layers after it. When "All" maps
        /// is selected, it lists the layers of every map in order, so the list can hold layers from
        /// several maps.
        /// </summary>
        private void ddMap_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddLayer.Items.Clear();
            if (ddMap.SelectedIndex == 0)
            {
                ddLayer.Items.Add("All");
                foreach (Map map in Editor.Instance.World.Maps)
                {
                    if (map != null)
                        ddLayer.Items.AddRange(map.Layers.ToArray());
                    if (ddLayer.Items.Count > 0)
                        ddLayer.SelectedIndex = 0;
                }
            }
            else
            {
                if (ddMap.SelectedItem != null)
                {
                    Map map = ddMap.SelectedItem as Map;
                    ddLayer.Items.Add("All");
                    if (map != null)
                        ddLayer.Items.AddRange(map.Layers.ToArray());
                    if (ddLayer.Items.Count > 0)
                        ddLayer.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Handles each chosen map that has layers, but only while the world has a tileset. It
        /// writes bitmaps to the export folder and, when all layers are chosen, runs Grit.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Rows are map, tile and palette; columns follow the combo order None, LZ77, RLE,
            // HUFF. So a tile choice of RLE (index 2) gives " -gzr".
            string[,] compressionArguments =   new string[3, 4] { { " -mz!", " -mzl", " -mzr", " -mzh" },
                                                                    {" -gz!", " -gzl", " -gzr", " -gzh"},
                                                                    {" -pz!", " -pzl", " -pzr", " -pzh"}};

            if (String.IsNullOrEmpty(m_exportPathTextBox.Text))
            {
                MessageBox.Show("Select an export path first");
                return;
            }
            List<Map> maps = new List<Map>();
            if (ddMap.SelectedIndex == 0) 
                maps = Editor.Instance.World.Maps; 
            else 
                maps.Add(ddMap.SelectedItem as Map);
            foreach(Map map in maps)
            {
                if(map != null && Editor.Instance.World.TileSets != null && Editor.Instance.World.TileSets.Count > 0 && map.Layers.Count > 0)
                {
                    string folderPath = m_exportPathTextBox.Text;
                    string indexSizeArgument = indexSizeCcheckBox.Checked ? " -mLa -mRa -mu8" : " -mR8";
                    string paletteArguments = "";
                    // Spaces become underscores and quotes are dropped, so "Town Map" becomes
                    // "Town_Map" as the output name.
                    string mapArgument = map.Name.Replace(' ', '_').Replace("\"", "");
                    string fileArguments = indexSizeArgument +  " -gB8 -fa -fx\"" + folderPath + '\\' + "temp.bmp\" -o \"" + folderPath + '\\' + mapArgument + "\" ";
                    string mapCompression = "";
                    string tileCompression = "";
                    string palCompression = "";
                    Color transparencyColor = Color.Black;
                    if(Editor.Instance.World.TileSets != null && Editor.Instance.World.TileSets.Count > 0)
                    {
                        if(Editor.Instance.World.TileSets[0].TransparentColor.HasValue)
                            transparencyColor = Editor.Instance.World.TileSets[0].TransparentColor.Value;
                    }
                    // Two hex digits per channel, so (255, 0, 255) gives " -gTFF00FF ".
                    string transparencyArgument = string.Format(" -gT{0:X2}{1:X2}{2:X2} ", transparencyColor.R, transparencyColor.G, transparencyColor.B);
                    mapCompression = compressionArguments[0,mapCompressionCombo.SelectedIndex];
                    tileCompression = compressionArguments[1,tileCompressionCombo.SelectedIndex];
                    palCompression = compressionArguments[2,palCompressionCombo.SelectedIndex];
                    // Layer index 0 is "All", so the whole map goes through Grit; any other index
                    // only saves that one layer.
                    if (ddLayer.SelectedIndex == 0)
                    {
                        OctreeQuantizer quantizer = new OctreeQuantizer(256, 8);
                        PaletteQuantizer paletteQuantizer = null;
                        // The banner is as wide as all layer renders together and as tall as the
                        // tallest one. For example, layers of 320x240 and 160x480 give a 480x480
                        // banner.
                        int totalWidth = 0;
                        int maxHeight = 0;
                        foreach (Layer layer in map.Layers)
                        {
                            Bitmap bitmap = layer.GetBitmap(0, 0, layer.Width * layer.TileWidth, layer.Height * layer.TileHeight);
                            if (bitmap.Height > maxHeight)
                                maxHeight = bitmap.Height;
                            totalWidth += bitmap.Width;
                        }
                        Bitmap banner = new Bitmap(totalWidth, maxHeight);
                        Graphics graphicsObj = System.Drawing.Graphics.FromImage(banner);
                        int xOffset = 0;
                        foreach (Layer layer in map.Layers)
                        {
                            Bitmap bitmap = layer.GetBitmap();
                            
                            // Each layer starts at the x where the previous one ended, with top
                            // edges at 0; in the example, the second layer starts at x = 320.
                            graphicsObj.DrawImageUnscaled(bitmap, xOffset, 0);
                            xOffset += bitmap.Width;
                        }
                        graphicsObj.Dispose();
                        Bitmap combined = banner;
                        // Quantize returns a new bitmap. The pre-quantize banner is disposed
                        // through combined, and the quantized banner is kept for temp.bmp.
                        banner = quantizer.Quantize(banner);
                        combined.Dispose();
                        // The quantized banner's palette becomes the target, so each layer below
                        // is mapped onto the same palette as temp.bmp.
                        paletteQuantizer = new PaletteQuantizer(banner.Palette.Entries);

                        foreach (Layer layer in map.Layers)
                        {

                            Bitmap bitmap = layer.GetBitmap();
                            string filename = layer.Name + ".bmp";
                            if (paletteQuantizer != null)
                            {
                                bitmap = paletteQuantizer.Quantize(bitmap);
                            }
                            bitmap.Save(Path.Combine(folderPath, filename), ImageFormat.Bmp);
                            // Only the quantized copy is this form's; the layer keeps its own bitmap.
                            if (paletteQuantizer != null)
                                bitmap.Dispose();
                            // Adds each saved file as a quoted path followed by a space; the list
                            // feeds the first Grit run and the later deletion.
                            paletteArguments += "\"" + folderPath + '\\' + filename + "\" ";

                        }
                        if (exportScriptCheckBox.Checked)
                        {
                            MessageBox.Show("Comming soon!");
                        }
                        else
                        {
                            // This check comes after the layer bitmaps are saved, so a missing
                            // Grit path leaves them on disk and returns without closing the form.
                            if (String.IsNullOrEmpty(editor.Config.PathToGrit) || !File.Exists(editor.Config.PathToGrit))
                            {
                                MessageBox.Show("No path to Grit.  Please configure");
                                return;
                            }
                            // Both grit runs read the combined banner as temp.bmp.
                            banner.Save(Path.Combine(folderPath, "temp.bmp"), ImageFormat.Bmp);
                            banner.Dispose();
                            // The first run takes the layer files plus the palette compression
                            // flag. WaitForExit keeps the two runs in order.
                            Process gritProcess = System.Diagnostics.Process.Start(editor.Config.PathToGrit, paletteArguments + fileArguments + " -p! + -g!" + palCompression);
                            gritProcess.WaitForExit();
                            // The second run takes temp.bmp, names its output with the map name
                            // through -s, and adds the tile compression, map compression and
                            // transparency flags.
                            gritProcess = System.Diagnostics.Process.Start(editor.Config.PathToGrit, "\"" + folderPath + '\\' + "temp.bmp\" " + fileArguments + " -m! -s " + mapArgument + tileCompression + mapCompression + transparencyArgument);
                            gritProcess.WaitForExit();
                            if (deleteBitmapsCheckBox.Checked)
                            {
                                // Splitting on quotes gives the paths plus empty and space-only
                                // pieces, which File.Exists skips. For "out\a.bmp" and
                                // "out\b.bmp", the pieces are "", the two paths and two single
                                // spaces.
                                string[] files = paletteArguments.Split('"');
                                for (int i = 0; i < files.Length; i++)
                                {
                                    if (File.Exists(files[i])) File.Delete(files[i]);
                                }
                            }
                            if (File.Exists(folderPath + '\\' + "temp.bmp")) File.Delete(folderPath + '\\' + "temp.bmp");
                        }
                    }
                    else 
                    {
                        // The layer is saved as GetBitmap returns it, with no palette reduction
                        // and no Grit run.
                        Layer layer = ddLayer.SelectedItem as Layer;
                        Bitmap bitmap = layer.GetBitmap();
                        bitmap.Save(Path.Combine(folderPath, layer.Name + ".bmp"), ImageFormat.Bmp);
                        
                    }

                }
            }
            // Also reached when no map met the conditions above, so the dialog closes even if
            // nothing was written.
            Close();
        }

        /// <summary>
        /// Any result other than Cancel is accepted. The folder goes to the text box and to the
        /// static World.ExportPath, which the constructor reads the next time the form opens.
        /// </summary>
        private void m_exportPathButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                m_exportPathTextBox.Text = dialog.SelectedPath;
                World.ExportPath = dialog.SelectedPath;
            }
        }

        private void deleteBitmapsCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void exportScriptCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Unticking below runs this handler again, which then does nothing.
            if (!exportScriptCheckBox.Checked)
                return;
            // Unticks the box at once, so a click never leaves it ticked.
            exportScriptCheckBox.Checked = false;
            MessageBox.Show("export script not supported currently");
        }
    }
}
