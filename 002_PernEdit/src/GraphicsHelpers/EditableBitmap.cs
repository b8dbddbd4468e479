/*
 * A 32-bit ARGB picture that regions can be cut from. Every EditableBitmap owns its own
 * Format32bppArgb bitmap, copied from its source, so changing one (as TileSet.Init does with
 * MakeTransparent on each tile) leaves the source and the other regions alone.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PernEdit.GraphicsHelpers
{
    public class EditableBitmap
    {
        private Bitmap bitmap;

        /// <summary>
        /// A 32-bit ARGB copy of the whole of source.
        /// </summary>
        public EditableBitmap(Bitmap source)
            : this(source, new Rectangle(0, 0, source.Width, source.Height))
        {
        }

        private EditableBitmap(Bitmap source, Rectangle region)
        {
            bitmap = new Bitmap(region.Width, region.Height, PixelFormat.Format32bppArgb);
            BitmapData sourceData = source.LockBits(region, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, region.Width, region.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            // Copied a row at a time, since the two strides may differ.
            byte[] row = new byte[region.Width * 4];
            for (int y = 0; y < region.Height; y++)
            {
                Marshal.Copy(new IntPtr(sourceData.Scan0.ToInt64() + (long)y * sourceData.Stride), row, 0, row.Length);
                Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
            }
            bitmap.UnlockBits(data);
            source.UnlockBits(sourceData);
        }

        /// <summary>
        /// The picture, a Format32bppArgb bitmap of its own.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return bitmap; }
        }

        /// <summary>
        /// A new EditableBitmap holding a copy of the given region of this one.
        /// </summary>
        public EditableBitmap SubBitmap(Rectangle region)
        {
            return new EditableBitmap(bitmap, region);
        }
    }
}
