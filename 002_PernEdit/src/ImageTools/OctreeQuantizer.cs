/*
 * Finds a palette for an image with an octree. The first pass files every visible pixel under
 * the bits of its red, green and blue, one level per bit from the top bit down, maxColorBits
 * levels deep; each leaf sums the pixels that reach it. Then, while there are more leaves than the
 * palette may hold, the deepest nodes, fewest pixels first, fold their children into themselves. The
 * palette is the leaves' average colours, plus one fully transparent entry when the image has
 * fully transparent pixels, and the second pass gives each pixel the index of its leaf.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace PernEdit.ImageTools
{
	/// <summary>
	/// Quantizes an image to a palette made for it from an octree of its colours.
	/// </summary>
	public class OctreeQuantizer : Quantizer
	{
		/// <summary>
		/// Construct the octree quantizer
		/// </summary>
		/// <param name="maxColors">The most colours the palette may hold</param>
		/// <param name="maxColorBits">How many top bits of each channel tell colours apart</param>
		public OctreeQuantizer(int maxColors, int maxColorBits)
			: base(false)
		{
			_maxColors = maxColors;
			_maxColorBits = maxColorBits;
			_reducible = new List<Node>[maxColorBits];
			for (int level = 0; level < maxColorBits; level++)
				_reducible[level] = new List<Node>();
			_root = new Node();
			_root.Children = new Node[8];
			_reducible[0].Add(_root);
		}

		/// <summary>
		/// File a pixel in the octree
		/// </summary>
		/// <param name="pixel">The pixel to add</param>
		protected override unsafe void InitialQuantizePixel(Color32* pixel)
		{
			if (pixel->Alpha == 0)
			{
				_hasTransparent = true;
				return;
			}

			Node node = _root;
			node.PixelCount++;
			for (int level = 0; level < _maxColorBits && !node.IsLeaf; level++)
			{
				int child = ChildIndex(pixel, level);
				if (node.Children[child] == null)
				{
					Node created = new Node();
					if (level + 1 == _maxColorBits)
					{
						created.IsLeaf = true;
						_leafCount++;
					}
					else
					{
						created.Children = new Node[8];
						_reducible[level + 1].Add(created);
					}
					node.Children[child] = created;
				}
				node = node.Children[child];
				node.PixelCount++;
			}

			node.Alpha += pixel->Alpha;
			node.Red += pixel->Red;
			node.Green += pixel->Green;
			node.Blue += pixel->Blue;
		}

		/// <summary>
		/// Give the index of the pixel's leaf
		/// </summary>
		/// <param name="pixel">The pixel to quantize</param>
		protected override unsafe byte QuantizePixel(Color32* pixel)
		{
			if (pixel->Alpha == 0 && _hasTransparent)
				return (byte)_transparentIndex;

			Node node = _root;
			for (int level = 0; !node.IsLeaf; level++)
				node = node.Children[ChildIndex(pixel, level)];
			return (byte)node.PaletteIndex;
		}

		/// <summary>
		/// Fill the output palette with the leaves' average colours
		/// </summary>
		/// <param name="palette">The output bitmap's palette</param>
		protected override ColorPalette GetPalette(ColorPalette palette)
		{
			// The transparent entry takes one of the palette's places.
			Reduce(_hasTransparent ? _maxColors - 1 : _maxColors);

			List<Color> colors = new List<Color>();
			AddLeafColors(_root, colors);
			if (_hasTransparent)
			{
				_transparentIndex = colors.Count;
				colors.Add(Color.Transparent);
			}

			for (int index = 0; index < colors.Count; index++)
				palette.Entries[index] = colors[index];

			return palette;
		}

		/// <summary>
		/// Fold nodes into leaves until no more than maxLeaves are left
		/// </summary>
		private void Reduce(int maxLeaves)
		{
			for (int level = _maxColorBits - 1; level >= 0 && _leafCount > maxLeaves; level--)
			{
				// The deepest nodes have only leaves as children; those with the fewest pixels
				// change the image least when folded, so they go first.
				List<Node> nodes = _reducible[level];
				nodes.Sort((a, b) => a.PixelCount.CompareTo(b.PixelCount));
				int folded = 0;
				while (folded < nodes.Count && _leafCount > maxLeaves)
				{
					Node node = nodes[folded++];
					int children = 0;
					foreach (Node child in node.Children)
					{
						if (child == null)
							continue;
						node.Alpha += child.Alpha;
						node.Red += child.Red;
						node.Green += child.Green;
						node.Blue += child.Blue;
						children++;
					}
					node.Children = null;
					node.IsLeaf = true;
					_leafCount += 1 - children;
				}
				nodes.RemoveRange(0, folded);
			}
		}

		/// <summary>
		/// Number each leaf and add its average colour, in tree order
		/// </summary>
		private void AddLeafColors(Node node, List<Color> colors)
		{
			if (node.IsLeaf)
			{
				node.PaletteIndex = colors.Count;
				colors.Add(Color.FromArgb(
					(int)(node.Alpha / node.PixelCount),
					(int)(node.Red / node.PixelCount),
					(int)(node.Green / node.PixelCount),
					(int)(node.Blue / node.PixelCount)));
			}
			else if (node.Children != null)
			{
				foreach (Node child in node.Children)
				{
					if (child != null)
						AddLeafColors(child, colors);
				}
			}
		}

		/// <summary>
		/// Which of a node's eight children a pixel goes to at a level
		/// </summary>
		private static unsafe int ChildIndex(Color32* pixel, int level)
		{
			int shift = 7 - level;
			return (((pixel->Red >> shift) & 1) << 2) |
				(((pixel->Green >> shift) & 1) << 1) |
				((pixel->Blue >> shift) & 1);
		}

		/// <summary>
		/// A node of the octree; a leaf holds the sums of the pixels that reached it.
		/// </summary>
		private class Node
		{
			public bool IsLeaf;
			public Node[] Children;
			public int PixelCount;
			public long Alpha;
			public long Red;
			public long Green;
			public long Blue;
			public int PaletteIndex;
		}

		private int _maxColors;
		private int _maxColorBits;
		private Node _root;
		private List<Node>[] _reducible;
		private int _leafCount;
		private bool _hasTransparent;
		private int _transparentIndex;
	}
}
