/*
 * The saved part of a world is its maps and tilesets. What the editor is doing with it (the
 * active map, tileset and brush, the brush stack and the stampers) is static and not saved.
 */
using System;
using System.Collections.Generic;
using PernEdit.Plugin;

namespace PernEdit.WorldEntities
{
    [Serializable]
    public class World
    {
        private List<Map> maps = new List<Map>();
        private List<TileSet> tileSets = new List<TileSet>();

        private static TileBrush activeBrush;
        private static Map activeMap;
        private static IBrushStamperPlugin defaultBrushStamper = new Plugin.DefaultBrushStamper();
        private static List<IBrushStamperPlugin> brushStampers = new List<IBrushStamperPlugin>() { defaultBrushStamper };
        private static List<TileBrush> brushStack = new List<TileBrush>();

        public static event UpdateMap BrushChanged;
        public static event UpdateMap NewTileSet;
        public static event UpdateMap ActiveMapChanged;

        public static string ExportPath;
        public static TileSet ActiveTileSet;

        public List<Map> Maps
        {
            get { return maps; }
        }

        public List<TileSet> TileSets
        {
            get { return tileSets; }
        }

        public static List<IBrushStamperPlugin> BrushStampers
        {
            get { return brushStampers; }
        }

        public static IBrushStamperPlugin DefaultBrushStamper
        {
            get { return defaultBrushStamper; }
        }

        public static List<TileBrush> BrushStack
        {
            get { return brushStack; }
        }

        public static TileBrush ActiveBrush
        {
            get { return activeBrush; }
            set
            {
                activeBrush = value;
                if (BrushChanged != null)
                    BrushChanged();
            }
        }

        public static Map ActiveMap
        {
            get { return activeMap; }
            set
            {
                activeMap = value;
                if (ActiveMapChanged != null)
                    ActiveMapChanged();
            }
        }

        /// <summary>
        /// Layers find a tile's set as TileSets[tileSetID], so a set is numbered by its position.
        /// </summary>
        public void AddTileset(TileSet set)
        {
            tileSets.Add(set);
            set.Id = tileSets.Count - 1;
            foreach (Tile tile in set.TileLayer.Tiles)
            {
                if (tile != null)
                    tile.tileSetID = (short)set.Id;
            }
            ActiveTileSet = set;
            if (NewTileSet != null)
                NewTileSet();
        }
    }
}
