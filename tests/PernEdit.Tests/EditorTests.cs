/*
 * Drives a real Editor form through xUnit tests. xUnit builds a new class instance for each test,
 * so every test starts from a fresh Editor and Dispose closes it afterwards. Private fields and
 * protected event handlers are reached by name through TestSetup.Get and TestSetup.Call, so
 * renaming a control or handler in the editor breaks these tests. The mouse helpers work in tile
 * coordinates of 8-pixel tiles and allow for a view's scroll offset. Several tests also read the
 * static World state (ActiveMap, ActiveBrush, BrushStack), and some write files under the temp
 * folder and delete them when done.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;
using Xunit;

namespace PernEdit.Tests
{
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// Replaced by a new Editor partway through the options test, so Dispose always disposes
        /// whichever editor the test ended with.
        /// </summary>
        Editor editor = new Editor();

        public void Dispose()
        {
            editor.Dispose();
        }

        static MouseEventArgs Mouse(MouseButtons button, Point at)
        {
            // One click and no wheel delta, at the given client point.
            return new MouseEventArgs(button, 1, at.X, at.Y, 0);
        }

        /// <summary>
        /// The point of the view's client area over the middle of tile x, y.
        /// </summary>
        static Point Over(SelectorBox box, int x, int y)
        {
            // The view's current scroll offset is read so the point stays over the tile even when
            // the view is scrolled.
            Point scroll = TestSetup.Get<Point>(box, "scroll");
            // Worked example: tile (3, 2) with no scroll gives (28, 20), the centre of an 8-pixel
            // cell.
            return new Point(x * 8 + 4 - scroll.X, y * 8 + 4 - scroll.Y);
        }

        static void Drag(SelectorBox box, Point from, Point to, MouseButtons button)
        {
            // The events follow the order of a real drag: hover over the start, press, move to the
            // end with no button held, then release.
            TestSetup.Call(box, "OnMouseMove", Mouse(MouseButtons.None, from));
            TestSetup.Call(box, "OnMouseDown", Mouse(button, from));
            TestSetup.Call(box, "OnMouseMove", Mouse(MouseButtons.None, to));
            TestSetup.Call(box, "OnMouseUp", Mouse(button, to));
        }

        void AddLayer()
        {
            // The Find call searches nested controls too, and the first match is taken.
            PictureBox add = (PictureBox)TestSetup.Get<MapAttributes>(editor, "mapAttributes").Controls.Find("addPictureBox", true)[0];
            TestSetup.Call(add, "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void StartOpensTheWindowWithAnEmptyWorld()
        {
            editor.Show();
            // Pumps the queued window messages so the work started by Show is done before anything
            // is checked.
            Application.DoEvents();

            Assert.Same(editor, Editor.Instance);
            Assert.NotNull(editor.Config);
            Map map = Assert.Single(editor.World.Maps);
            Assert.Equal("Map 1", map.Name);
            Assert.Empty(map.Layers);
            Assert.Same(map, World.ActiveMap);
            // The map view must show the same map object that is active, not a copy.
            Assert.Same(map, TestSetup.Get<SelectorBox>(editor, "mapView").Map);
        }

        [Fact]
        public void OptionsSurviveASaveAndANewStart()
        {
            // The options file lives under the application directory; the finally block deletes it
            // so later tests start from the defaults.
            string file = Path.Combine(editor.ApplicationDirectory, "config.xml");
            try
            {
                // Set opaque here, but checked below with alpha 200; the bounding-box colour, by
                // contrast, keeps its own alpha of 128.
                editor.Config.GridColor = Color.FromArgb(10, 20, 30);
                editor.Config.BoundingBoxColor = Color.FromArgb(128, 1, 2, 3);
                editor.Config.DefaultTileSize = new Size(16, 24);
                editor.Show();
                // Closing the shown form is what is expected to write the options; the new Editor
                // then has to read them back.
                editor.Close();
                editor = new Editor();

                Assert.Equal(Color.FromArgb(200, 10, 20, 30).ToArgb(), editor.Config.GridColor.ToArgb());
                Assert.Equal(Color.FromArgb(128, 1, 2, 3).ToArgb(), editor.Config.BoundingBoxColor.ToArgb());
                Assert.Equal(new Size(16, 24), editor.Config.DefaultTileSize);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AnAddedTilesetIsShownInThePaletteAndListed()
        {
            // A tileset of two tiles, red then blue.
            TileSet set = TestSetup.TileSet(Color.Red, Color.Blue);
            editor.World.AddTileset(set);

            Assert.Same(set, TestSetup.Get<SelectorBox>(editor, "palette").TileSet);
            ComboBox list = (ComboBox)TestSetup.Get<TileSetAttributes>(editor, "tileSetAttributes").Controls["tileSetList"];
            // The tileset list must hold exactly the one added set.
            Assert.Same(set, Assert.Single(list.Items.Cast<object>()));
        }

        [Fact]
        public void APaletteSelectionBecomesTheBrushAndStampsTheMapView()
        {
            editor.Show();
            editor.World.AddTileset(TestSetup.TileSet(Color.Red, Color.Blue));
            AddLayer();
            SelectorBox palette = TestSetup.Get<SelectorBox>(editor, "palette");
            SelectorBox mapView = TestSetup.Get<SelectorBox>(editor, "mapView");

            // Dragging from tile (0, 0) to tile (1, 0) selects two tiles in a row, which becomes
            // the new brush.
            Drag(palette, Over(palette, 0, 0), Over(palette, 1, 0), MouseButtons.Left);

            TileBrush brush = World.ActiveBrush;
            // The new brush is pushed to the top of the stack, at index 0.
            Assert.Same(brush, World.BrushStack[0]);
            Assert.Equal(2, brush.BrushLayer.Width);

            // A right click puts the map view into stamping; a left click stamps at the mouse.
            TestSetup.Call(mapView, "OnMouseUp", Mouse(MouseButtons.Right, Over(mapView, 0, 0)));
            // The move sets the pointer over tile (3, 2), which is where the following left
            // release is expected to stamp.
            TestSetup.Call(mapView, "OnMouseMove", Mouse(MouseButtons.None, Over(mapView, 3, 2)));
            TestSetup.Call(mapView, "OnMouseUp", Mouse(MouseButtons.Left, Over(mapView, 3, 2)));

            Layer layer = mapView.Layer;
            // Row 2 of the layer, columns 2 to 5: the two brush tiles land at columns 3 and 4, and
            // the cells on either side stay empty (-1).
            Assert.Equal(new short[] { -1, 0, 1, -1 }, Enumerable.Range(2, 4).Select(x => layer.Tiles[x + 2 * layer.Width].index));
        }

        [Fact]
        public void TheAddLayerButtonAddsALayerToTheActiveMap()
        {
            AddLayer();
            Layer first = World.ActiveMap.Layers.Single();
            Assert.Equal("Layer 1", first.Name);
            // A new layer defaults to 32 by 32 tiles of 8 pixels each.
            Assert.Equal(new Size(32 * 8, 32 * 8), first.Size);
            Assert.Same(first, TestSetup.Get<SelectorBox>(editor, "mapView").Layer);

            // After the first layer is resized to 4 by 3, the next added layer is expected to take
            // those dimensions.
            first.Resize(4, 3);
            AddLayer();
            Assert.Equal(new[] { 4, 3 }, new[] { World.ActiveMap.Layers[1].Width, World.ActiveMap.Layers[1].Height });
        }

        [Fact]
        public void ChoosingAnotherMapShowsIt()
        {
            ToolStripMenuItem mapMenu = TestSetup.Get<ToolStripMenuItem>(editor, "mapToolStripMenuItem");
            // The New Map item makes the new map active at once.
            TestSetup.Get<ToolStripMenuItem>(editor, "newMapToolStripMenuItem").PerformClick();
            Assert.Equal("Map 2", World.ActiveMap.Name);

            // The opening handler is invoked by hand, as opening the menu would do, before the Map
            // 1 item is looked for.
            TestSetup.Call(editor, "mapToolStripMenuItem_DropDownOpening", mapMenu, EventArgs.Empty);
            mapMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Map 1").PerformClick();

            Map first = editor.World.Maps[0];
            Assert.Same(first, World.ActiveMap);
            Assert.Same(first, TestSetup.Get<SelectorBox>(editor, "mapView").Map);
            Assert.Same(first, TestSetup.Get<MapAttributes>(editor, "mapAttributes").Map);
            // Switching maps must not reorder or rename them.
            Assert.Equal(new[] { "Map 1", "Map 2" }, editor.World.Maps.Select(m => m.Name));
        }

        [Fact]
        public void ASavedWorldOpensAgainWithItsImageFoundBesideIt()
        {
            // A unique folder per run, so repeated runs cannot collide.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            TestSetup.Tiles(Color.Red, Color.Blue).Save(Path.Combine(folder, "tiles.png"), ImageFormat.Png);
            editor.World.AddTileset(new TileSet(Path.Combine(folder, "tiles.png"), "tiles", 8, 8));
            AddLayer();
            // Stamps the tileset's two-tile row at cell (1, 1), so cells 1 + 32 and 2 + 32 of the
            // 32-wide layer hold 0 and 1.
            World.ActiveMap.ActiveLayer.Stamp(editor.World.TileSets[0].TileLayer, 1, 1, true);
            editor.SaveWorld(Path.Combine(folder, "world.pew"));

            // A brush added after saving, so the test can check that opening a world empties the
            // brush stack.
            World.BrushStack.Add(new TileBrush(editor.World.TileSets[0].TileLayer));
            string moved = folder + "-moved";
            // Once the folder is moved, the only place tiles.png can be found is the folder the
            // world is opened from.
            Directory.Move(folder, moved);
            editor.OpenWorld(Path.Combine(moved, "world.pew"));

            TileSet set = Assert.Single(editor.World.TileSets);
            Assert.Equal(Color.Blue.ToArgb(), set.Tiles[1].GetPixel(0, 0).ToArgb());
            Layer layer = Assert.Single(World.ActiveMap.Layers);
            Assert.Equal(new short[] { 0, 1 }, new[] { layer.Tiles[1 + 32].index, layer.Tiles[2 + 32].index });
            Assert.Same(set, TestSetup.Get<SelectorBox>(editor, "palette").TileSet);
            Assert.Empty(World.BrushStack);
            Directory.Delete(moved, true);
        }

        [Fact]
        public void PluginsFoundInThePluginsFolderAppearInTheirMenus()
        {
            // The plug-ins are found in the plugins folder next to the build output, and their
            // menu items are matched by text.
            Assert.Contains("Tume Map Editor File Importer", TestSetup.Get<ToolStripMenuItem>(editor, "importToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            Assert.Contains("Export To Bitmap", TestSetup.Get<ToolStripMenuItem>(editor, "exportToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
        }

        [Fact]
        public void ATilesetReloadsOnTheEditorsThreadWhenItsFileChanges()
        {
            editor.Show();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            TestSetup.Tiles(Color.Red, Color.Blue).Save(file, ImageFormat.Png);
            TileSet set = new TileSet(file, "tiles", 8, 8);
            editor.World.AddTileset(set);
            ManualResetEvent seen = new ManualResetEvent(false);
            // This watcher belongs to the test; it only signals that the change has reached the
            // file system.
            FileSystemWatcher watcher = new FileSystemWatcher(Path.GetDirectoryName(file), Path.GetFileName(file));
            watcher.Changed += delegate { seen.Set(); };
            watcher.EnableRaisingEvents = true;

            // Rewrites the file so that its first tile is green.
            TestSetup.Tiles(Color.Green, Color.Blue).Save(file, ImageFormat.Png);
            Assert.True(seen.WaitOne(5000));
            // An extra half second, so that any watcher the editor has has also seen the change.
            Thread.Sleep(500);
            // Until the editor's thread takes the change, the tiles stay as they were.
            Assert.Equal(Color.Red.ToArgb(), set.Tiles[0].GetPixel(0, 0).ToArgb());
            // Pumps messages up to 100 times with 50 ms pauses, about 5 seconds in all, stopping
            // as soon as the reload shows green.
            for (int i = 0; i < 100 && set.Tiles[0].GetPixel(0, 0).ToArgb() != Color.Green.ToArgb(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            Assert.Equal(Color.Green.ToArgb(), set.Tiles[0].GetPixel(0, 0).ToArgb());
            watcher.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void BrushStackListsTheSelectionsAndAClickMakesOneActive()
        {
            editor.Show();
            editor.World.AddTileset(TestSetup.TileSet(Color.Red, Color.Blue));
            SelectorBox palette = TestSetup.Get<SelectorBox>(editor, "palette");
            // Pressing and releasing on the same tile selects a single tile; each selection
            // becomes its own brush.
            Drag(palette, Over(palette, 0, 0), Over(palette, 0, 0), MouseButtons.Left);
            TileBrush first = World.ActiveBrush;
            Drag(palette, Over(palette, 1, 0), Over(palette, 1, 0), MouseButtons.Left);

            BrushStack stack = TestSetup.Get<BrushStack>(editor, "brushStack");
            // Each brush-stack button carries its brush in Tag, with the newest brush first.
            PictureBox[] buttons = stack.Controls.Find("m_buttonPanel", true)[0].Controls.Cast<PictureBox>().ToArray();
            Assert.Equal(new[] { World.ActiveBrush, first }, buttons.Take(2).Select(b => b.Tag));
            // Clicking the second button, which holds the older brush, makes that brush active
            // again.
            TestSetup.Call(buttons[1], "OnClick", EventArgs.Empty);
            Assert.Same(first, World.ActiveBrush);
        }

        [Fact]
        public void LayerAttributesFollowsAndEditsTheActiveLayer()
        {
            AddLayer();
            AddLayer();
            LayerAttributes panel = TestSetup.Get<LayerAttributes>(editor, "layerAttributes");
            Layer first = World.ActiveMap.Layers[0];
            // After two layers are added, the panel still shows the first one.
            Assert.Same(first, panel.Layer);

            // The last layer button belongs to the second layer.
            LayerButton second = TestSetup.Get<MapAttributes>(editor, "mapAttributes").Controls.Find("layerButtonPanel", true)[0].Controls.Cast<LayerButton>().Last();
            TestSetup.Call(second, "OnMouseClick", Mouse(MouseButtons.Left, new Point(1, 1)));
            Layer layer = World.ActiveMap.Layers[1];
            Assert.Same(layer, panel.Layer);
            Assert.Same(layer, TestSetup.Get<SelectorBox>(editor, "mapView").Layer);

            // The name is typed before the lock click, and both changes must reach the layer.
            panel.Controls.Find("tbName", true)[0].Text = "Ground";
            TestSetup.Call(panel.Controls.Find("btnLock", true)[0], "OnClick", EventArgs.Empty);
            Assert.Equal("Ground", layer.Name);
            Assert.True(layer.Locked);
            Assert.Equal("Locked", panel.Controls.Find("lblLocked", true)[0].Text);
        }

        [Fact]
        public void TileSetAttributesRecutsTheTilesWithTheColourChosenOnOkOnly()
        {
            editor.Show();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // Magenta is the tileset's transparent colour at the start, as the assertions after
            // Cancel show.
            TestSetup.Tiles(Color.Red, Color.Magenta).Save(file, ImageFormat.Png);
            TileSet set = new TileSet(file, "tiles", 8, 8);
            editor.World.AddTileset(set);
            TileSetAttributes panel = TestSetup.Get<TileSetAttributes>(editor, "tileSetAttributes");
            Control swatch = panel.Controls["panelTileSetAlphaColor"];
            // The dialog is preset to red, so pressing OK chooses red.
            TestSetup.Get<ColorDialog>(panel, "colorDialogTileSetAlpha").Color = Color.Red;
            // Reads the alpha of each tile's top-left pixel: 0 where the transparent colour was
            // cut out, 255 elsewhere.
            Func<int[]> alphas = () => set.Tiles.Select(tile => (int)tile.GetPixel(0, 0).A).ToArray();
            Action click = () => TestSetup.Call(swatch, "OnClick", EventArgs.Empty);

            // Answering runs the click and answers the modal colour dialog with Cancel, which must
            // leave the colour and the tiles unchanged.
            TestSetup.Answering(dialog => TestSetup.Click(dialog, "Cancel"), click);
            Assert.Equal(Color.Magenta.ToArgb(), set.TransparentColor.Value.ToArgb());
            Assert.Equal(new[] { 255, 0 }, alphas());

            TestSetup.Answering(dialog => TestSetup.Click(dialog, "OK"), click);
            Assert.Equal(Color.Red.ToArgb(), set.TransparentColor.Value.ToArgb());
            Assert.Equal(Color.Red.ToArgb(), swatch.BackColor.ToArgb());
            // With red as the transparent colour, the red tile becomes clear and the magenta tile
            // becomes opaque again.
            Assert.Equal(new[] { 0, 255 }, alphas());
            File.Delete(file);
        }
    }
}
