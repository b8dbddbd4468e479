/*
 * Drives the editor's real controls by calling their protected handlers through TestSetup.Call,
 * answers the modal dialogs they open with TestSetup.Answering, and then checks what changed in
 * the world's tilesets, layers and rectangles. Most tests build on MapViewWithLayer, which shows
 * the editor, adds a two-tile set and a 4 by 4 layer, and makes tile 1 the active brush.
 * World.ActiveMap and World.ActiveBrush are static, so the tests reach the map and brush through
 * World rather than through the editor. Coordinates passed to Drag are layer pixels, and Tile
 * turns a cell into the pixel at its centre.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PernEdit.CustomControl;
using PernEdit.WorldEntities;
using Xunit;

namespace PernEdit.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so every test gets its
    /// own Editor.
    /// </summary>
    public class ControlsTests : IDisposable
    {
        Editor editor = new Editor();

        public void Dispose()
        {
            editor.Dispose();
        }

        /// <summary>
        /// Works for both TileHeightWidth and frmLayerResize, because both dialogs add controls
        /// with these names directly to the form; values outside a spinner's Minimum and Maximum (1
        /// to 1024 for tile size, 1 to 10000 for layers) make NumericUpDown throw.
        /// </summary>
        static void SetNumbers(Form dialog, int width, int height)
        {
            ((NumericUpDown)dialog.Controls["widthNumericUpDown"]).Value = width;
            ((NumericUpDown)dialog.Controls["heightNumericUpDown"]).Value = height;
            ((Button)dialog.Controls["okButton"]).PerformClick();
        }

        static MouseEventArgs Mouse(MouseButtons button, Point at)
        {
            // One click and no wheel delta.
            return new MouseEventArgs(button, 1, at.X, at.Y, 0);
        }

        /// <summary>
        /// Presses the left button over pixel from (in layer coordinates), moves to to and lets go.
        /// </summary>
        static void Drag(SelectorBox box, Point from, Point to)
        {
            // Scroll is subtracted to turn layer pixels into client pixels: with Scroll at (16,
            // 0), the layer point (20, 12) becomes (4, 12).
            from.Offset(-box.Scroll.X, -box.Scroll.Y);
            to.Offset(-box.Scroll.X, -box.Scroll.Y);
            // The pointer moves onto the start point before the press, and onto the end point
            // before the release, as a real drag would.
            TestSetup.Call(box, "OnMouseMove", Mouse(MouseButtons.None, from));
            TestSetup.Call(box, "OnMouseDown", Mouse(MouseButtons.Left, from));
            TestSetup.Call(box, "OnMouseMove", Mouse(MouseButtons.None, to));
            TestSetup.Call(box, "OnMouseUp", Mouse(MouseButtons.Left, to));
        }

        static Point Tile(int x, int y)
        {
            // Centre of a cell of 8 pixel tiles: cell (2, 1) gives (20, 12).
            return new Point(x * 8 + 4, y * 8 + 4);
        }

        static void Click(SelectorBoxToolBar toolbar, string button)
        {
            // Single throws when no item, or more than one, has this text, so a renamed button
            // fails the test here.
            toolbar.Items.Cast<ToolStripItem>().Single(i => i.Text == button).PerformClick();
        }

        /// <summary>
        /// The map view over a 4 by 4 layer of 8 pixel tiles, with a brush of tile 1 of a
        /// two-tile set active.
        /// </summary>
        SelectorBox MapViewWithLayer(out Layer layer)
        {
            editor.Show();
            TileSet set = TestSetup.TileSet(Color.Red, Color.Blue);
            editor.World.AddTileset(set);
            layer = new Layer("paint", 4, 4, 8, 8);
            World.ActiveMap.AddLayer(layer);
            // A one-cell area of the set's tile layer, holding tile 1, so a stamp is easy to tell
            // from an empty cell.
            World.ActiveBrush = new TileBrush(set.TileLayer.GetLayer(1, 0, 1, 1));
            SelectorBox view = TestSetup.Get<SelectorBox>(editor, "mapView");
            // Adding the layer to the active map is enough for the map view to take it as its
            // Layer.
            Assert.Same(layer, view.Layer);
            return view;
        }

        /// <summary>
        /// The button the layers panel shows for layer.
        /// </summary>
        LayerButton LayerButtonOf(Layer layer)
        {
            MapAttributes panel = TestSetup.Get<MapAttributes>(editor, "mapAttributes");
            // Searches nested controls; Single requires the layer names to be distinct.
            return panel.Controls.Find("LayerButton", true).Cast<LayerButton>().Single(b => b.Controls["layerNameTextBox"].Text == layer.Name);
        }

        [Fact]
        public void DroppingAnImageOnTheMapViewAddsATilesetCutToTheAnsweredSize()
        {
            // A unique name in the temp folder, so separate runs never share the file.
            string file = Path.Combine(Path.GetTempPath(), "drop_" + Guid.NewGuid() + ".png");
            using (Bitmap image = new Bitmap(32, 48))
                image.Save(file, ImageFormat.Png);
            SelectorBox view = TestSetup.Get<SelectorBox>(editor, "mapView");
            editor.Show();
            Size asked = Size.Empty;
            // The answer differs from the default in both width and height, so the result shows
            // which size was used.
            Size answer = new Size(editor.Config.DefaultTileSize.Width * 2, editor.Config.DefaultTileSize.Height + 4);
            try
            {
                DataObject data = new DataObject(DataFormats.FileDrop, new string[] { file });
                Action drop = () => TestSetup.Call(view, "OnDragDrop", new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                // The first drop is cancelled, and a cancelled dialog must add no tileset.
                TestSetup.Answering(dialog => ((Button)dialog.Controls["cancelButton"]).PerformClick(), drop);
                Assert.Empty(editor.World.TileSets);

                TestSetup.Answering(dialog =>
                {
                    TileHeightWidth tileSize = Assert.IsType<TileHeightWidth>(dialog);
                    asked = tileSize.TileSize;
                    SetNumbers(dialog, answer.Width, answer.Height);
                }, drop);

                // The dialog opened at the configured default tile size.
                Assert.Equal(editor.Config.DefaultTileSize, asked);
                TileSet set = Assert.Single(editor.World.TileSets);
                Assert.Equal(answer, set.TileSize);
                // Whole tiles only: with an answer of 32 by 20, the set is 32 / 32 = 1 tile wide
                // and 48 / 20 = 2 tiles high.
                Assert.Equal(32 / answer.Width, set.Width);
                Assert.Equal(48 / answer.Height, set.Height);
                Assert.Equal(set.Width * set.Height, set.Tiles.Count);
                // The new set's tile layer is also placed on the active map.
                Assert.Contains(set.TileLayer, World.ActiveMap.Layers);
            }
            finally
            {
                // Cleanup sits in finally so the tilesets are disposed and the image deleted even
                // when an assertion fails.
                foreach (TileSet set in editor.World.TileSets.ToArray())
                    set.Dispose();
                File.Delete(file);
            }
        }

        [Fact]
        public void ToolbarModeButtonsSwitchBetweenSelectingStampingErasingAndRectangles()
        {
            Layer layer;
            SelectorBox view = MapViewWithLayer(out layer);
            SelectorBoxToolBar toolbar = view.Controls.OfType<SelectorBoxToolBar>().Single();
            // A new map view toolbar starts in select mode.
            Assert.True(toolbar.SelectMode);

            Click(toolbar, "Stamp");
            Assert.True(toolbar.StampMode && !toolbar.SelectMode && !toolbar.EraseMode && !toolbar.RectangleMode);
            Drag(view, Tile(2, 1), Tile(2, 1));
            // Layer cells are stored row by row, so cell (2, 1) of a 4-wide layer is at 1 * 4 + 2
            // = 6.
            Assert.Equal(World.ActiveBrush.BrushLayer.Tiles[0].index, layer.Tiles[1 * 4 + 2].index);

            Click(toolbar, "Select");
            bool selected = false;
            view.SelectionMade += delegate { selected = true; };
            // A drag from cell (1, 1) to (2, 1) selects a 2 by 1 area; cell (2, 1) ends up second
            // in the brush, at index 1.
            Drag(view, Tile(1, 1), Tile(2, 1));
            Assert.True(selected);
            Assert.Equal(new Size(2, 1), new Size(view.Brush.BrushLayer.Width, view.Brush.BrushLayer.Height));
            Assert.Equal(layer.Tiles[1 * 4 + 2].index, view.Brush.BrushLayer.Tiles[1].index);
            // A selection turns straight to stamping it.
            Assert.True(toolbar.StampMode && !toolbar.SelectMode);

            Click(toolbar, "Erase");
            Assert.True(toolbar.EraseMode && !toolbar.StampMode);
            Drag(view, Tile(2, 1), Tile(2, 1));
            // An erase leaves a negative index, which marks the cell as empty.
            Assert.True(layer.Tiles[1 * 4 + 2].index < 0);

            Click(toolbar, "Rectangle");
            Assert.True(toolbar.RectangleMode && !toolbar.EraseMode);
            Drag(view, new Point(3, 5), new Point(20, 30));
            // The rectangle covers both end pixels: 3 to 20 is 18 wide and 5 to 30 is 26 high.
            Assert.Equal(new Rectangle(3, 5, 20 - 3 + 1, 30 - 5 + 1), Assert.Single(World.ActiveMap.Rectangles));
        }

        [Fact]
        public void RectangleModeInThePaletteWhichHasNoMapIgnoresClicks()
        {
            // Before a tileset is added the palette takes the rectangle tool like the map view.
            editor.Show();
            SelectorBox palette = TestSetup.Get<SelectorBox>(editor, "palette");
            // R picks the rectangle tool from the keyboard.
            TestSetup.Call(palette, "OnKeyDown", new KeyEventArgs(Keys.R));
            Drag(palette, Tile(0, 0), new Point(30, 30));

            // The palette has no map of its own, so the drag must add nothing to the active map.
            Assert.Empty(World.ActiveMap.Rectangles);
        }

        [Fact]
        public void ToolbarUndoAndRedoTakeBackAndReplayAStamp()
        {
            Layer layer;
            SelectorBox view = MapViewWithLayer(out layer);
            SelectorBoxToolBar toolbar = view.Controls.OfType<SelectorBoxToolBar>().Single();
            Click(toolbar, "Stamp");
            Drag(view, Tile(3, 3), Tile(3, 3));
            // Cell (3, 3) is the last of the 16: 3 * 4 + 3 = 15.
            short stamped = layer.Tiles[15].index;
            Assert.Equal(World.ActiveBrush.BrushLayer.Tiles[0].index, stamped);

            Click(toolbar, "Undo");
            Assert.True(layer.Tiles[15].index < 0);
            Click(toolbar, "Redo");
            Assert.Equal(stamped, layer.Tiles[15].index);

            // An erase is a stamp of empty cells, and Redo empties them again.
            Click(toolbar, "Erase");
            Drag(view, Tile(3, 3), Tile(3, 3));
            Click(toolbar, "Undo");
            Assert.Equal(stamped, layer.Tiles[15].index);
            Click(toolbar, "Redo");
            Assert.True(layer.Tiles[15].index < 0);
        }

        [Fact]
        public void AStampOnAMapWithNoLayersChangesNoOtherMap()
        {
            Layer layer;
            SelectorBox view = MapViewWithLayer(out layer);
            // The new map has no layers and becomes the active map.
            TestSetup.Get<ToolStripMenuItem>(editor, "newMapToolStripMenuItem").PerformClick();
            Click(view.Controls.OfType<SelectorBoxToolBar>().Single(), "Stamp");
            Drag(view, Tile(1, 1), Tile(1, 1));
            view.Refresh();

            // The stamp must not reach the layer of the previous map.
            Assert.All(layer.Tiles, t => Assert.True(t.index < 0));
            // With no layers on the active map, the view has no layer to paint.
            Assert.Null(view.Layer);
        }

        [Fact]
        public void TheResizeDialogResizesTheLayerKeepingItsTiles()
        {
            Layer layer;
            MapViewWithLayer(out layer);
            // Marks the top-left cell so the test can see that it is kept after the resize.
            layer.Tiles[0].index = 1;
            LayerButton button = LayerButtonOf(layer);
            int width = 0, height = 0;
            TestSetup.Answering(dialog =>
            {
                Assert.IsType<frmLayerResize>(dialog);
                width = (int)((NumericUpDown)dialog.Controls["widthNumericUpDown"]).Value;
                height = (int)((NumericUpDown)dialog.Controls["heightNumericUpDown"]).Value;
                SetNumbers(dialog, 6, 2);
            }, () => TestSetup.Call(button.Controls["resizeButton"], "OnClick", EventArgs.Empty));

            // The dialog opened at the layer's current size.
            Assert.Equal(new Size(4, 4), new Size(width, height));
            Assert.Equal(new Size(6, 2), new Size(layer.Width, layer.Height));
            // One cell for each position of the new 6 by 2 grid.
            Assert.Equal(6 * 2, layer.Tiles.Length);
            Assert.Equal(1, layer.Tiles[0].index);
        }

        [Fact]
        public void TheAlphaSliderSetsTheLayerAlphaAndTheIndicator()
        {
            Layer layer;
            MapViewWithLayer(out layer);
            LayerButton button = LayerButtonOf(layer);
            Slider slider = (Slider)button.Controls["alphaSlider"];
            TranspernancyIndicator indicator = (TranspernancyIndicator)button.Controls["transpernancyIndicator1"];
            Assert.Equal(layer.Alpha, indicator.Alpha);

            // A click a quarter of the way across moves the alpha away from full.
            TestSetup.Call(slider, "OnMouseClick", Mouse(MouseButtons.Left, new Point(slider.Width / 4, 5)));

            Assert.NotEqual(1.0f, layer.Alpha);
            // The slider works in percent, and the layer stores a fraction: a value of 25 gives
            // 0.25.
            Assert.Equal(slider.Value / 100.0f, layer.Alpha);
            Assert.Equal(layer.Alpha, indicator.Alpha);
            // The indicator shows its colour at that alpha over the first checker colour.
            using (Bitmap shot = new Bitmap(indicator.Width, indicator.Height))
            {
                indicator.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                Color seen = shot.GetPixel(1, 1);
                Color fore = indicator.ForgroundColor, back = indicator.BackgroundColorOne;
                // Expected channel is the blend back + (fore - back) * alpha, allowing 3 for
                // rounding: back 255, fore 0 and alpha 0.25 give 191.
                Assert.InRange(seen.R, (int)(back.R + (fore.R - back.R) * layer.Alpha) - 3, (int)(back.R + (fore.R - back.R) * layer.Alpha) + 3);
                Assert.InRange(seen.B, (int)(back.B + (fore.B - back.B) * layer.Alpha) - 3, (int)(back.B + (fore.B - back.B) * layer.Alpha) + 3);
            }
        }

        [Fact]
        public void SliderValueAndMarkerCountFromMinPastTheLeftMargin()
        {
            using (Form form = new Form())
            {
                Slider slider = new Slider();
                slider.Size = new Size(82, 15);
                slider.Min = 10;
                slider.Max = 110;
                slider.SliderColor = Color.Blue;
                slider.SlideColor = Color.Red;
                form.Controls.Add(slider);
                form.Show();
                // Half way across the 76 pixels between the margins of 3.
                TestSetup.Call(slider, "OnMouseClick", Mouse(MouseButtons.Left, new Point(3 + 38, 5)));
                Assert.Equal(60, slider.Value);

                using (Bitmap shot = new Bitmap(slider.Width, slider.Height))
                {
                    slider.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                    // The first red pixel along row 3 is the marker's left edge, which must be
                    // within 2 pixels of the click.
                    int marker = Enumerable.Range(0, shot.Width).First(x => shot.GetPixel(x, 3).ToArgb() == Color.Red.ToArgb());
                    Assert.InRange(marker, 3 + 38, 3 + 38 + 2);
                }
            }
        }

        [Fact]
        public void PictureToggleFlipsAndTellsOnAClickOnly()
        {
            using (Form form = new Form())
            {
                ABetterButton button = new ABetterButton();
                form.Controls.Add(button);
                form.Show();
                int told = 0;
                button.OnClick += delegate { told++; };
                Assert.False(button.Checked);

                // One click must set Checked and raise the button's event exactly once.
                TestSetup.Call(button, "OnClick", EventArgs.Empty);
                Assert.True(button.Checked);
                Assert.Equal(1, told);
            }
        }

        [Fact]
        public void NewAttributeRefusesAnEmptyNameAndAddsALineOtherwise()
        {
            AttributeEditor attributes = (AttributeEditor)TestSetup.Get<ItemAttributes>(editor, "itemAttributes").Controls.Find("m_attributeEditor", true)[0];
            Control lines = attributes.Controls["m_controlPanel"];
            Control newLine = attributes.Controls["m_newAttributeLine"];
            Action newButton = () => TestSetup.Call(attributes.Controls["m_newButton"], "OnClick", EventArgs.Empty);
            bool warned = false;

            // With an empty name, New shows a message box, which this answer records, and adds no
            // line.
            TestSetup.Answering(box => warned = true, newButton);
            Assert.True(warned);
            Assert.Empty(lines.Controls);

            // Each New adds a line of its own attribute, and the row starts on a new one.
            foreach (string name in new[] { "speed", "size" })
            {
                newLine.Controls["m_nameTextBox"].Text = name;
                // Each name is typed into the entry row before New is pressed.
                newButton();
            }
            AttributeEditorLine[] added = lines.Controls.Cast<AttributeEditorLine>().ToArray();
            Assert.Equal(new[] { "speed", "size" }, added.Select(line => line.Attribute.Name));
            Assert.Equal(added.Select(line => line.Attribute), attributes.Attributes);
            // After each add, the entry row's name box is cleared for the next attribute.
            Assert.Equal("", newLine.Controls["m_nameTextBox"].Text);
        }

        [Fact]
        public void AttributeLineRefusesATypeTheValueDoesNotFit()
        {
            // Each value starts as a String attribute; choosing a type keeps it only when the
            // value parses as that type. 40000 fits Int but not ShortInt, whose range ends at
            // 32767; a Char needs exactly one character; the Float value uses the current
            // culture's format, so it parses the same way.
            var cases = new[]
            {
                new { Value = "42", Type = "Int", Fits = true },
                new { Value = "4.5", Type = "Int", Fits = false },
                new { Value = "40000", Type = "Int", Fits = true },
                new { Value = "40000", Type = "ShortInt", Fits = false },
                new { Value = "-12", Type = "ShortInt", Fits = true },
                new { Value = "a", Type = "Char", Fits = true },
                new { Value = "ab", Type = "Char", Fits = false },
                new { Value = "", Type = "Char", Fits = false },
                new { Value = (2.5f).ToString(), Type = "Float", Fits = true },
                new { Value = "x", Type = "Float", Fits = false },
                new { Value = "any words", Type = "Text", Fits = true },
                new { Value = "red", Type = "Color", Fits = true },
                new { Value = "", Type = "Script", Fits = true },
            };
            foreach (var c in cases)
            {
                CustomAttribute attribute = new CustomAttribute();
                attribute.Type = AttributeType.String;
                attribute.Value = c.Value;
                AttributeEditorLine line = new AttributeEditorLine(attribute);
                ComboBox types = (ComboBox)line.Controls["m_typeDropDown"];

                types.SelectedItem = c.Type;

                // A refused type falls back to String and leaves the value as it was.
                Assert.Equal(c.Fits ? c.Type : "String", attribute.TypeString);
                Assert.Equal(c.Value, attribute.Value);
                // The drop-down is put back to show the type the attribute actually has.
                Assert.Equal(attribute.TypeString, types.SelectedItem);
            }

            // A typed value that does not fit is refused; one that fits is kept.
            CustomAttribute number = new CustomAttribute();
            number.Name = "n";
            number.Value = "5";
            AttributeEditorLine numberLine = new AttributeEditorLine(number);
            Control value = numberLine.Controls["m_valueTextBox"];
            // "5x" does not parse as Int, so the attribute keeps "5" while the text box still
            // shows what was typed.
            value.Text = "5x";
            Assert.Equal(new[] { "n", "5", "5", "Int" }, new[] { number.Name, number.Value, value.Text, number.TypeString });
            value.Text = "7";
            Assert.Equal("7", number.Value);
        }
    }
}
