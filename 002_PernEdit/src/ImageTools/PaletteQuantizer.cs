/*
 * Maps each pixel of an image to the index of the nearest colour in a fixed palette, and gives
 * that palette back for the output image. QuantizePixel gives transparent pixels the first fully
 * transparent palette entry and all other pixels the entry with the smallest squared RGB distance.
 * It caches each result by ARGB value in _colorMap, so a repeated colour costs one lookup.
 * GetPalette copies the fixed colours into the output palette.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;

namespace PernEdit.ImageTools
{
	/// <summary>
	/// Quantizes images to a fixed palette.
	/// </summary>
	public class PaletteQuantizer : Quantizer
	{
		/// <summary>
		/// Construct the palette quantizer
		/// </summary>
		/// <param name="palette">ArrayList of Color structures that represent
		/// the palette.</param>
		/// <remarks>Palette quantization only works with Format8bppIndexed
		/// pixel format</remarks>
		public PaletteQuantizer(ArrayList palette)
			: base(true)
		{
			_colorMap = new Hashtable();
			_colors = new Color[palette.Count];
			// The ArrayList must hold only Color values, or CopyTo into the Color array fails. The
			// entries are copied, so later changes to the list do not reach the quantizer.
			palette.CopyTo(_colors);
		}

		/// <summary>
		/// Construct the palette quantizer
		/// </summary>
		/// <param name="palette">Color[] of Color structures that represent
		/// the palette.</param>
		/// <remarks>Palette quantization only works with Format8bppIndexed
		/// pixel format</remarks>
		public PaletteQuantizer(Color[] palette)
			: base(true)
		{
			_colorMap = new Hashtable();
			// The array is kept by reference, so changing it later changes the palette, though
			// colours already in _colorMap keep their old indices.
			_colors = palette;
		}

		/// <summary>
		/// Process the pixel in the first pass of the algorithm
		/// </summary>
		/// <param name="pixel">The pixel to quantize</param>
		/// <remarks>
		/// In this algorithm, the pixel is converted to an Int32
		/// and used as a hashkey, and then search the color table
		/// using Euclidean distance and finding the least distance.
		/// This value is stored in the hashtable for fast
		/// table lookup.
		/// </remarks>
		protected override unsafe byte QuantizePixel(Color32* pixel)
		{
			byte paletteIndex = 0;
			int colorMatch = pixel->ARGB;

			// Check whether this color has already been mapped
			if (_colorMap.ContainsKey(colorMatch))
			{
				// Lookup the value for the new Color from the hashtable
				paletteIndex = (byte)_colorMap[colorMatch];
			}
			else
			{
				// Compute the nearest distance
				if (pixel->Alpha == 0) // Transparent
				{
					// Index 0 stays if no palette entry is fully transparent.
					for (int i = 0; i < _colors.Length; i++)
					{
						if (_colors[i].A == 0)
						{
							paletteIndex = (byte)i;
							break;
						}
					}
				}
				else
				{
					int leastDistance = int.MaxValue;
					int red = pixel->Red;
					int green = pixel->Green;
					int blue = pixel->Blue;
					// Loop through the entire palette, looking for the closest color match

					for (int index = 0; index < _colors.Length; index++)
					{
						Color paletteColor = _colors[index];

						int redDistance = paletteColor.R - red;
						int greenDistance = paletteColor.G - green;
						int blueDistance = paletteColor.B - blue;

						// Squared distance is enough to compare colours, and alpha is ignored. A
						// pixel of (10, 20, 30) is 100 + 400 + 900 = 1400 from black and 4 + 4 + 0
						// = 8 from (12, 18, 30), so the second entry wins. On a tie the earlier
						// entry stays because the test is strict.
						int distance = (redDistance * redDistance) +
							(greenDistance * greenDistance) +
							(blueDistance * blueDistance);

						if (distance < leastDistance)
						{
							paletteIndex = (byte)index;
							leastDistance = distance;

							// And if it's an exact match, exit the loop
							if (distance == 0)
								break;
						}
					}
				}
				_colorMap.Add(colorMatch, paletteIndex);
			}
			return paletteIndex;
		}

		/// <summary>
		/// Retrieve the palette for the quantized image
		/// </summary>
		/// <param name="palette">Any old palette, this is overrwritten</param>
		/// <returns>The new color palette</returns>
		/// <remarks>Since the palette is already provided, it is unchanged and
		/// merely copied to the output palette</remarks>
		protected override ColorPalette GetPalette(ColorPalette palette)
		{
			// palette.Entries needs at least as many slots as the fixed palette; slots past it
			// keep their old colours.
			for (int index = 0; index < _colors.Length; index++)
				palette.Entries[index] = _colors[index];

			return palette;
		}

		private Hashtable _colorMap;
		private Color[] _colors;
	}
}
