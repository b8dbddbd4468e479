/*
 * Base of the quantizers: turns any image into a new 8-bit indexed bitmap of the same size. The
 * source is read as 32-bit ARGB; unless singlePass, every pixel first goes to
 * InitialQuantizePixel, then the output palette comes from GetPalette and every output pixel is
 * the index QuantizePixel gives for its source pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PernEdit.ImageTools
{
	/// <summary>
	/// Quantizes an image to an 8-bit indexed bitmap.
	/// </summary>
	public abstract class Quantizer
	{
		/// <summary>
		/// Construct the quantizer
		/// </summary>
		/// <param name="singlePass">True to skip the first pass over the pixels</param>
		public Quantizer(bool singlePass)
		{
			_singlePass = singlePass;
		}

		/// <summary>
		/// Quantize an image and return the resulting output bitmap
		/// </summary>
		/// <param name="source">The image to quantize</param>
		/// <returns>A quantized Format8bppIndexed version of the image</returns>
		public Bitmap Quantize(Image source)
		{
			int width = source.Width;
			int height = source.Height;
			Rectangle bounds = new Rectangle(0, 0, width, height);

			// A Bitmap is read as it is; any other image is first drawn into a 32-bit copy.
			Bitmap copy = source as Bitmap;
			if (copy == null)
				copy = new Bitmap(source);

			Bitmap output = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
			BitmapData sourceData = copy.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				if (!_singlePass)
					FirstPass(sourceData, width, height);

				// The palette object is a copy, so it is assigned back to take effect.
				output.Palette = GetPalette(output.Palette);

				SecondPass(sourceData, output, width, height, bounds);
			}
			finally
			{
				copy.UnlockBits(sourceData);
				if (copy != source)
					copy.Dispose();
			}
			return output;
		}

		/// <summary>
		/// Hand every pixel of the source to InitialQuantizePixel
		/// </summary>
		protected virtual unsafe void FirstPass(BitmapData sourceData, int width, int height)
		{
			byte* row = (byte*)sourceData.Scan0.ToPointer();
			for (int y = 0; y < height; y++)
			{
				Color32* pixel = (Color32*)row;
				for (int x = 0; x < width; x++, pixel++)
					InitialQuantizePixel(pixel);
				row += sourceData.Stride;
			}
		}

		/// <summary>
		/// Store the palette index of every source pixel in the output
		/// </summary>
		protected virtual unsafe void SecondPass(BitmapData sourceData, Bitmap output, int width, int height, Rectangle bounds)
		{
			BitmapData outputData = output.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try
			{
				byte* sourceRow = (byte*)sourceData.Scan0.ToPointer();
				byte* outputRow = (byte*)outputData.Scan0.ToPointer();
				for (int y = 0; y < height; y++)
				{
					Color32* pixel = (Color32*)sourceRow;
					byte* index = outputRow;
					for (int x = 0; x < width; x++, pixel++, index++)
						*index = QuantizePixel(pixel);
					sourceRow += sourceData.Stride;
					outputRow += outputData.Stride;
				}
			}
			finally
			{
				output.UnlockBits(outputData);
			}
		}

		/// <summary>
		/// Process a pixel in the first pass
		/// </summary>
		/// <param name="pixel">The pixel to look at</param>
		protected virtual unsafe void InitialQuantizePixel(Color32* pixel)
		{
		}

		/// <summary>
		/// Give the palette index of a pixel in the second pass
		/// </summary>
		/// <param name="pixel">The pixel to quantize</param>
		/// <returns>The index of the pixel's colour in the output palette</returns>
		protected abstract unsafe byte QuantizePixel(Color32* pixel);

		/// <summary>
		/// Fill the palette of the output bitmap
		/// </summary>
		/// <param name="palette">The output bitmap's palette</param>
		/// <returns>The palette to give the output bitmap</returns>
		protected abstract ColorPalette GetPalette(ColorPalette palette);

		private bool _singlePass;
	}
}
