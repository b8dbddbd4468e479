/*
 * Holds one layer of tiles as a flat row-major array, where cell x, y sits at x + y * width,
 * together with its tile size in pixels, and renders it through cached bitmaps. Stamp writes a
 * brush layer into the grid, first trimming it with GetLayer or growing the grid with Resize, and
 * records the overwritten tiles in an Undoer. When a render is cached, Stamp also draws the brush
 * straight onto it. The changed and rerenderBitmap flags, the cached bitmap, m_graphics and
 * lastRenderedRectangle are shared by both GetBitmap overloads and by Stamp, so every edit must
 * set a flag for the next render to rebuild. Undo and Redo move Undoer entries between two stacks,
 * and the property setters raise PropertyChanged only when a value really changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using PernEdit;
using System.Runtime.Serialization;
using System.ComponentModel;
namespace PernEdit.WorldEntities
{
    /// <summary>
    /// The ISerializable constructor and GetObjectData decide what is saved. Fields not written
    /// there, such as alpha, order, sizeLocked and the undo stacks, come back at their initial
    /// values after loading.
    /// </summary>
    [Serializable]
    [DefaultProperty("Name")]
    public class Layer : ISerializable, INotifyPropertyChanged
    {
        string name;
        /// <summary>
        /// Tile dimensions are in pixels, while width and height below count tiles, so the layer's
        /// pixel size is their product (see Size).
        /// </summary>
        int tileWidth = 0;
        int tileHeight = 0;
        int height = 0;
        int width = 0;
        int order;
        /// <summary>
        /// The last rendered image is either the viewport from GetBitmap(x, y, width, height) or
        /// the whole layer from GetBitmap(); each new render disposes the previous one.
        /// </summary>
        Bitmap bitmap;
        bool locked = false;
        /// <summary>
        /// Both flags start true, so the first GetBitmap call always renders. Edits set changed,
        /// while rerenderBitmap also tells Stamp not to draw into the cached image because the grid
        /// no longer matches it (after Resize or UnStamp).
        /// </summary>
        bool changed = true;
        bool rerenderBitmap = true;
        float alpha = 1.0f;
        /// <summary>
        /// This Graphics draws over the cached bitmap and is set by the GetBitmap overloads; Stamp
        /// draws brushes through it only while rerenderBitmap is false.
        /// </summary>
        Graphics m_graphics = null;
        /// <summary>
        /// Pixel rectangle of the last render, a viewport or the whole layer; it is the cache key
        /// for both GetBitmap overloads and the origin Stamp subtracts to place brushes in
        /// viewport coordinates.
        /// </summary>
        Rectangle lastRenderedRectangle = new Rectangle();


        //Undo
        Stack<Undoer> undoStack = new Stack<Undoer>();
        /// <summary>
        /// Entries popped by Undo are pushed here, and every UndoPush empties it, so redo is only
        /// possible straight after undoing.
        /// </summary>
        protected Stack<Undoer> redoStack = new Stack<Undoer>();
        //Tiles that make up the image
        protected Tile[] tiles;

        public float Alpha
        {
            get { return alpha; }
            // Setting a different value marks the layer changed, so the next GetBitmap call
            // rebuilds its image.
            set { if (alpha != value) { alpha = value; changed = true; UpdatedProperty("Alpha"); } }
        }
        public Stack<Undoer> UndoStack
        {
            get
            {
                return undoStack;
            }
        }
        public bool RerenderBitmap
        {
            get { return rerenderBitmap; }
            // This setter also sets changed, so assigning false does not by itself let GetBitmap
            // reuse its cache; only a completed render clears both flags.
            set { rerenderBitmap = value; changed = true; }
        }
        public bool Changed
        {
            get { return changed; }
        }
        bool sizeLocked = true;
        /// <summary>
        /// When true, Stamp trims brushes that cross an edge even if its clip argument is false, so
        /// the grid never grows through stamping.
        /// </summary>
        [Description("If true will prevent a layer from resizing when a brush is stamped outside its boundries"), Category("Display")]
        public bool SizeLocked 
        {
            get { return sizeLocked; }
            set { if (sizeLocked != value) { sizeLocked = value; UpdatedProperty("SizeLocked"); } }
        }
        [Description("Name of the layer"), Category("Display")]
        public string Name 
        {
            get { return name; }
            // Both the comparison and the stored value use the trimmed text, so setting " Ground "
            // over "Ground" raises no event; a null value throws at Trim.
            set { if (name != value.Trim()) { name = value.Trim(); UpdatedProperty("Name"); } }
        }
        /// <summary>
        /// Only Stamp checks this flag and returns without changes; UnStamp and Resize still write
        /// to a locked layer.
        /// </summary>
        [Category("Display"), Description("Enables or prevents stamping to the current layer")]
        public bool Locked
        {
            get { return locked; }
            set { if (locked != value) { locked = value;  UpdatedProperty("Locked"); } }
        }
        bool visible = true;
        [Description("Determines if the layer will be rendered"), Category("Display")]
        public bool Visible
        {
            get { return visible; }
            set { if (visible != value) { changed = true; visible = value; UpdatedProperty("Visible"); } }
        }
        [Description("Width of the tile in pixels"), Category("Measure"), ReadOnly(true)]
        public int TileWidth
        {
            get { return tileWidth; }
        }
        [Category("Measure"), Description("Height of the tile in pixels"), ReadOnly(true)]
        public int TileHeight
        {
            get { return tileHeight; }
        }
        [ReadOnly(true), Description("Size of the tile in pixels"), Category("Measure")]
        public Size TileSize
        {
            get
            {
                return new Size(tileWidth, tileHeight);
            }
            // Only the stored dimensions change: existing tiles and the cached image are left as
            // they are, and no rerender is flagged.
            set
            {
                tileHeight = value.Height;
                tileWidth = value.Width;
                UpdatedProperty("TileSize");
            }
        }
        [ReadOnly(true), Description("Size of the layer in pixels"), Category("Measure")]
        public Size Size
        { 
            get 
            { 
                // Pixel size is tile count times tile size; for example, 20 by 15 tiles of 16 by
                // 16 pixels gives 320 by 240.
                return new Size(width * tileWidth, height * tileHeight);
            } 
        }
        [Category("Measure"), Description("Width of the layer in tiles"), ReadOnly(true)]
        public int Width 
        { 
            get { return width; } 
        }
        [ReadOnly(true), Category("Measure"), Description("Height of the layer in pixels")]
        public int Height 
        { 
            // Returns the number of tile rows, just as Width returns the number of columns.
            get { return height; } 
        }
        [ReadOnly(true), Category("Tiles"), Description("Tiles contained in the layer")]
        public Tile[] Tiles { get { return tiles; } }
        /// <summary>
        /// Create a new Layer
        /// </summary>
        /// <param name="width">Width of the layer in tiles</param>
        /// <param name="height">Height of the layer in tiles</param>
        public Layer(string layerName, int width, int height, int tileWidth, int tileHeight)
        {
            // Every cell starts as Tile.Empty, and the name is stored untrimmed, unlike with the
            // Name setter.
            this.name = layerName;
          
            this.height = height;
            this.width = width;
            this.tileHeight = tileHeight;
            this.tileWidth = tileWidth;
            tiles = new Tile[height * width];
            for (int index = 0; index < tiles.Length; index++)
            {
                tiles[index] = Tile.Empty;
            }
        }
        /// <summary>
        /// Builds a layer from tile indexes in one tile set, row-major like the tiles array. The
        /// name stays null, and the loop below runs over the length of the short array.
        /// </summary>
        public Layer(short[] tiles, int width, int height, TileSet tileSet)
        {
            this.height = height;
            this.width = width;
            this.tileHeight = tileSet.TileHeight;
            this.tileWidth = tileSet.TileWidth;

            this.tiles = new Tile[height * width];
            for (int index = 0; index < tiles.Length; index++)
            {
                // A value at or beyond the set's tile count leaves its cell null. A negative value
                // passes this check and gives an empty cell, since rendering skips negative
                // indexes.
                if (tiles[index] < tileSet.Tiles.Count)
                {
                    this.tiles[index] = new Tile();
                    this.tiles[index].index = tiles[index];
                    this.tiles[index].tileSetID = (short)tileSet.Id;
                    this.tiles[index].hflip = false;
                    this.tiles[index].vflip = false;
                }
            }
        }

        [Description("Determines the render order of the layer (currently has no effect)")]
        public int Order
        {
            get { return order; }
            set { if (order != value) { order = value; UpdatedProperty("Order"); } }
        }
        #region Flip
        /// <summary>
        /// Flips the layer horizontally and/or vertically
        /// </summary>
        public void Flip(bool horizontal, bool vertical)
        {
            // Swaps column x with column width - 1 - x in every row; with an odd width the middle
            // column stays put, e.g. width 5 swaps 0 with 4 and 1 with 3.
            if (horizontal)
            {
                Tile temp;
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width / 2; x++)
                    {
                        temp = tiles[x + (y * width)];
                        tiles[x + (y * width)] = tiles[width - x - 1 + (y * width)];
                        tiles[width - x - 1 + (y * width)] = temp;
                    }
                }
            }
            if (vertical)
            {
                Tile temp;
                // Applies the same swap to rows, pairing row y with row height - 1 - y.
                for (int y = 0; y < height / 2; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        temp = tiles[x + (y * width)];
                        tiles[x + (y * width)] = tiles[x + ((height - y - 1) * width)];
                        tiles[x + ((height - y - 1) * width)] = temp;
                    }
                }
            }
            // Moving cells alone mirrors the layout but not each tile's picture, so each tile's
            // flip flags are toggled too; XOR means a second identical Flip restores them. No undo
            // entry is recorded.
            for (int i = 0; i < tiles.Length; i++)
            {
                tiles[i].vflip ^= vertical;
                tiles[i].hflip ^= horizontal;
            }
            changed = true;
        }
        #endregion
        #region Render        
        public void RenderGL(int x, int y, int width, int height)
        {
        }
        /// <summary>
        /// Returns a bitmap of the layer the size of the vissible size of the editor (the vissible rectable)
        /// </summary>
        /// <param name="x">The x coordinated to render from</param>
        /// <param name="y">The y coordent to render from</param>
        /// <param name="width">The width of the area to render</param>
        /// <param name="height">The height of the area to render</param>
        /// <returns></returns>
        public Bitmap GetBitmap(int x, int y, int width, int height)
        {
            // Arguments are in pixels. The cached bitmap is returned only when the same rectangle
            // is requested again and neither flag is set.
            Rectangle r = new Rectangle(x, y, width, height);
            if (r == lastRenderedRectangle && !changed && !rerenderBitmap)
                return bitmap;
            lastRenderedRectangle = r;
            // Bitmap rejects zero or negative sizes, so an empty viewport still yields a 1 by 1
            // image, and a sub-layer of at least one tile.
            if (height <= 0)
                height = 1;
            if (width <= 0)
                width = 1;
            // Converts to a tile window: first column and row, and a count rounded up that also
            // covers the offset into the first tile. Example with 16-pixel tiles, x 40 and width
            // 100: start column 2 and (100 + 8 + 15) / 16 = 7 columns, covering pixels 32 to 144.
            // Drawing at offset -8 puts pixel 40 at the image's left edge, so the whole 100
            // pixels are covered.
            int firstColumn = x / TileWidth;
            int firstRow = y / TileHeight;
            int columns = (width + x % TileWidth + TileWidth - 1) / TileWidth;
            int rows = (height + y % TileHeight + TileHeight - 1) / TileHeight;
            // GetLayer fills cells outside the grid with index -1, so a window reaching past the
            // right or bottom edge renders those parts as transparent.
            Layer windowLayer = GetLayer(firstColumn, firstRow, columns, rows);
            Bitmap viewportBitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
            Graphics g = Graphics.FromImage(viewportBitmap);
            // The sub-layer renders into its own bitmap, released once it is drawn; only the
            // composed viewport image is kept here.
            g.DrawImage(windowLayer.GetBitmap(), new Point(-(x % TileWidth), -(y % TileHeight)));
            windowLayer.m_graphics.Dispose();
            windowLayer.bitmap.Dispose();
            if (m_graphics != null)
                m_graphics.Dispose();
            if (bitmap != null)
                bitmap.Dispose();
            bitmap = viewportBitmap;
            changed = false;
            rerenderBitmap = false;
            // Keeping this Graphics lets Stamp draw later brushes straight onto the viewport
            // image.
            m_graphics = g;
            return bitmap;
        }
        /// <summary>
        /// Returns a bitmap representing the layer
        /// </summary>
        /// <returns>A bitmap</returns>
        public Bitmap GetBitmap()
        {
            // Shares the cache with the viewport overload, so whichever overload ran last owns
            // bitmap and m_graphics; the whole layer's pixel rectangle is its cache key.
            Rectangle r = new Rectangle(0, 0, width * tileWidth, height * tileHeight);
            if (r == lastRenderedRectangle && !rerenderBitmap && !changed)
                return bitmap;
            lastRenderedRectangle = r;
            if (m_graphics != null)
                m_graphics.Dispose();
            if (bitmap != null)
                bitmap.Dispose();          
            bitmap = new Bitmap(width * tileWidth, height * tileHeight, PixelFormat.Format32bppPArgb);
            m_graphics = Graphics.FromImage(bitmap);

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Tile t = tiles[x + ((y) * width)];
                    // Negative indexes mark empty cells, which leave transparent pixels.
                    if (t.index >= 0)
                    {
                        // Tile sets are looked up through the editor's world by each tile's
                        // tileSetID.
                        TileSet tileSet = Editor.Instance.World.TileSets[t.tileSetID];
                        if (t.hflip || t.vflip)
                        {
                            // Flipping a clone of the tile leaves the tile set's own image as it
                            // was. Both flags give a 180-degree rotation, which equals
                            // mirroring on both axes; vertical alone uses Rotate180FlipX, which
                            // equals a vertical mirror.
                            Bitmap flipTile = (Bitmap)tileSet.Tiles[t.index].Clone();
                            if (t.vflip && t.hflip)
                                flipTile.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            else if (t.hflip)
                                flipTile.RotateFlip(RotateFlipType.RotateNoneFlipX);
                            else if (t.vflip)
                                flipTile.RotateFlip(RotateFlipType.Rotate180FlipX);
                            m_graphics.DrawImageUnscaled(flipTile, x * tileWidth, y * tileHeight);
                            flipTile.Dispose();
                        }
                        else
                        {
                            m_graphics.DrawImageUnscaled(tileSet.Tiles[t.index], x * tileWidth, y * tileHeight);
                        }
                        
                    }
                }
            }

            changed = false;
            rerenderBitmap = false;
            return bitmap;
        }
        #endregion
        #region Stamp
        /// <summary>
        /// Stamps the current data onto a layer, clipping it if it exceeds the boundries of the layer
        /// </summary>
        /// <param name="fromLayer">The layer to copy</param>
        /// <param name="x">The x coordinate to place at in tiles</param>
        /// <param name="y">the y coordenate to place at in tiles</param>
        public void Stamp(Layer fromLayer, int x, int y, bool clip)
        {
            // By default the stamp is recorded for undo, and empty brush cells do not overwrite
            // the layer.
            Stamp(fromLayer, x, y, clip, true);
        }
        /// <summary>
        /// Stamps the current data onto a layer, clipping it or resizing the layer if it exceeds the boundries of the layer
        /// </summary>
        /// <param name="fromLayer">The layer to copy</param>
        /// <param name="x">The x coordinate to place at in tiles</param>
        /// <param name="y">the y coordenate to place at in tiles</param>
        public void Stamp(Layer fromLayer, int x, int y, bool clip, bool updateUndo, bool stampEmptyTiles)
        {
            // A locked layer ignores stamps without any message; a tile size mismatch is reported
            // and also changes nothing.
            if (locked)
                return;
            if (tileWidth != fromLayer.tileWidth || tileHeight != fromLayer.tileHeight)
            {
                MessageBox.Show("You are attempting to stamp a brush onto a layer of different tile size");
                return;
            }
            #region Clipping Or Resize
            int stampHeight = fromLayer.height;
            int stampWidth = fromLayer.width;
            // Clip path: trims the brush to the grid and keeps the layer size. Example: a 4-wide
            // brush at x -1 gives xOffset 1, stampWidth 3 and x 0, so brush columns 1 to 3 land in
            // layer columns 0 to 2.
            if (clip || sizeLocked)
            {
                int xOffset = 0;
                int yOffset = 0;
                bool clipped = false;
                if (x < 0)  //goes left off of map
                {
                    stampWidth = fromLayer.width + x; //chop the left over hanging tiles
                    xOffset = -x; //and move it over
                    x = 0; //Down to the edge of the map
                    clipped = true;
                }
                if (y < 0) // goes beyond top
                {
                    stampHeight = fromLayer.height + y; //chop the top over hanging tiles
                    yOffset = -y; //Move it up

                    y = 0; //Down to the edge of the map
                    clipped = true;
                }
                // These tests use the full brush size and the already shifted position. The >=
                // also fires when the brush ends exactly at the edge; stampHeight then equals the
                // brush height, so the clipped copy matches the original.
                if (fromLayer.height + y >= height) // Goes beyond bottom
                {
                    stampHeight = height - y; //chop the bottom over hanging tiles
                    clipped = true;
                }
                if (fromLayer.width + x >= width) //Goes beyond right
                {
                    stampWidth = width - x; //chop the right over hanging tiles
                    clipped = true;
                }
                //Give up
                if (stampWidth <= 0 || stampHeight <= 0)
                    return;
                //Clip The Stamping Layer
                if(clipped)
                    fromLayer = fromLayer.GetLayer(xOffset, yOffset, stampWidth, stampHeight);
            }
            else if (fromLayer.height + y > height || fromLayer.width + x > width || y < 0 || x < 0)
            {
                // Grow path, taken only when clip and SizeLocked are both false and the brush
                // crosses an edge. Example: in a 10 by 8 layer, a 3-wide brush at x -2 makes the
                // layer 12 wide, moves existing tiles right by 2 and places the brush at x 0.
                int newLayerWidth = width;
                int newLayerHeight = height;
                int offsetX = 0, offsetY = 0;

                //Deal with going off the top
                if (y < 0)
                {
                    // Growing up or left shifts every existing tile, and the resize is not put on
                    // the undo stack, so the user is asked first. Cancel clears both undo and redo
                    // stacks and returns with the layer unchanged.
                    offsetY = -y;
                    newLayerHeight = height - y;
                    y = 0;

                    if (MessageBox.Show("This action cannot be undone", "Warning", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        UndoInvalidate();
                        return;
                    }
                }
                else if (fromLayer.height + y > height)
                {
                    offsetY = 0;
                    // Growing down or right keeps existing tiles in place and only extends the
                    // grid to the brush's far edge.
                    newLayerHeight = fromLayer.height + y;
                }
                #region Fix X
                //Deal with moving off to the left
                if (x < 0)
                {
                    offsetX = -x;
                    newLayerWidth = width - x;
                    x = 0;

                    if (MessageBox.Show("This action cannot be undone", "Warning", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        UndoInvalidate();
                        return;
                    }
                }
                else if (fromLayer.width + x > width)
                {
                    offsetX = 0;
                    newLayerWidth = fromLayer.width + x;
                }
                // Resize sets rerenderBitmap, so the brush is not drawn into the cached image
                // below.
                Resize(newLayerWidth, newLayerHeight, offsetX, offsetY);
            }
            #endregion
            #endregion
            // Undo snapshots: oldLayer receives the layer's tiles under the stamp area before they
            // are overwritten, and newLayer receives the brush tiles. Both are stampWidth wide,
            // which equals fromLayer's width once clipping or growing is done.
            Layer oldLayer = new Layer("temp", stampWidth, stampHeight, fromLayer.tileWidth, fromLayer.tileHeight);
            Layer newLayer = new Layer("temp", stampWidth, stampHeight, fromLayer.tileWidth, fromLayer.tileHeight);

            #region stamping
            for (int yy = 0; yy < stampHeight; yy++)
            {
                for (int xx = 0; xx < stampWidth; xx++)
                {
                    oldLayer.tiles[xx + yy * stampWidth] = new Tile(tiles[xx + x + ((yy + y) * width)]);
                    newLayer.tiles[xx + yy * stampWidth] = new Tile(fromLayer.tiles[xx + yy * fromLayer.width]);

                    // Brush cells with a negative index are transparent and keep the tile beneath
                    // unless stampEmptyTiles is set; the snapshots still cover every cell.
                    if (fromLayer.tiles[xx + yy * fromLayer.width].index >= 0 ||stampEmptyTiles)
                    {
                        tiles[xx + x + ((yy + y) * width)] = new Tile(fromLayer.tiles[xx + yy * fromLayer.width]);
                    }
                }
            }
            // With a current render, paints the brush image into it at its position relative to
            // the last viewport. rerenderBitmap starts true, and the GetBitmap overloads set
            // m_graphics whenever they clear it.
            if (!rerenderBitmap)
            {
                m_graphics.DrawImageUnscaled(fromLayer.GetBitmap(), new Point(x * tileWidth - lastRenderedRectangle.X, y * tileHeight - lastRenderedRectangle.Y));
            }
            #endregion
            // changed is still set, so the next GetBitmap call renders the grid again from the
            // tiles.
            changed = true;
            // The undo entry uses the clipped or shifted position, so it refers to the cells
            // actually written.
            if (updateUndo)
                UndoPush(new Undoer(x, y, oldLayer, newLayer, this, stampEmptyTiles));
        }
        public void Stamp(Layer fromLayer, int x, int y, bool clip, bool updateUndo)
        {
            Stamp(fromLayer, x, y, clip, updateUndo, false);
        }
        /// <summary>
        /// Stamps the given tiles back onto the layer
        /// </summary>
        /// <param name="oldLayer">The layer to copy</param>
        /// <param name="x">The x coordinate to place at in tiles</param>
        /// <param name="y">the y coordenate to place at in tiles</param>
        public void UnStamp(Layer oldLayer, int x, int y, bool stampInvalidTiles)
        {           
            // Writes a snapshot back at x, y with no bounds or lock check, so the region must lie
            // inside the grid. Unlike Stamp, tiles are assigned from the snapshot as they are
            // rather than through Tile's constructor. rerenderBitmap is set because nothing is
            // drawn into the cached image.
            rerenderBitmap = true;
            for (int yy = 0; yy < oldLayer.height; yy++)
            {
                for (int xx = 0; xx < oldLayer.width; xx++)
                {
                    if (oldLayer.tiles[xx + yy * oldLayer.width].index >= 0 || stampInvalidTiles)
                    {
                        tiles[xx + x + ((yy + y) * width)] = oldLayer.tiles[xx + yy * oldLayer.width];
                    }
                }
            }
            changed = true;
        }
        #endregion
        #region Resize/scale        
        public void Resize(int width, int height)
        {
            // Keeps the top-left corner: shrinking crops the right and bottom, and growing adds
            // empty tiles. Example: resizing 10 by 8 to 6 by 8 keeps columns 0 to 5.
            Resize(width, height, 0, 0);
        }
        /// <summary>
        /// Resizes a layer to be the new width
        /// </summary>
        /// <param name="width">The witdh</param>
        /// <param name="height">The height</param>
        public void Resize(int width, int height, int offsetX, int offsetY)
        {
            rerenderBitmap = true;
            // Builds the new grid by stamping this layer into an empty layer of the new size, with
            // clipping and no undo; the offsets move old tiles right or down.
            Layer resizedLayer = new Layer("temp", width, height, tileWidth, tileHeight);
            resizedLayer.Stamp(this, offsetX, offsetY, true, false);
            // The new dimensions are stored right after the tiles are swapped in, and the size
            // change is raised.
            tiles = resizedLayer.tiles;
            this.width = width;
            this.height = height;
            RerenderBitmap = true;
            UpdatedProperty("Size");
        }
        #endregion
        #region Get Sub Layer
        public Layer GetLayer(int x, int y, int width, int height)
        {
            // Copies a window of width by height tiles starting at x, y into a new layer with the
            // same tile size. Cells outside this grid get index -1, so the window may extend past
            // any edge. Each cell is a new Tile with its fields assigned, so edits to the
            // sub-layer leave this layer alone.
            Layer subLayer = new Layer(name + "Sub Layer", width, height, tileWidth, tileHeight);
            for (int yy = 0; yy < height; yy++)
                for (int xx = 0; xx < width; xx++)
                {
                    if (xx + x >= this.width || yy + y >= this.height || xx + x < 0 || yy + y < 0)
                    {
                        subLayer.tiles[xx + (yy * width)] = new Tile();
                        subLayer.tiles[xx + (yy * width)].index = -1;
                    }
                    else
                    {
                        subLayer.tiles[xx + (yy * width)] = new Tile();
                        subLayer.tiles[xx + (yy * width)].index = tiles[x + xx + ((y + yy) * this.width)].index;
                        subLayer.tiles[xx + (yy * width)].vflip = tiles[x + xx + ((y + yy) * this.width)].vflip;
                        subLayer.tiles[xx + (yy * width)].hflip = tiles[x + xx + ((y + yy) * this.width)].hflip;
                        subLayer.tiles[xx + (yy * width)].tileSetID = tiles[x + xx + ((y + yy) * this.width)].tileSetID;
                    }
                }
            return subLayer;
        }
        public Layer GetLayer(Rectangle bounds)
        {
            return GetLayer(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }
        public Layer GetLayer()
        {
            return GetLayer(0, 0, width, height);
        }
        #endregion
        #region Misc
        public override bool Equals(object obj)
        {
            // Equality is reference identity only.
            if (obj == this)
                return true;
            return false;
        }
        public override int GetHashCode()
        {
            // The hash follows Order, which is settable, so Order must not change while the layer
            // is held in a hashed collection; equal layers are the same object and so share a
            // hash.
            return order.GetHashCode();
        }
        #endregion 

        public override string ToString()
        {
            // Returns the name, which is null for layers built from a short array.
            return name;
        }
        #region Undo
        public void UndoPush(Undoer undo)
        {
            // A new edit starts a fresh branch, so the redo history is dropped.
            undoStack.Push(undo);
            redoStack.Clear();
        }
        public void UndoInvalidate()
        {
            // Clears both histories; Stamp does this when the user cancels growing the layer up or
            // left.
            undoStack.Clear();
            redoStack.Clear();
        }
        public bool Undo()
        {
            // Returns whether more undo entries remain, not whether one was applied, so undoing
            // the only entry succeeds and returns false.
            if (undoStack == null || undoStack.Count < 1)
                return false;
            Undoer undo = undoStack.Pop();
            undo.Undo();
            redoStack.Push(undo);
            changed = true;
            return undoStack.Count > 0;
        }
        public bool Redo()
        {
            // Mirrors Undo: the entry is replayed and moved back to the undo stack, and the result
            // tells whether more redo entries remain.
            if (redoStack == null || redoStack.Count < 1)
                return false;
            Undoer undo = redoStack.Pop();
            undo.Redo();
            undoStack.Push(undo);
            changed = true;
            return redoStack.Count > 0;
        }
        #endregion
        #region Serialize
        /// <summary>
        /// Deserialization constructor. Field initializers still run, so values not read here keep
        /// their defaults: visible and sizeLocked true, alpha 1, and empty undo stacks.
        /// </summary>
        public Layer(SerializationInfo info, StreamingContext ctxt)
        {
            height = info.GetInt32("height");
            width = info.GetInt32("width");
            tileWidth = info.GetInt32("tileWidth");
            tileHeight = info.GetInt32("tileHeight");
            name = info.GetString("name");
            tiles = (Tile[])info.GetValue("tiles", typeof(Tile[]));
            // GetBoolean throws when a key is missing, and the empty catch keeps the defaults; if
            // "locked" is missing, "visable" is not read either.
            try
            {
                locked = info.GetBoolean("locked");
                visible = info.GetBoolean("visable");
            }
            catch { }
        }
        /// <summary>
        /// Key names, including "visable", must match those read by the deserialization
        /// constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("height", height);
            info.AddValue("width", width);
            info.AddValue("tileWidth", tileWidth);
            info.AddValue("tileHeight", tileHeight);
            info.AddValue("name", name);
            info.AddValue("tiles", tiles, typeof(Tile[]));
            info.AddValue("locked", locked, typeof(bool));
            info.AddValue("visable", visible, typeof(bool));
        }
        #endregion

        public Color TransparentColor
        {
            get
            {
                if (tiles != null)
                {
                    for (int i = 0; i < tiles.Length; i++)
                    {
                    }
                }
                return System.Drawing.Color.Black;
            }
        }
        public void AssignTileSets(World world)
        {
            foreach (Tile t in tiles)
            {
            }
        }
        /// <summary>
        /// Raises PropertyChanged with the given property name when there are subscribers; setters
        /// call it only after a real change.
        /// </summary>
        private void UpdatedProperty(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        /// <summary>
        /// Marks the event's backing field as not serialized; GetObjectData does not write it
        /// either.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
