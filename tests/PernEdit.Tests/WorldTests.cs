/*
 * Exercises the world model through its public API: brushes stamped onto layers with undo and
 * redo, flipped tiles, bitmaps of layers and maps, resizing, and how tile sets are numbered,
 * removed and matched to stampers. Most tests add their tile sets to the editor's World before
 * drawing. Brush and Row turn plain short arrays into one-row brushes and back, so expected rows
 * read as arrays in which -1 marks an empty cell.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PernEdit.WorldEntities;
using Xunit;

namespace PernEdit.Tests
{
    public class WorldTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own
        /// Editor, and Dispose releases it afterwards.
        /// </summary>
        readonly Editor editor = new Editor();

        public void Dispose()
        {
            editor.Dispose();
        }

        /// <summary>
        /// Builds a brush from a layer one row high and one 8 by 8 tile per index, with the cells
        /// taking the given tile indexes from left to right.
        /// </summary>
        static TileBrush Brush(params short[] indexes)
        {
            Layer layer = new Layer("brush", indexes.Length, 1, 8, 8);
            for (int i = 0; i < indexes.Length; i++)
                layer.Tiles[i].index = indexes[i];
            return new TileBrush(layer);
        }

        /// <summary>
        /// Tiles is row-major, so cell (x, y) sits at x + y * Width; for example, (1, 1) in a
        /// 5-wide layer is element 6.
        /// </summary>
        static short[] Row(Layer layer, int y)
        {
            short[] row = new short[layer.Width];
            for (int x = 0; x < layer.Width; x++)
                row[x] = layer.Tiles[x + y * layer.Width].index;
            return row;
        }

        [Fact]
        public void DefaultStamperFillsTheRectangleAndUndoTakesBackTheLastStamp()
        {
            Layer layer = new Layer("ground", 5, 2, 8, 8);
            // The 2-wide brush repeats across the rectangle, so columns 0 to 4 get 0, 1, 0, 1, 0
            // on both rows.
            World.DefaultBrushStamper.Stamp(Brush(0, 1), layer, new Rectangle(0, 0, 5, 2));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 0));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 1));

            // The last placement lands at (4, 1), where only the brush's first column fits, so one
            // undo clears just that cell and leaves the rest of the fill.
            layer.Undo();
            Assert.Equal(new short[] { 0, 1, 0, 1, -1 }, Row(layer, 1));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 0));
        }

        [Fact]
        public void TilesFlippedOnEitherAxisRenderMirrored()
        {
            // A blue tile with one red pixel at its top-left corner, so any mirroring shows in
            // where the red pixel lands.
            Bitmap picture = TestSetup.Tiles(Color.Blue);
            picture.SetPixel(0, 0, Color.Red);
            TileSet set = new TileSet();
            set.Init(picture, "set", 8, 8);
            editor.World.AddTileset(set);
            Layer layer = new Layer("flips", 3, 1, 8, 8);
            // Tile 0 flips only horizontally, tile 1 only vertically, and tile 2 both ways.
            for (short i = 0; i < 3; i++)
            {
                layer.Tiles[i].index = 0;
                layer.Tiles[i].hflip = i != 1;
                layer.Tiles[i].vflip = i != 0;
            }

            Bitmap shown = layer.GetBitmap();
            // Pixel (0, 0) moves to (7, 0) with hflip and to (0, 7) with vflip, which is x 8 in
            // the second tile; with both flips it moves to (7, 7), which is x 23 in the third
            // tile.
            Assert.Equal(new[] { Color.Red, Color.Red, Color.Red }.Select(c => c.ToArgb()),
                new[] { shown.GetPixel(7, 0), shown.GetPixel(8, 7), shown.GetPixel(16 + 7, 7) }.Select(c => c.ToArgb()));
            Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(0, 0).ToArgb());
        }

        [Fact]
        public void RemovedAndShrunkLayersLeaveTheMapPicture()
        {
            TileSet set = TestSetup.TileSet(Color.Red);
            editor.World.AddTileset(set);
            Map map = editor.World.Maps[0];
            // Bottom takes red at column 2 and top takes red at column 0, so column 1 stays
            // transparent.
            Layer bottom = new Layer("bottom", 3, 1, 8, 8), top = new Layer("top", 3, 1, 8, 8);
            map.AddLayer(bottom);
            map.AddLayer(top);
            bottom.Stamp(set.TileLayer, 2, 0, true);
            top.Stamp(set.TileLayer, 0, 0, true);
            // Alpha at the centre of tile x in the 24 by 8 map picture.
            Func<int, int> alphaOfTile = x => map.GetBitmap(0, 0, 24, 8).GetPixel(x * 8 + 4, 4).A;
            Assert.Equal(new[] { 255, 0, 255 }, new[] { 0, 1, 2 }.Select(alphaOfTile));

            string raised = null;
            bottom.PropertyChanged += (sender, e) => raised = e.PropertyName;
            // Width 2 drops column 2; Resize raises PropertyChanged with "Size", and the map
            // picture no longer shows that tile.
            bottom.Resize(2, 1);
            Assert.Equal("Size", raised);
            Assert.Equal(0, alphaOfTile(2));
            map.RemoveLayer(top);
            Assert.Equal(0, alphaOfTile(0));
        }

        [Fact]
        public void LayerViewportsCoverAnOffsetWindowAndAnEmptyOneAndTheWholeLayerAfterwards()
        {
            editor.World.AddTileset(TestSetup.TileSet(Color.Red));
            Layer layer = new Layer("ground", 4, 1, 8, 8);
            World.DefaultBrushStamper.Stamp(Brush(0), layer, new Rectangle(0, 0, 4, 1));

            // A window 4 pixels into the first tile reaches into the third.
            Assert.Equal(255, layer.GetBitmap(4, 0, 16, 8).GetPixel(15, 4).A);
            // A zero-sized window still yields a 1 by 1 bitmap.
            Assert.Equal(new Size(1, 1), layer.GetBitmap(0, 0, 0, 0).Size);
            // With no window, the whole layer is drawn: 4 tiles of 8 pixels make 32 by 8.
            Assert.Equal(new Size(32, 8), layer.GetBitmap().Size);
        }

        [Fact]
        public void MapPictureFollowsTheActiveSwappedAndRemovedLayers()
        {
            editor.World.AddTileset(TestSetup.TileSet(Color.Red, Color.Blue));
            Map map = new Map("map");
            // A map with no layers still gives a preview of the requested size.
            Assert.Equal(new Size(4, 4), map.GetPreviewBitmap(4, 4).Size);
            Layer red = new Layer("red", 1, 1, 8, 8), blue = new Layer("blue", 1, 1, 8, 8);
            red.Tiles[0].index = 0;
            blue.Tiles[0].index = 1;
            map.AddLayer(red);
            map.AddLayer(blue);
            Func<int> shown = () => map.GetBitmap(0, 0, 8, 8).GetPixel(4, 4).ToArgb();

            // Showing the active layer alone starts from the bottom one.
            map.DisplayActiveLayerOnly = true;
            Assert.Equal(Color.Red.ToArgb(), shown());
            map.DisplayActiveLayerOnly = false;
            // With all layers shown, blue, added last, lies on top of red.
            Assert.Equal(Color.Blue.ToArgb(), shown());
            Bitmap before = map.GetBitmap(0, 0, 8, 8);
            map.SwapLayers(0, 1);
            Assert.Equal(Color.Red.ToArgb(), shown());
            // The earlier picture is released once a new one is drawn.
            Assert.Throws<ArgumentException>(() => before.Width);
            // After the swap, index 1 holds red, so removing it leaves blue.
            map.RemoveLayer(1);
            Assert.Equal(Color.Blue.ToArgb(), shown());
            blue.Flip(true, false);
            Assert.Equal(Color.Blue.ToArgb(), map.GetBitmap().GetPixel(4, 4).ToArgb());
        }

        [Fact]
        public void StampPastTheRightEdgeGrowsALayerWhoseSizeIsNotLocked()
        {
            Layer layer = new Layer("ground", 5, 1, 8, 8);
            // A new layer's size is locked here, so only the brush's first tile lands, in column
            // 4.
            Brush(2, 3).Stamp(layer, 4, 0);
            Assert.Equal(5, layer.Width);
            Assert.Equal(new short[] { -1, -1, -1, -1, 2 }, Row(layer, 0));

            layer.SizeLocked = false;
            Brush(2, 3).Stamp(layer, 4, 0);
            // Unlocked, the layer grows to 6 columns to take the second tile.
            Assert.Equal(6, layer.Width);
            Assert.Equal(new short[] { -1, -1, -1, -1, 2, 3 }, Row(layer, 0));
        }

        [Fact]
        public void AddTilesetNumbersSetsByPositionInANewWorld()
        {
            // TileSet's own counter has gone on counting sets made before this world.
            TileSet first = TestSetup.TileSet(Color.Red);
            TileSet second = TestSetup.TileSet(Color.Blue, Color.Green);
            // This world numbers sets from 0 in the order they are added, rewrites each tile's
            // tileSetID, and makes the last one added the active set.
            World world = new World();
            world.AddTileset(first);
            world.AddTileset(second);

            Assert.Equal(0, first.Id);
            Assert.Equal(1, second.Id);
            Assert.All(second.TileLayer.Tiles, t => Assert.Equal(1, t.tileSetID));
            Assert.Same(second, World.ActiveTileSet);
        }

        [Fact]
        public void StamperFallsBackToTheDefaultForAnUnknownGuid()
        {
            TileBrush brush = Brush(0);
            // A fresh Guid matches no known stamper, so after the binary round trip the brush
            // resolves to the default one.
            brush.StamperGuid = Guid.NewGuid();
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, brush);
            stream.Position = 0;
            TileBrush loaded = (TileBrush)new BinaryFormatter().Deserialize(stream);

            Assert.Same(World.DefaultBrushStamper, loaded.Stamper);
        }

        [Fact]
        public void RemovingATilesetEmptiesItsTilesAndRenumbersHigherOnesUndoIncluded()
        {
            World world = editor.World;
            TileSet[] sets = { TestSetup.TileSet(Color.Red), TestSetup.TileSet(Color.Green), TestSetup.TileSet(Color.Blue) };
            foreach (TileSet set in sets)
                world.AddTileset(set);
            Layer layer = new Layer("ground", 3, 1, 8, 8);
            world.Maps[0].AddLayer(layer);
            for (short i = 0; i < 3; i++)
                layer.Stamp(sets[i].TileLayer, i, 0, true);

            // Disposing set 1 takes it out of the world, empties the cell stamped from it, and
            // moves set 2 down to id 1 in the layer, in the set's own tiles and in the undo
            // entries.
            sets[1].Dispose();
            Assert.Equal(sets.Where(set => set != sets[1]), world.TileSets);
            Assert.Equal(Color.Blue.ToArgb(), layer.GetBitmap().GetPixel(2 * 8, 0).ToArgb());

            Assert.Equal(new short[] { 0, -1, 0 }, Row(layer, 0));
            Assert.Equal(new short[] { 0, 0, 1 }, Array.ConvertAll(layer.Tiles, t => t.tileSetID));
            Assert.Equal(1, sets[2].Id);
            Assert.All(sets[2].TileLayer.Tiles, t => Assert.Equal(1, t.tileSetID));
            // The undo entries hold the stamped tiles too: stamps of set 2 now name set 1.
            Undoer last = layer.UndoStack.Peek();
            Assert.Equal(1, last.NewLayer.Tiles[0].tileSetID);
            // Undoing the last two stamps and then redoing the stamp of the removed set brings
            // back no tile, so cell 1 stays at -1.
            layer.Undo();
            layer.Undo();
            layer.Redo();
            Assert.Equal(-1, layer.Tiles[1].index);
        }
    }
}
