/*
 * Reads a file of the Tume map editor into a World. The file, as BinaryWriter writes it (strings
 * with their length first, numbers little-endian), holds:
 *   Int32 tileset count, then per tileset a String image path, Int16 tile width, Int16 tile height;
 *   Int32 map count, then per map a String name and Int32 layer count, per layer a String name,
 *   Int32 width, Int32 height, then width x height cells row by row, each Int16 tile index
 *   (-1 empty), Int16 tileset number, Byte flags (1 hflip, 2 vflip).
 * An image path is found as TileSet finds it: under Editor.WorldDirectory, else as it is. Layers
 * take the tile size of the first tileset, or Config.DefaultTileSize when there is none.
 */
using System.Drawing;
using System.IO;
using PernEdit;
using PernEdit.WorldEntities;

namespace Default
{
    public class Tume
    {
        private World world = new World();

        public World World
        {
            get { return world; }
        }

        public Tume(BinaryReader reader)
        {
            int tileSetCount = reader.ReadInt32();
            for (int i = 0; i < tileSetCount; i++)
            {
                string path = reader.ReadString();
                short tileWidth = reader.ReadInt16();
                short tileHeight = reader.ReadInt16();
                world.AddTileset(new TileSet(path, path, tileHeight, tileWidth));
            }
            Size tileSize = world.TileSets.Count > 0 ? world.TileSets[0].TileSize : Editor.Instance.Config.DefaultTileSize;

            int mapCount = reader.ReadInt32();
            for (int i = 0; i < mapCount; i++)
            {
                Map map = new Map(reader.ReadString());
                int layerCount = reader.ReadInt32();
                for (int j = 0; j < layerCount; j++)
                {
                    string name = reader.ReadString();
                    int width = reader.ReadInt32();
                    int height = reader.ReadInt32();
                    Layer layer = new Layer(name, width, height, tileSize.Width, tileSize.Height);
                    // Tiles is row by row too, cell x, y at x + y * width.
                    foreach (Tile tile in layer.Tiles)
                    {
                        tile.index = reader.ReadInt16();
                        tile.tileSetID = reader.ReadInt16();
                        byte flags = reader.ReadByte();
                        tile.hflip = (flags & 1) != 0;
                        tile.vflip = (flags & 2) != 0;
                    }
                    map.AddLayer(layer);
                }
                world.Maps.Add(map);
            }
        }
    }
}
