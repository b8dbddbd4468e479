/*
 * Checks the image tools: the octree and palette quantizers, ImageTiler's palettes and flip-aware
 * tile comparison, and the way TileSet cuts a source image into tiles. Picture builds a source
 * bitmap pixel by pixel from a colour function, and Indices reads the palette indices back out of
 * an 8-bit result so each pixel can be checked against its palette entry. Each test gets a fresh
 * Editor, because the tiler tests add tilesets to its world and the transparent key colour comes
 * from its Config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using PernEdit.GraphicsHelpers;
using PernEdit.ImageTools;
using PernEdit.WorldEntities;
using Xunit;

namespace PernEdit.Tests
{
    public class ImageToolsTests : IDisposable
    {
        Editor editor = new Editor();

        public void Dispose()
        {
            editor.Dispose();
        }

        static Bitmap Picture(int width, int height, Func<int, int, Color> colour)
        {
            // A bitmap made with only a size is 32-bit ARGB, so alpha can be set per pixel.
            Bitmap bitmap = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bitmap.SetPixel(x, y, colour(x, y));
            return bitmap;
        }

        /// <summary>
        /// The palette indices of an 8-bit indexed bitmap, row by row.
        /// </summary>
        static byte[] Indices(Bitmap bitmap)
        {
            // The bitmap is locked in its own 8-bit indexed format, so each byte is one palette
            // index.
            BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            byte[] indices = new byte[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
                Marshal.Copy(data.Scan0 + y * data.Stride, indices, y * bitmap.Width, bitmap.Width);
            bitmap.UnlockBits(data);
            return indices;
        }

        [Fact]
        public void OctreeQuantizerGivesAnIndexedBitmapOfTheColours()
        {
            Color[] colours = { Color.FromArgb(255, 0, 0), Color.FromArgb(0, 128, 0), Color.FromArgb(0, 0, 255), Color.FromArgb(200, 100, 50) };
            // The colour index is (x + 3y) mod 4, so each row starts shifted by three and all four
            // colours appear.
            Bitmap source = Picture(8, 6, (x, y) => colours[(x + 3 * y) % colours.Length]);

            // The first argument caps the palette size, as the 16-colour test below checks.
            Bitmap result = new OctreeQuantizer(256, 8).Quantize(source);

            Assert.Equal(PixelFormat.Format8bppIndexed, result.PixelFormat);
            Assert.Equal(source.Size, result.Size);
            foreach (Color c in colours)
                Assert.Contains(c.ToArgb(), result.Palette.Entries.Select(e => e.ToArgb()));
            byte[] indices = Indices(result);
            // With fewer colours than the cap, every pixel must map to an entry that matches it
            // exactly.
            for (int y = 0; y < source.Height; y++)
                for (int x = 0; x < source.Width; x++)
                    Assert.Equal(source.GetPixel(x, y).ToArgb(), result.Palette.Entries[indices[x + y * source.Width]].ToArgb());
        }

        [Fact]
        public void OctreeQuantizerKeepsToMaxColorsAndGivesTransparentPixelsATransparentEntry()
        {
            // 1024 colours, one pixel made transparent, reduced to 16 palette entries.
            Bitmap source = Picture(32, 32, (x, y) => x == 0 && y == 0 ? Color.Transparent : Color.FromArgb(x * 8, y * 8, 255 - x * 4));

            Bitmap result = new OctreeQuantizer(16, 8).Quantize(source);
            byte[] indices = Indices(result);

            Assert.True(indices.Distinct().Count() <= 16);
            // Besides the count, every index must lie within the 16-entry palette.
            Assert.True(indices.Max() < 16);
            // indices[0] is pixel (0, 0), the transparent one.
            Assert.Equal(0, result.Palette.Entries[indices[0]].A);
            for (int i = 1; i < indices.Length; i++)
            {
                Color entry = result.Palette.Entries[indices[i]];
                // Index i maps back to x = i mod 32 and y = i / 32.
                Color pixel = source.GetPixel(i % 32, i / 32);
                Assert.Equal(255, entry.A);
                // A folded leaf holds colours sharing their top bits, so its average stays close.
                Assert.True(Math.Abs(entry.R - pixel.R) < 128 && Math.Abs(entry.G - pixel.G) < 128 && Math.Abs(entry.B - pixel.B) < 128);
            }
        }

        [Fact]
        public void PaletteQuantizerMapsToTheNearestEntryAndTransparentToTheFirstTransparentEntry()
        {
            // Entries 1 and 3 both have alpha 0; entry 2 sits close to the first pixel.
            Color[] palette = { Color.Black, Color.FromArgb(0, 255, 255, 255), Color.FromArgb(12, 18, 30), Color.FromArgb(0, 1, 2, 3), Color.FromArgb(200, 200, 200) };
            Color[] pixels = { Color.FromArgb(10, 20, 30), Color.Transparent, Color.FromArgb(190, 210, 200), Color.Black };
            Bitmap source = Picture(pixels.Length, 1, (x, y) => pixels[x]);

            Bitmap result = new PaletteQuantizer(palette).Quantize(source);

            Assert.Equal(PixelFormat.Format8bppIndexed, result.PixelFormat);
            // (10, 20, 30) is closest to entry 2 at (12, 18, 30); the transparent pixel takes
            // entry 1, not entry 3; (190, 210, 200) takes entry 4; black takes entry 0.
            Assert.Equal(new byte[] { 2, 1, 4, 0 }, Indices(result));
            for (int i = 0; i < palette.Length; i++)
                Assert.Equal(palette[i].ToArgb(), result.Palette.Entries[i].ToArgb());
        }

        [Fact]
        public void ImageTilerQuantizesTheTilesetsIntoA15And16BitPalette()
        {
            // A tileset of three tiles, one in each of these colours.
            Color[] colours = { Color.FromArgb(255, 128, 0), Color.FromArgb(16, 200, 72), Color.FromArgb(40, 40, 248) };
            editor.World.AddTileset(TestSetup.TileSet(colours));
            ImageTiler tiler = new ImageTiler(false);

            // Passing null instead of a palette means the palette is built from the tilesets' own
            // colours.
            tiler.QuantizeTilesets(null);
            ushort[] palette15 = tiler.GetPalette15Bit();
            ushort[] palette16 = tiler.GetPalette16Bit();

            // Red, green and blue keep their top five bits, from bit 0 up; bit 15 marks opacity.
            foreach (Color c in colours)
            {
                // Worked example for (255, 128, 0): red 248 gives 31, green 128 gives 16 and blue
                // gives 0, so the entry is 31 + 16 × 32 = 543.
                int i = Array.FindIndex(palette15, p => (p & 31) << 3 == (c.R & 0xF8) && (p >> 5 & 31) << 3 == (c.G & 0xF8) && (p >> 10 & 31) << 3 == (c.B & 0xF8));
                Assert.True(i >= 0);
                // The 16-bit entry is the 15-bit one with bit 15 set.
                Assert.Equal(palette15[i] | 0x8000, palette16[i]);
            }
        }

        [Fact]
        public void ImageTilerPalettesNeedQuantizingFirstAndTakeTheCallersPalette()
        {
            editor.World.AddTileset(TestSetup.TileSet(Color.Red));
            ImageTiler tiler = new ImageTiler(false);
            // Both palette getters throw until QuantizeTilesets has been called.
            Assert.Throws<InvalidOperationException>(() => tiler.GetPalette15Bit());
            Assert.Throws<InvalidOperationException>(() => tiler.GetPalette16Bit());

            Color[] palette = { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(248, 0, 0), Color.FromArgb(0, 0, 248) };
            tiler.QuantizeTilesets(palette);

            // The caller's palette is kept as given, in order, including its transparent first
            // entry, and each entry is converted by the public static helpers.
            Assert.Equal(palette.Select(ImageTiler.Color24rgbTo15bgr), tiler.GetPalette15Bit());
            Assert.Equal(palette.Select(ImageTiler.Color24rgbTo16abgr), tiler.GetPalette16Bit());
        }

        [Fact]
        public void CompareTileMatchesTilesUnderEachFlip()
        {
            ImageTiler tiler = new ImageTiler(false);
            // An 8 by 8 tile, one byte a pixel, with no symmetry, and its mirrors.
            byte[] tile = Enumerable.Range(0, 64).Select(i => (byte)i).ToArray();
            // Builds a tile whose pixel i is taken from tile at the (x, y) returned by the given
            // function, where x = i mod 8 and y = i / 8.
            Func<Func<int, int, int>, byte[]> mirror = at => Enumerable.Range(0, 64).Select(i => tile[at(i % 8, i / 8)]).ToArray();
            byte[] h = mirror((x, y) => 7 - x + y * 8), v = mirror((x, y) => x + (7 - y) * 8), hv = mirror((x, y) => 7 - x + (7 - y) * 8);

            Assert.True(tiler.CompareTile(tile, (byte[])tile.Clone(), false, false));
            Assert.False(tiler.CompareTile(tile, h, false, false));
            Assert.Equal(new[] { true, true, true }, new[] { tiler.CompareTile(tile, h, true, false), tiler.CompareTile(tile, v, false, true), tiler.CompareTile(tile, hv, true, true) });
            // CompareTile matches only under exactly the flips that were applied; since all 64
            // values differ, the tile flipped both ways does not match itself.
            Assert.Equal(new[] { false, false, false }, new[] { tiler.CompareTile(tile, v, true, false), tiler.CompareTile(tile, hv, false, true), tiler.CompareTile(tile, tile, true, true) });
        }

        [Fact]
        public void TilesetIsCutIntoTilesWithItsTransparentColourMadeTransparent()
        {
            // The tileset's transparent key colour is taken from the editor's configuration.
            Color key = editor.Config.TilesetAlphaColor;
            // 24 by 16 pixels make 3 by 2 tiles of 8 by 8, and a single key pixel sits at (9, 10).
            Bitmap source = Picture(24, 16, (x, y) => x == 9 && y == 10 ? key : Color.FromArgb(x * 10, y * 10, 100));
            // The source colours are copied before Init, so the checks do not depend on whether
            // Init changes the source bitmap.
            Color[,] expected = new Color[24, 16];
            for (int y = 0; y < 16; y++)
                for (int x = 0; x < 24; x++)
                    expected[x, y] = source.GetPixel(x, y);

            TileSet set = new TileSet();
            set.Init(source, "cut", 8, 8);

            Assert.Equal(3, set.Width);
            Assert.Equal(2, set.Height);
            Assert.Equal(6, set.Tiles.Count);
            for (int t = 0; t < 6; t++)
            {
                Bitmap tile = set.Tiles[t];
                Assert.Equal(new Size(8, 8), tile.Size);
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                    {
                        // Tile t starts at column t mod 3 and row t / 3; for t = 4 that is (8, 8),
                        // so its pixel (1, 2) is the key pixel at (9, 10).
                        Color want = expected[(t % 3) * 8 + x, (t / 3) * 8 + y];
                        if (want.ToArgb() == key.ToArgb())
                            Assert.Equal(0, tile.GetPixel(x, y).A);
                        else
                            Assert.Equal(want.ToArgb(), tile.GetPixel(x, y).ToArgb());
                    }
            }
            // The key pixel is clear in the whole-set bitmap as well, not only in the cut tile.
            Assert.Equal(0, set.BaseBitmap.GetPixel(9, 10).A);
        }

        [Fact]
        public void IndexedTilesetIsCutAsItsColours()
        {
            Color[] colours = { Color.FromArgb(255, 128, 0), Color.FromArgb(16, 200, 72) };
            // Read back as an 8-bit PNG, as a tileset file would be.
            MemoryStream file = new MemoryStream();
            // The image is saved as PNG and read back so that the tileset gets an 8-bit indexed
            // source, as the assertion below checks.
            new OctreeQuantizer(256, 8).Quantize(TestSetup.Tiles(colours)).Save(file, ImageFormat.Png);
            Bitmap indexed = new Bitmap(file);
            Assert.Equal(PixelFormat.Format8bppIndexed, indexed.PixelFormat);

            TileSet set = new TileSet();
            set.Init(indexed, "indexed", 8, 8);

            Assert.Equal(2, set.Tiles.Count);
            for (int t = 0; t < 2; t++)
            {
                Assert.Equal(PixelFormat.Format32bppArgb, set.Tiles[t].PixelFormat);
                // Indexed tiles come out as 32-bit ARGB with their palette colours; (3, 5) is
                // simply a pixel inside each tile.
                Assert.Equal(colours[t].ToArgb(), set.Tiles[t].GetPixel(3, 5).ToArgb());
            }
        }
    }
}
