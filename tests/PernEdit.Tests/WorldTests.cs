using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PernEdit.WorldEntities;
using Xunit;

namespace PernEdit.Tests
{
    public class WorldTests : IDisposable
    {
        readonly Editor editor = new Editor();

        public void Dispose()
        {
            editor.Dispose();
        }

        static TileBrush Brush(params short[] indexes)
        {
            Layer layer = new Layer("brush", indexes.Length, 1, 8, 8);
            for (int i = 0; i < indexes.Length; i++)
                layer.Tiles[i].index = indexes[i];
            return new TileBrush(layer);
        }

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
            World.DefaultBrushStamper.Stamp(Brush(0, 1), layer, new Rectangle(0, 0, 5, 2));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 0));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 1));

            layer.Undo();
            Assert.Equal(new short[] { 0, 1, 0, 1, -1 }, Row(layer, 1));
            Assert.Equal(new short[] { 0, 1, 0, 1, 0 }, Row(layer, 0));
        }

        [Fact]
        public void StampPastTheRightEdgeGrowsALayerWhoseSizeIsNotLocked()
        {
            Layer layer = new Layer("ground", 5, 1, 8, 8);
            Brush(2, 3).Stamp(layer, 4, 0);
            Assert.Equal(5, layer.Width);
            Assert.Equal(new short[] { -1, -1, -1, -1, 2 }, Row(layer, 0));

            layer.SizeLocked = false;
            Brush(2, 3).Stamp(layer, 4, 0);
            Assert.Equal(6, layer.Width);
            Assert.Equal(new short[] { -1, -1, -1, -1, 2, 3 }, Row(layer, 0));
        }

        [Fact]
        public void AddTilesetNumbersSetsByPositionInANewWorld()
        {
            // TileSet's own counter has gone on counting sets made before this world.
            TileSet first = TestSetup.TileSet(Color.Red);
            TileSet second = TestSetup.TileSet(Color.Blue, Color.Green);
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

            sets[1].Dispose();

            Assert.Equal(new short[] { 0, -1, 0 }, Row(layer, 0));
            Assert.Equal(new short[] { 0, 0, 1 }, Array.ConvertAll(layer.Tiles, t => t.tileSetID));
            Assert.Equal(1, sets[2].Id);
            Assert.All(sets[2].TileLayer.Tiles, t => Assert.Equal(1, t.tileSetID));
            // The undo entries hold the stamped tiles too: stamps of set 2 now name set 1.
            Undoer last = layer.UndoStack.Peek();
            Assert.Equal(1, last.NewLayer.Tiles[0].tileSetID);
            layer.Undo();
            layer.Undo();
            layer.Redo();
            Assert.Equal(-1, layer.Tiles[1].index);
        }
    }
}
