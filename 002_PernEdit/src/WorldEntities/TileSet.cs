using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using PernEdit.GraphicsHelpers;
using PernEdit.WorldEntities;
using PernEdit.world;
using System.Runtime.Serialization;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

namespace PernEdit.WorldEntities
{
	/// <summary>
	/// Represents a tileset.  A tileset is comprised of square tiles
	/// displayed horizontally on the tileset bitmap.
	/// </summary>
	///

	[Serializable]
	public class TileSet:ISerializable, INotifyPropertyChanged, IDisposable
	{
		///////////////////
		//  Instance Variables                  ////////////////
		///////////////////
		private string name;
		private string fileName;
		private int tileHeight;
		private int tileWidth;
		private int width;
		private int height;
		private Bitmap tileGraphics;
		private Layer tileLayer;
		private List<Bitmap> tiles; //the cropped out tiles from the tile bitmap
		private List<EditableBitmap> editableTiles; //the tiles that support graphical changes
		int id;
		private Color? transparentColor;
		private static int idCount;

		private Bitmap m_bitmap; //duplicate of original bitmap in memory;

		public event EventHandler Disposing;

		public Bitmap BaseBitmap
		{
			get { return m_bitmap; }
		}

		public Color? TransparentColor
		{

			get { return transparentColor; }
			set { transparentColor = value; }
		}

		//////////////////////////////////////
		//  Public Properties               //
		//////////////////////////////////////

		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// A reference to the layer displaying all the
		/// tiles of this tileset
		/// </summary>
		public Layer TileLayer
		{
			get { return tileLayer; }
		}

		/// <summary>
		/// A collection of the unique tiles present in this tileset
		/// </summary>
		public List<Bitmap> Tiles
		{
			get { return tiles; }
		}


		/// <summary>
		/// Height of tiles in pixels
		/// </summary>
		public int TileHeight
		{
			get { return tileHeight; }
		}
		/// <summary>
		/// Width of tiles in pixels
		/// </summary>
		public int TileWidth
		{
			get { return tileWidth; }
		}
		/// <summary>
		/// Size of each tile in tiles
		/// </summary>
		public Size TileSize
		{
			get { return new Size(tileWidth, tileHeight); }
			set
			{
				tileHeight = value.Height;
				tileWidth = value.Width;
			}
		}

		/// <summary>
		/// Size of complete bitmap in pixels
		/// </summary>
		public Size Size
		{
			get { return new Size(width * tileWidth, height * tileHeight); }
		}

		/// <summary>
		/// Width of tileset in tiles
		/// </summary>
		public int Width
		{
			get { return width; }
		}
		/// <summary>
		/// Height of tileset in tiles
		/// </summary>
		public int Height
		{
			get { return height; }
		}

		public string FileName
		{
			get { return fileName; }
        }

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		/// <summary>
		/// Reference to the original large bitmap
		/// that all of the tiles are taken from.
		/// The bitmap that would be displayed if you scaled
		/// the bitmap down automatically to the required size
		/// </summary>
		public Bitmap TileGraphics
		{
			get { return tileGraphics; }
		}
		/////////////////////////////////////
		//  Constructors                   //
		/////////////////////////////////////

		public TileSet()
		{
			this.id = idCount;
			idCount++;
		}

		/// <param name="fileName">Path to the file containing the tileset graphics</param>
		/// <param name="tileSetName">The name of the tileset</param>
		/// <param name="tileHeight">The height of the individual tiles that make up the tileset</param>
		/// <param name="tileWidth">The width of the individual tiles that make up the tileset</param>

		public void Init(string fileName, string tileSetName, short tileHeight, short tileWidth)
		{
			this.fileName = fileName;
			try
			{
				tileGraphics = new Bitmap(Path.Combine(Editor.WorldDirectory, fileName));
			}
			catch (Exception exLoad)
			{
				try
				{
					tileGraphics = new Bitmap(fileName);
				}
				catch (Exception exLoadBackup)
				{
					MessageBox.Show("Graphic resource file paths not on same drive are hard coded.  A tileset has been moved or transfered to a different computer.  Please locate the graphics file: " + fileName);
					OpenFileDialog dialog = new OpenFileDialog();
					dialog.Multiselect = false;
					dialog.Filter = "All Supported|*.bmp;*.png|Bitmaps (.bmp)|*.bmp|Png |*.png";
					// Without a file chosen the tileset cannot be loaded, as the first try said.
					if (dialog.ShowDialog() != DialogResult.OK)
						throw;
					tileGraphics = new Bitmap(dialog.FileName);
					this.fileName = dialog.FileName;
				}
			}

			if (fileWatcher != null)
			{
				fileWatcher.Dispose();
			}
			string watchDir = "";
			if (Directory.Exists(Path.GetDirectoryName(this.fileName)))
			{
				watchDir = Path.GetDirectoryName(this.fileName);
			}
			else
			{
				watchDir = Path.GetDirectoryName(Path.Combine(Editor.WorldDirectory, this.fileName));
			}
			fileWatcher = new FileSystemWatcher(watchDir, Path.GetFileName(this.fileName));
			fileWatcher.Changed += new FileSystemEventHandler(fileWatcher_Changed);
			// Changes are handled on the editor's thread, which owns the bitmaps and forms.
			fileWatcher.SynchronizingObject = Editor.Instance;
			fileWatcher.EnableRaisingEvents = true;
			Init(tileGraphics, tileSetName, tileHeight, tileWidth);
		}

