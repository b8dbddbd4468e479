using System;

namespace PernEdit.WorldEntities
{
    /// <summary>
    /// One cell of a layer: a tile of a tileset, by index, with its flips. An index below zero
    /// marks an empty cell.
    /// </summary>
    [Serializable]
    public class Tile
    {
        public short index;
        public short tileSetID;
        public bool hflip;
        public bool vflip;

        public Tile()
        {
        }

        public Tile(Tile tile)
        {
            index = tile.index;
            tileSetID = tile.tileSetID;
            hflip = tile.hflip;
            vflip = tile.vflip;
        }

        /// <summary>
        /// A new empty tile on every read, since cells are changed in place.
        /// </summary>
        public static Tile Empty
        {
            get
            {
                Tile tile = new Tile();
                tile.index = -1;
                return tile;
            }
        }
    }
}
