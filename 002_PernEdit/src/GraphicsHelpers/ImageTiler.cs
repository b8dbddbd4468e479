/*
 * Compares tile pixel data under flips, builds one shared palette for the tilesets that tiles draw
 * from, and packs colours into 16-bit words. QuantizeTilesets must run first: it sets the
 * quantized flag and fills m_palette, either from the caller's palette or by octree-quantizing all
 * used tilesets pasted side by side. It then passes every used tileset bitmap through a
 * PaletteQuantizer built on that palette. The two palette getters convert m_palette entry by entry
 * and throw until that call has happened. Tilesets are looked up through Editor.Instance.World by
 * each tile's tileSetID.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using PernEdit.WorldEntities;
using PernEdit.ImageTools;

namespace PernEdit.GraphicsHelpers
{
    public class ImageTiler
    {
        /// <summary>
        /// CompareTile's flipped paths index the byte arrays by m_size, row-major with one byte per
        /// pixel: the 8x8 tiles that GetTilesetData writes.
        /// </summary>
        System.Drawing.Size m_size;
        List<byte[]> m_tiles = new List<byte[]>();
        Tile[] m_lookup;
        List<Tile> m_uniqueTiles;
        Layer m_layer;
        bool m_reduce;
        Color[] m_palette;

        private bool quantized;

        public ImageTiler(Boolean reduce)
        {
            m_lookup = new Tile[short.MaxValue];
            m_uniqueTiles = new List<Tile>();
            // The list starts with Tile.Empty, so it never starts empty, and QuantizeTilesets
            // looks up the tileset of every entry, this one included.
            m_uniqueTiles.Add(Tile.Empty);
            m_reduce = reduce;
            m_size = new Size(8, 8);
        }

        /// <summary>
        /// Compare if two tiles with exact color equality with cross flips.
        /// </summary>
        /// <param name="tileA">Tile the results will be compared against</param>
        /// <param name="tileB">Tile the results will test the byte data of</param>
        /// <returns>True if the two tiles will create exactly identical tiles. False otherwise.</returns>
        public Boolean CompareTile(Byte[] tileA, Byte[] tileB, Boolean hflip, Boolean vflip)
        {
            // Each pixel of tileA is matched against its mirrored position in tileB; e.g. for an
            // 8x8 tile, pixel (0,0) is checked against tileB[63] with both flips, tileB[7] with
            // hflip only, and tileB[56] with vflip only.
            if (hflip == true && vflip == true)
                for (int y = 0; y < m_size.Height; y++)
                {
                    for (int x = 0; x < m_size.Width; x++)
                    {
                        if (tileA[x + (y * m_size.Width)] != tileB[((m_size.Width - x - 1) + ((m_size.Height - y - 1) * m_size.Width))]) return false;
                    }
                }
            else if (hflip == true)
                for (int y = 0; y < m_size.Height; y++)
                {
                    for (int x = 0; x < m_size.Width; x++)
                    {
                        if (tileA[x + (y * m_size.Width)] != tileB[((m_size.Width - x - 1) + (y * m_size.Width))]) return false;
                    }
                }
            else if (vflip == true)
                for (int y = 0; y < m_size.Height; y++)
                {
                    for (int x = 0; x < m_size.Width; x++)
                    {
                        if (tileA[x + (y * m_size.Width)] != tileB[(x + ((m_size.Height - y - 1) * m_size.Width))]) return false;
                    }
                }
            else
                for (int i = 0; i < tileA.Length; i++)
                {
                    if (tileA[i] != tileB[i]) return false;
                }
            return true;
        }

        public Byte[] GetTilesetData()
        {
            List<Byte> data = new List<byte>();

            byte[] emptyTile = new byte[64];
            data.AddRange(emptyTile);

            foreach (Tile t in m_uniqueTiles)
            {
                if (t.index >= 0)
                {
                    TileSet set = Editor.Instance.World.TileSets[t.tileSetID];
                }
            }

            return data.ToArray();
        }

        public UInt16[] GetPalette16Bit()
        {
            if (quantized == false) throw new InvalidOperationException("Must call Quantize() before attempting to retrieve a palette");

            ushort[] palette = new ushort[m_palette.Length];
            for (int i = 0; i < m_palette.Length; i++)
            {
                // Bit 15 of each entry carries opacity, and the colour channels are packed as in
                // Color24rgbTo16abgr.
                palette[i] = ImageTiler.Color24rgbTo16abgr(m_palette[i]);
            }
            return palette;
        }

        public void QuantizeTilesets(Color[] palette)
        {
            quantized = true;
            List<TileSet> tilesetsUsed = new List<TileSet>();
            int height = 0;
            int width = 0;
            // The first pass takes each distinct tileset once, summing widths and keeping the
            // tallest height, to size a strip that holds them side by side; e.g. 128x64 and
            // 256x128 bitmaps give a 384x128 strip.
            foreach (Tile t in m_uniqueTiles)
            {
                TileSet set = Editor.Instance.World.TileSets[t.tileSetID];
                if (!tilesetsUsed.Contains(set))
                {
                    tilesetsUsed.Add(set);
                    width += set.BaseBitmap.Width;
                    height = set.BaseBitmap.Height > height ? set.BaseBitmap.Height : height;
                }
            }

            if (tilesetsUsed.Count > 0)
            {
                if (palette == null)
                {
                    // Drawing every used tileset into one strip lets the octree quantizer see all
                    // their colours together, and the palette is read from the quantized strip's
                    // palette entries afterwards.
                    Bitmap palettizedBitmap = new Bitmap(width, height);
                    Graphics g = Graphics.FromImage(palettizedBitmap);
                    OctreeQuantizer octreeQuantizer = new OctreeQuantizer(256, 8);
                    width = 0;
                    foreach (TileSet set in tilesetsUsed)
                    {
                        g.DrawImageUnscaled(set.BaseBitmap, new Point(width, 0));
                        width += set.BaseBitmap.Width;
                    }
                    g.Dispose();
                    Bitmap strip = palettizedBitmap;
                    palettizedBitmap = octreeQuantizer.Quantize(palettizedBitmap);
                    strip.Dispose();
                    m_palette = palettizedBitmap.Palette.Entries;
                    palettizedBitmap.Dispose();
                }
                else
                {
                    m_palette = palette;
                }

                // All used tilesets go through one PaletteQuantizer, so they are quantized against
                // the same palette that the getters return.
                PaletteQuantizer paletteQuantizer = new PaletteQuantizer(m_palette);
                // quantize each set using the same palette
                foreach (TileSet set in tilesetsUsed)
                {
                    paletteQuantizer.Quantize(set.BaseBitmap);
                }
            }
        }

        public UInt16[] GetPalette15Bit()
        {
            if (quantized == false) throw new InvalidOperationException("Must call Quantize() before attempting to retrieve a palette");

            ushort[] palette = new ushort[m_palette.Length];
            for (int i = 0; i < m_palette.Length; i++)
            {
                palette[i] = ImageTiler.Color24rgbTo15bgr(m_palette[i]);
            }
            return palette;
        }

        public void Reduce()
        {
        }

        public Tile[] ConvertTiles(Layer layer)
        {
            return layer.Tiles;
        }

        public static UInt16 Color24rgbTo15bgr(Color c)
        {
            // Each channel keeps its top five bits: red in bits 0-4, green in bits 5-9 and blue in
            // bits 10-14; e.g. (255,128,0) gives 31 | 16<<5 = 0x021F.
            return (UInt16)((c.R >> 3) | ((c.G >> 3) << 5) | ((c.B >> 3) << 10));
        }

        public static UInt16 Color24rgbTo16abgr(Color c)
        {
            // Bit 15 is set only for fully opaque colours (A = 255), and any lower alpha clears
            // it.
            return (UInt16)(((c.A < 255 ? 0 : 1) << 15) | (c.R >> 3) | ((c.G >> 3) << 5) | ((c.B >> 3) << 10));
        }

        public static UInt16 Color32argbTo16abgr(Color c, byte threshold)
        {
            UInt16 result = (UInt16)((c.R >> 3) | ((c.G >> 3) << 5) | ((c.B >> 3) << 10));
            // Opacity here uses a caller-chosen cut-off; e.g. with threshold 128, A = 128 sets bit
            // 15 and A = 127 leaves it clear.
            if (c.A >= threshold) result = (UInt16)(result | (1 << 15));
            return result;
        }
    }
}