		void fileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			if (Editor.Instance.Config.AutoReloadTilesets)
			{
				try
				{
					Reload();
					Editor.Instance.RedrawViews();
				}
				catch
				{
				}

			}
		}

		public void Init(Bitmap bitmap, string tileSetName, short tileHeight, short tileWidth)
		{

			frmProgressBar fp = new frmProgressBar();
			tileGraphics = bitmap;
			m_bitmap = new Bitmap(tileGraphics);
			name = tileSetName;
			this.tileHeight = tileHeight;
			this.tileWidth = tileWidth;
			width = tileGraphics.Width / tileWidth;
			height = tileGraphics.Height / tileHeight;
			tiles = new List<Bitmap>();
			editableTiles = new List<EditableBitmap>();
			DialogResult result = DialogResult.OK;
			if (transparentColor.HasValue == false)
			{
				transparentColor = Editor.Instance.Config.TilesetAlphaColor;
			}
			Size tileSize = new Size(tileWidth, tileHeight);
			Rectangle rect = new Rectangle(new Point(0, 0), tileSize);
			short tileCounter = 0;
			short[] tilesInt = new short[height * width];

			fp.Range = height * width;
			fp.Text = "Converting " + tileSetName;
			fp.Show();

			if (tileGraphics.Palette.Entries.Length > 0)
			{
				Bitmap tileGraphicsNew = new Bitmap(tileGraphics.Width, tileGraphics.Height);
				tileGraphicsNew.SetResolution(tileGraphics.HorizontalResolution, tileGraphics.VerticalResolution);
				Graphics graphics = Graphics.FromImage(tileGraphicsNew);
				graphics.DrawImageUnscaled(tileGraphics, 0, 0);
				this.tileGraphics = tileGraphicsNew;
				graphics.Dispose();
				bitmap.Dispose();
			}
			Bitmap[] locTiles = new Bitmap[height * width];
			EditableBitmap[] locEditableTiles = new EditableBitmap[height * width];
			Point tilePoint = new Point(0, 0);
			EditableBitmap eb = new EditableBitmap(tileGraphics);
			m_bitmap.Dispose();
			m_bitmap = tileGraphics;

			for (int yy = 0; yy < height; yy++)
			{
				for (int xx = 0; xx < width; xx++)
				{
					tilePoint.X = xx * tileWidth;
					tilePoint.Y = yy * tileHeight;
					rect.Location = tilePoint;

					locEditableTiles[tileCounter] = eb.SubBitmap(rect);
					locTiles[tileCounter] = locEditableTiles[tileCounter].Bitmap;
					if (result == DialogResult.OK)
						locTiles[tileCounter].MakeTransparent(transparentColor.Value);
					fp.Progress += 1;
					tilesInt[tileCounter] = tileCounter++;
				}
			}
			tiles.AddRange(locTiles);
			editableTiles.AddRange(locEditableTiles);


			tileLayer = new Layer(tilesInt, width, height, this);
			string[] nameParts = name.Split("\\".ToCharArray());
			name = nameParts[nameParts.Length - 1];
			tileLayer.Name = name;
			if (result == DialogResult.OK)
				m_bitmap.MakeTransparent(transparentColor.Value);
			fp.Close();

		}
		/// <param name="fileName">Path to the file containing the tileset graphics</param>
		/// <param name="tileSetName">The name of the tileset</param>
		/// <param name="tileHeight">The height of the individual tiles that make up the tileset</param>
		/// <param name="tileWidth">The width of the individual tiles that make up the tileset</param>

		public TileSet(string fileName, string tileSetName, short tileHeight, short tileWidth)
		{
			this.id = idCount;
			idCount++;
			Init(fileName, tileSetName, tileHeight, tileWidth);
		}

