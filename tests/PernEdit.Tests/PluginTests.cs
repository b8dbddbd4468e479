/*
 * Runs the editor's plug-ins end to end: the Tume file importer, the Export To Bitmap exporter
 * with its grit step, and the scriptable exporter's scripts, errors, and saving and reopening.
 * Each test gets a fresh Editor and its own temp folder, and Dispose removes both. Modal dialogs
 * are answered through TestSetup.Answering, which hands each form shown during the action to a
 * callback. Private fields of Mono's dialog forms, such as owner and msgbox_text, are read by
 * reflection with the Any flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Default;
using PernEdit.WorldEntities;
using PernEditor.Creators.Exporters;
using Xunit;

namespace PernEdit.Tests
{
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// Lets reflection reach both public and private instance fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        readonly Editor editor = new Editor();
        /// <summary>
        /// A new folder per test instance; Dispose deletes it together with everything written into
        /// it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public PluginTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            editor.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The FileDialog or FolderBrowserDialog that a form of mono's common dialogs belongs to.
        /// </summary>
        static CommonDialog DialogOf(Form form)
        {
            // Reads the form's private owner field to get at the dialog object that showed it.
            return (CommonDialog)form.GetType().GetField("owner", Any).GetValue(form);
        }

        static Layer AddLayer(Map map, string name, params Tile[] tiles)
        {
            // The first cells, in row order, are filled from tiles; the rest stay as the
            // constructor left them.
            Layer layer = new Layer(name, 3, 2, 8, 8);
            for (int i = 0; i < tiles.Length; i++)
                layer.Tiles[i] = tiles[i];
            map.AddLayer(layer);
            return layer;
        }

        static Tile Cell(short index, bool hflip, bool vflip)
        {
            // Only the index and the two flip flags are set; every other field keeps its default.
            Tile tile = new Tile();
            tile.index = index;
            tile.hflip = hflip;
            tile.vflip = vflip;
            return tile;
        }

        [Fact]
        public void ATumeFileImportsIntoTheWorldItDescribes()
        {
            string image = Path.Combine(folder, "tiles.png");
            TestSetup.Tiles(Color.Red, Color.Blue, Color.Lime).Save(image, ImageFormat.Png);
            string file = Path.Combine(folder, "level.tume");
            // Cells of the layer "front" as (index, tileset, flags), row by row.
            short[,] cells = { { 2, 0, 1 }, { -1, 0, 0 }, { 0, 0, 2 }, { 1, 0, 3 } };
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Format as written: tileset count, then per tileset its path, tile width and tile
                // height; map count, then per map its name and layer count; per layer its name,
                // width and height, then per cell a short index, a short tileset and a byte of
                // flags.
                w.Write(1);
                // BinaryWriter writes each string with a length prefix.
                w.Write(image); w.Write((short)8); w.Write((short)4);
                w.Write(2);
                w.Write("Cave"); w.Write(1);
                w.Write("front"); w.Write(2); w.Write(2);
                for (int i = 0; i < 4; i++)
                {
                    w.Write(cells[i, 0]); w.Write(cells[i, 1]); w.Write((byte)cells[i, 2]);
                }
                // A second map with no layers, which must still be imported.
                w.Write("Empty"); w.Write(0);
            }

            TestSetup.Answering(form =>
            {
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(DialogOf(form))).Text = file;
                TestSetup.Click(form, "Open");
            }, () => new TumeImporter().Import(editor));

            World world = editor.World;
            TileSet set = Assert.Single(world.TileSets);
            // The file's 8 by 4 tile size cuts the image into six tiles, of which index 2 starts
            // with lime.
            Assert.Equal(6, set.Tiles.Count);
            Assert.Equal(Color.Lime.ToArgb(), set.Tiles[2].GetPixel(0, 0).ToArgb());
            Assert.Equal(new[] { "Cave", "Empty" }, world.Maps.Select(m => m.Name));
            Assert.Same(world.Maps[0], World.ActiveMap);
            Assert.Empty(world.Maps[1].Layers);
            Layer layer = Assert.Single(world.Maps[0].Layers);
            Assert.Equal("front", layer.Name);
            Assert.Equal(new Size(2, 2), new Size(layer.Width, layer.Height));
            Assert.Equal(new Size(8, 4), layer.TileSize);
            for (int i = 0; i < 4; i++)
            {
                Tile tile = layer.Tiles[i];
                Assert.Equal(new[] { cells[i, 0], cells[i, 1], cells[i, 2] },
                    new[] { tile.index, tile.tileSetID, (short)((tile.hflip ? 1 : 0) | (tile.vflip ? 2 : 0)) });
            }
            // Pixel (1, 1) lies in cell 0, which holds tile 2, lime.
            Assert.Equal(Color.Lime.ToArgb(), layer.GetBitmap().GetPixel(1, 1).ToArgb());
        }

        /// <summary>
        /// A world whose "Map 1" holds the layers ground and top over a red and blue tileset,
        /// exported through the Export To Bitmap plug-in; answer gets each dialog after the
        /// grit exporter's own, which the export path and the export button fill in.
        /// </summary>
        Layer[] ExportToBitmap(bool deleteBitmaps, Action<Form> answer)
        {
            // Ground holds tiles 0 and 1; top holds 1, an empty cell, then 0.
            editor.World.AddTileset(TestSetup.TileSet(Color.Red, Color.Blue));
            Map map = editor.World.Maps[0];
            Layer[] layers = {
                AddLayer(map, "ground", Cell(0, false, false), Cell(1, false, false)),
                AddLayer(map, "top", Cell(1, false, false), Tile.Empty, Cell(0, false, false)) };
            TestSetup.Answering(form =>
            {
                if (form is frmGritExporter)
                {
                    TestSetup.Get<TextBox>(form, "m_exportPathTextBox").Text = folder;
                    TestSetup.Get<CheckBox>(form, "deleteBitmapsCheckBox").Checked = deleteBitmaps;
                    TestSetup.Get<Button>(form, "button1").PerformClick();
                }
                else
                    answer(form);
            }, () => new BitmapExporter().Export(editor));
            return layers;
        }

        [Fact]
        public void ExportToBitmapWritesEachLayerAndTheGritOutput()
        {
            // Walks up the parent folders from the test's base directory until one holds
            // stubs/grit, and points the grit path at it.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "grit")))
                dir = Path.GetDirectoryName(dir);
            editor.Config.PathToGrit = Path.Combine(dir, "stubs", "grit");

            Layer[] layers = ExportToBitmap(false, form => { });

            // The grit output is named after the map, with "Map 1" written as Map_1.
            string[] output = File.ReadAllLines(Path.Combine(folder, "Map_1.s"));
            foreach (Layer layer in layers)
            {
                string bitmap = Path.Combine(folder, layer.Name + ".bmp");
                // Only the first row of cells is checked: the centre pixel of each non-empty cell
                // must be red for index 0 and blue otherwise.
                using (Bitmap written = new Bitmap(bitmap))
                    for (int x = 0; x < layer.Width; x++)
                        if (layer.Tiles[x].index >= 0)
                            Assert.Equal((layer.Tiles[x].index == 0 ? Color.Red : Color.Blue).ToArgb(), written.GetPixel(x * 8 + 4, 4).ToArgb());
                // Each layer bitmap must be reported in the output with its full path and byte
                // size.
                Assert.Contains("@ input " + bitmap + " " + new FileInfo(bitmap).Length + " bytes", output);
            }
            // The second run of grit reads the shared tile bitmap of the first, which is deleted at the end.
            string temp = Path.Combine(folder, "temp.bmp");
            Assert.Contains(output, line => line.StartsWith("@ input " + temp + " "));
            // The options line must carry -s Map_1, the map's name.
            Assert.Contains(output, line => line.StartsWith("@ options ") && line.Contains("-s Map_1"));
            Assert.False(File.Exists(temp));
        }

        [Fact]
        public void ExportToBitmapWithoutAGritPathWritesTheBitmapsAndSaysSo()
        {
            // Clears both places a grit location could come from.
            Environment.SetEnvironmentVariable("DEVKITPRO", null);
            editor.Config.PathToGrit = null;
            string message = null;

            // The dialog that follows is a message box; its text is read from the private
            // msgbox_text field.
            ExportToBitmap(true, form => message = (string)form.GetType().GetField("msgbox_text", Any).GetValue(form));

            Assert.Equal("No path to Grit.  Please configure", message);
            Assert.True(File.Exists(Path.Combine(folder, "ground.bmp")));
            Assert.True(File.Exists(Path.Combine(folder, "top.bmp")));
            // Even with delete-bitmaps checked, the bitmaps are kept when grit never runs, and no
            // assembly output is written.
            Assert.False(File.Exists(Path.Combine(folder, "Map_1.s")));
        }

        /// <summary>
        /// Opens the scriptable exporter through its plug-in, lets change alter its tabs, and
        /// presses Export; gives the text of the errors box.
        /// </summary>
        string ScriptableExport(Action<frmScriptableExporter> change)
        {
            // The world is saved into the test folder first, and the generated World.h and World.c
            // are looked for there.
            editor.SaveWorld(Path.Combine(folder, "world.pew"));
            string errors = null;
            TestSetup.Answering(form =>
            {
                change((frmScriptableExporter)form);
                TestSetup.Get<Button>(form, "exportButton").PerformClick();
                errors = TestSetup.Get<TextBox>(form, "errorsTb").Text;
            }, () => new ScriptableExporter().Export(editor));
            return errors;
        }

        [Fact]
        public void TheBaseScriptsWriteAHeaderAndTheTileDataOfEachLayer()
        {
            editor.World.AddTileset(TestSetup.TileSet(Color.Red, Color.Blue, Color.Lime, Color.Yellow, Color.Cyan, Color.Gray, Color.Pink, Color.Navy));
            Map map = editor.World.Maps[0];
            Layer[] layers = {
                AddLayer(map, "ground", Cell(3, false, false), Cell(1, true, false), Cell(2, false, true), Cell(5, true, true)),
                AddLayer(map, "sky 2", Cell(7, false, false)) };

            // An empty errors box means the base scripts ran without errors.
            Assert.Equal("", ScriptableExport(form => { }));

            string header = File.ReadAllText(Path.Combine(folder, "World.h"));
            string source = File.ReadAllText(Path.Combine(folder, "World.c"));
            Assert.Contains("extern const short Map_1_ground[];", header);
            Assert.Contains("extern const short Map_1_sky_2[];", header);
            foreach (Layer layer in layers)
            {
                // Array names join the map and layer names, with spaces in a layer name replaced
                // by underscores.
                string name = "Map_1_" + layer.Name.Replace(' ', '_');
                IEnumerable<string> rows = Enumerable.Range(0, layer.Height).Select(y => "    " + string.Join(", ",
                    layer.Tiles.Skip(y * layer.Width).Take(layer.Width).Select(t => t.index | (t.hflip ? 1 << 10 : 0) | (t.vflip ? 1 << 11 : 0))) + ",");
                Assert.Contains("const short " + name + "[] = {" + Environment.NewLine + string.Join(Environment.NewLine, rows) + Environment.NewLine + "};", source);
            }
        }

        [Fact]
        public void AScriptWithAnErrorIsListedInTheErrorsBox()
        {
            // This FormatTile is expected to fail to compile, with an error that names colour.
            string errors = ScriptableExport(form => TestSetup.Get<Control>(form, "formatTileSourceTB").Text =
                "public string FormatTile(Tile tile) { return tile.colour; }");

            Assert.Contains("ERROR (Line ", errors);
            Assert.Contains("colour", errors);
            // When a script fails, no header is written.
            Assert.False(File.Exists(Path.Combine(folder, "World.h")));
        }

        [Fact]
        public void ASavedScriptOpensAgainIntoTheTabs()
        {
            string[] boxes = { "headerSourceTB", "outputDataSourceTB", "compressionSourceTB", "formatTileSourceTB", "eventsSourceTB" };
            string name = Guid.NewGuid().ToString();
            // Saved scripts go into a folder named by a new GUID under ExportScripts, which the
            // finally block removes.
            string saved = Editor.GetPathFromRelative(Path.Combine("ExportScripts", name));
            try
            {
                frmScriptableExporter form = new frmScriptableExporter();
                foreach (string box in boxes)
                    TestSetup.Get<Control>(form, box).Text = "// " + box;
                // Saving asks for a name through frmInput, which is answered with the GUID and OK.
                TestSetup.Answering(input =>
                {
                    ((frmInput)input).FormName = name;
                    TestSetup.Click(input, "OK");
                }, () => TestSetup.Call(form, "saveButton_Click", form, EventArgs.Empty));
                // The header box is saved as CreateHeader.cst.
                Assert.Equal("// headerSourceTB", File.ReadAllText(Path.Combine(saved, "CreateHeader.cst")));

                form = new frmScriptableExporter();
                TestSetup.Answering(browser =>
                {
                    ((FolderBrowserDialog)DialogOf(browser)).SelectedPath = saved;
                    TestSetup.Click(browser, "OK");
                }, () => TestSetup.Call(form, "openButton_Click", form, EventArgs.Empty));
                // After reopening, every box must hold exactly the text that was saved from it.
                Assert.Equal(boxes.Select(b => "// " + b), boxes.Select(b => TestSetup.Get<Control>(form, b).Text));
            }
            finally
            {
                if (Directory.Exists(saved))
                    Directory.Delete(saved, true);
            }
        }
    }
}
