/*
 * One 32-bit ARGB pixel as it lies in memory (blue, green, red, alpha), read through a pointer
 * into locked bitmap data. ARGB reads the same four bytes as one value, 0xAARRGGBB.
 */
using System;
using System.Runtime.InteropServices;

namespace PernEdit.ImageTools
{
	/// <summary>
	/// A pixel of a Format32bppArgb bitmap.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct Color32
	{
		/// <summary>
		/// Blue channel
		/// </summary>
		[FieldOffset(0)]
		public byte Blue;

		/// <summary>
		/// Green channel
		/// </summary>
		[FieldOffset(1)]
		public byte Green;

		/// <summary>
		/// Red channel
		/// </summary>
		[FieldOffset(2)]
		public byte Red;

		/// <summary>
		/// Alpha channel
		/// </summary>
		[FieldOffset(3)]
		public byte Alpha;

		/// <summary>
		/// The whole pixel as one value
		/// </summary>
		[FieldOffset(0)]
		public int ARGB;
	}
}