		/// <summary>
		/// Returns a sublayer of the TileSet layer
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		public Layer GetLayer(int x, int y, int height, int width)
		{
			return TileLayer.GetLayer(x, y, width, height);
		}
		///////////////////
		//  Public Methods                      ////////////////
		///////////////////

		/// <returns>The name of the tileset</returns>
		public override string ToString()
		{
			return name;
		}

		///////////////////
		//  ISerializable                       ////////////////
		///////////////////

		public TileSet(SerializationInfo info, StreamingContext ctxt)
		{
			id = info.GetInt32("id");
			try
			{
				int transColor = info.GetInt32("transColor");
				transparentColor = Color.FromArgb(transColor);
			}
			catch
			{
				transparentColor = null;
			}
			Init(info.GetString("fileName"), info.GetString("name"), info.GetInt16("tileHeight"), info.GetInt16("tileWidth"));

		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				fileName = Editor.RelativePathTo(Path.GetDirectoryName(Editor.WorldDirectory), fileName);
			}
			catch (Exception noFault)
			{
				//do nothing...normal for tileset not on same drive as world file.
			}
			info.AddValue("fileName", fileName);
			info.AddValue("name", name);
			info.AddValue("tileWidth", this.tileWidth);
			info.AddValue("tileHeight", this.tileHeight);
			info.AddValue("id", id);
			if (transparentColor.HasValue)
			{
				info.AddValue("transColor", transparentColor.Value.ToArgb());
			}
		}

		///////////////////
		//  INotifyPropertyChanged Members           ////////////////
		///////////////////
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		private void UpdatedProperty(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(name));
		}

		FileSystemWatcher fileWatcher;

		public void Reload()
		{
			Bitmap newBitmap = new Bitmap(Path.Combine(Editor.WorldDirectory, this.fileName));
			if ((this.tileGraphics.Height != this.TileHeight && this.tileGraphics.Width != newBitmap.Width)
				|| (this.tileGraphics.Height > newBitmap.Height || this.tileGraphics.Width > newBitmap.Width))
			{
				MessageBox.Show("The new file has incompatible dimensions...tileset changes cannot be processed (tileset graphics cannot be made smaller, tileset width cannot be changed unless the tileset is only one tile in height");
				newBitmap.Dispose();
				return;
			}
			Bitmap oldGraphics = tileGraphics;
			List<Bitmap> oldTiles = tiles;
			Init(newBitmap,this.Name, (short)TileHeight, (short)TileWidth);
			oldGraphics.Dispose();
			oldTiles.ForEach(tile => tile.Dispose());
			foreach (Map m in Editor.Instance.World.Maps)
			{
				foreach (Layer l in m.Layers)
				{
					l.RerenderBitmap = true;
				}
			}
			TileLayer.RerenderBitmap = true;
		}

		public void Dispose()
		{
			//adjust all maps
			foreach (Map m in Editor.Instance.World.Maps)
			{
				foreach (Layer l in m.Layers)
				{
					for (int i = 0; i < l.Tiles.Length; i++)
					{
						if (l.Tiles[i].tileSetID == this.id)
							l.Tiles[i] = Tile.Empty;
						else if (l.Tiles[i].tileSetID > this.id)
							l.Tiles[i].tileSetID--;
					}
					l.RerenderBitmap = true;
					foreach (Undoer u in l.UndoStack)
					{
						for (int i = 0; i < u.OldLayer.Tiles.Length; i++)
						{
							if (u.OldLayer.Tiles[i].tileSetID == this.id)
								u.OldLayer.Tiles[i] = Tile.Empty;
							else if (u.OldLayer.Tiles[i].tileSetID > this.id)
								u.OldLayer.Tiles[i].tileSetID--;
						}
						for (int i = 0; i < u.NewLayer.Tiles.Length; i++)
						{
							if (u.NewLayer.Tiles[i].tileSetID == this.id)
								u.NewLayer.Tiles[i] = Tile.Empty;
							else if (u.NewLayer.Tiles[i].tileSetID > this.id)
								u.NewLayer.Tiles[i].tileSetID--;
						}
					}
				}
			}
			//adjust all tilesets
			foreach (TileSet ts in Editor.Instance.World.TileSets)
			{
				if (ts.id > this.id)
				{
					ts.id -= 1;
					for (int i = 0; i < ts.TileLayer.Tiles.Length; i++)
					{
						ts.TileLayer.Tiles[i].tileSetID = (short)ts.id;
					}
				}
			}
			Editor.Instance.World.TileSets.Remove(this);
			if (fileWatcher != null)
				fileWatcher.Dispose();
            if (Disposing != null)
                Disposing(this, null);
		}
	}

}
