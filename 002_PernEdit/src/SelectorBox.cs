/*
 * Draws a tile map, a single layer or a tileset sheet with scrolling and zoom, and lets the user
 * copy tiles into a brush, stamp or erase them, and place bounding rectangles on the map. Mouse
 * handlers turn pointer positions into tile coordinates, or pixel coordinates in rectangle mode,
 * inside selectionBox. They also set dx/dy for edge auto-scroll, move scroll while panning, and
 * then call UpdateGraphics directly unless a frame is already being built. UpdateGraphics fetches
 * the visible region as a bitmap and repaints either all of it or just the changed area into a
 * retained composite bitmap. It then adds overlays and presents the result through a
 * BufferedGraphics buffer. The toolbar and keyboard drive tool mode, zoom, grid, flips and
 * undo/redo, and the Tool setter keeps the toolbar buttons matched to the stored tool.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using PernEdit.WorldEntities;
using PernEdit.Plugin;
using PernEdit.CustomControl;

namespace PernEdit
{
    public class SelectorBox : System.Windows.Forms.Control
    {
        #region Enum

        /// <summary>
        /// Mouse interaction phase: DragingSelection runs from a left press to release in
        /// Selecting, Panning is entered by a middle press, and OnMouseUp always returns to
        /// Selecting.
        /// </summary>
        private enum SelectState
        {
            DragingSelection,
            Selecting,
            Panning         // or moving, depending on mouse button
        }

        /// <summary>
        /// Active editing tool; it decides how selectionBox is measured, which overlay
        /// UpdateGraphics draws and what a mouse release does.
        /// </summary>
        private enum ToolState
        {
            Erasing,
            Selecting,
            Stamping,
            PlacingRectangles
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Declared for subscribers; no code shown here raises it.
        /// </summary>
        public event PaintEventHandler BeforePaint;
        /// <summary>
        /// Raised from OnMouseUp after a completed drag in Selecting mode has copied tiles into a
        /// new brush; the event args are null.
        /// </summary>
        public event EventHandler SelectionMade;

        #endregion

        #region Private Fields

        private IContainer components;

        /// <summary>
        /// Backing value of Tool; write it through the property so the toolbar mode buttons are
        /// re-synced.
        /// </summary>
        private ToolState toolState;
        private bool cntrHeld;
        private SelectState mouseState = SelectState.Selecting;

        // because packaging up spare rects is lame
        private Rectangle[] dirty = new Rectangle[2] { Rectangle.Empty, Rectangle.Empty };
        /// <summary>
        /// Auto-scroll step per frame in pixels, set by OnMouseMove when the left button is held
        /// near an edge and applied in UpdateGraphics; non-zero values also force a full repaint.
        /// </summary>
        private int dx;
        private int dy;
        /// <summary>
        /// Set for the duration of UpdateGraphics so the mouse handlers do not start another frame
        /// while one is being built.
        /// </summary>
        private bool painting;

        private SelectorBoxToolBar toolbar;

        /// <summary>
        /// Layer that receives stamps, erasures, undo/redo and grid drawing; assigned by the Layer,
        /// TileSet and Map setters.
        /// </summary>
        private Layer layer;
        private TileSet tileSet;
        private Map map;
        private TileBrush brush;
        private List<IBrushStamperPlugin> stampers;

        private bool editableLayer = true;
        private bool renderBrush;
        private bool allowLayerResizing;
        private bool useActiveBrush = true;
        private bool allowBrushStamping = true;
        private bool showGrid;
        private bool showRectangles = true;

        /// <summary>
        /// Display scale, kept at 1 or above by the zoom-out and wheel handlers; view pixels equal
        /// content pixels times zoom.
        /// </summary>
        private float zoom = 1;

        private Cursor handOpen;
        private Cursor handClosed;

        private Size tileSize;
        private Bitmap currentBitmap;

        private Pen thePen;
        private SolidBrush theBrush;

        /// <summary>
        /// Top-left of the view in zoomed content pixels; it can go negative, as the toolbar offset
        /// set in the constructor shows.
        /// </summary>
        private Point scroll;
        private Point selectionStart;
        private Point selectionEnd;

        private Point oldxy = new Point(0, 0);
        /// <summary>
        /// In tile units for every tool except PlacingRectangles, where it holds zoomed content
        /// pixels with scroll already added.
        /// </summary>
        private Rectangle selectionBox;
        private Point mouseLocation = new Point(0, 0);
        private Point lastXY = new Point(0, 0);

        private BufferedGraphics gfx;
        private Graphics gfxTarget;
        /// <summary>
        /// Retained back image at zoomed size; partial repaints only touch the dirty areas, so the
        /// rest of this bitmap keeps the previous frame's pixels.
        /// </summary>
        private Bitmap composite;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Sets up pens, the buffered surface and the toolbar. The toolbar must exist before the
        /// Tool assignment, because the Tool setter writes to it.
        /// </summary>
        public SelectorBox()
        {
            tileSize = new Size(8, 8);
            scroll = new Point(0, 0);
            selectionStart = new Point(0, 0);
            selectionEnd = new Point(0, 0);
            thePen = new Pen(Editor.Instance.Config.SelectorColor);
            theBrush = new SolidBrush(Editor.Instance.Config.EraserColor);

            //Initializesh! le most epic componentshizzle.
            InitializeComponent();

            // The buffer is tied to the current client size; OnResize replaces both objects when
            // the size changes.
            gfxTarget = CreateGraphics();
            gfx = BufferedGraphicsManager.Current.Allocate(gfxTarget, this.ClientRectangle);

            // A static event subscription keeps this control reachable, so Dispose unsubscribes
            // it.
            World.BrushChanged += World_BrushChanged;

            if (handClosed == null || handOpen == null)
            {
                handOpen = new Cursor(GraphicResources.HandOpen.Handle);
                handClosed = new Cursor(GraphicResources.HandClosed.Handle);
            }
            this.Cursor = handOpen;

            toolbar = new SelectorBoxToolBar();
            toolbar.Dock = DockStyle.Top;
            toolbar.Width = Width;
            this.Controls.Add(toolbar);

            toolbar.GridModeChanged += new EventHandler<EventArgs>(toolbar_GridModeChanged);
            toolbar.ToolModeChanged += new EventHandler<EventArgs>(toolbar_ToolModeChanged);
            toolbar.Undo += new EventHandler<EventArgs>(toolbar_Undo);
            toolbar.Redo += new EventHandler<EventArgs>(toolbar_Redo);
            toolbar.BrushSelected += new EventHandler<EventArgs>(toolbar_BrushSelected);
            toolbar.ZoomIn += new EventHandler<EventArgs>(toolbar_ZoomIn);
            toolbar.ZoomOut += new EventHandler<EventArgs>(toolbar_ZoomOut);
            toolbar.FlipX += new EventHandler<EventArgs>(toolbar_FlipX);
            toolbar.FlipY += new EventHandler<EventArgs>(toolbar_FlipY);

            // When Tool is set to the value toolState already has, the setter changes nothing
            // visible, so the toolbar is also put into select mode explicitly.
            toolbar.SelectMode = true;
            Tool = ToolState.Selecting;

            // A negative vertical scroll pushes the content down by the toolbar's height so the
            // first row starts below the docked toolbar; the C key restores this same offset.
            scroll.Y = -toolbar.Height;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The setter stores the value only while AllowBrushStamping is true. In every case it then
        /// switches the toolbar button that matches the stored tool. With stamping disallowed, for
        /// example after TileSet is assigned, each request leaves the tool unchanged and the
        /// toolbar shows the current one.
        /// </summary>
        private ToolState Tool
        {
            get
            {
                return toolState;
            }
            set
            {
                if (this.AllowBrushStamping)
                {
                    toolState = value;
                }

                switch (toolState)
                {
                    case ToolState.Erasing:
                        toolbar.EraseMode = true;
                        break;

                    case ToolState.Selecting:
                        toolbar.SelectMode = true;
                        break;

                    case ToolState.Stamping:
                        toolbar.StampMode = true;
                        break;

                    case ToolState.PlacingRectangles:
                        toolbar.RectangleMode = true;
                        break;
                }
            }
        }


        /// <summary>
        /// Hiding the layer also hides the toolbar, so no editing tools are offered for a read-only
        /// view.
        /// </summary>
        public bool EditableLayer
        {
            get { return editableLayer; }
            set
            {
                editableLayer = value;
                toolbar.Visible = value;
            }
        }

        private SelectState MouseState
        {
            get { return mouseState; }
            set { mouseState = value; }
        }

        public bool RenderBrush
        {
            get { return renderBrush; }
            set { renderBrush = value; }
        }

        /// <summary>
        /// Write-only; the list is handed to the toolbar to fill its brush choices, and the
        /// toolbar's SelectedBrush later becomes a brush's Stamper.
        /// </summary>
        public List<IBrushStamperPlugin> Stampers
        {
            set
            {
                stampers = value;
                toolbar.InitializeBrushes(value);
            }
        }

        public bool AllowLayerResizing
        {
            get { return allowLayerResizing; }
            set { allowLayerResizing = value; }
        }

        public bool UseActiveBrush
        {
            get { return useActiveBrush; }
            set { useActiveBrush = value; }
        }

        public bool ShowGrid
        {
            get { return showGrid; }
            set { showGrid = value; }
        }

        public TileBrush Brush
        {
            get { return brush; }
            set { brush = value; }
        }

        public Rectangle SelectionBox
        {
            get { return selectionBox; }
            set { selectionBox = value; }
        }

        public Bitmap CurrentBitmap
        {
            get
            {
                return currentBitmap;
            }
            set
            {
                currentBitmap = value;
            }
        }

        public Size TileSize
        {
            get
            {
                return tileSize;
            }
            set
            {
                tileSize = value;
            }
        }

        /// <summary>
        /// Besides storing the layer, this adopts its tile size for all coordinate maths. It
        /// repaints when there is no map, or when the map shows only the active layer. Otherwise
        /// the map bitmap drawn each frame does not depend on which layer is active, so no repaint
        /// is requested. A null value is stored but changes nothing else.
        /// </summary>
        public Layer Layer
        {
            get { return layer; }
            set
            {
                layer = value;
                if (value != null)
                {
                    tileSize = layer.TileSize;
                    if (Map != null)
                    {
                        if (Map.DisplayActiveLayerOnly)
                            Invalidate();
                    }
                    else
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Turns the control into a tileset picker: the sheet's layer becomes the working layer,
        /// brush rendering and stamping are switched off, and null assignments are ignored.
        /// </summary>
        public TileSet TileSet
        {
            get { return tileSet; }
            set
            {
                if (value != null)
                {
                    tileSet = value;
                    tileSize = tileSet.TileSize;
                    // Written to the field, not the Layer property, so no map check or extra
                    // Invalidate runs; the Invalidate below covers it.
                    layer = tileSet.TileLayer;

                    renderBrush = false;
                    allowBrushStamping = false;

                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Null is ignored. Handlers are detached from the previous map before the new one is
        /// attached, so reassigning the same map, as map_PropertyChanged does, leaves exactly one
        /// subscription of each. Removing with a freshly created delegate works because delegates
        /// compare equal by target and method.
        /// </summary>
        public Map Map
        {
            get { return map; }
            set
            {
                if (value != null)
                {
                    if (map != null)
                    {
                        map.RedrawNeeded -= new EventHandler(map_RedrawNeeded);
                        map.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(map_PropertyChanged);
                    }

                    map = value;

                    map.RedrawNeeded += new EventHandler( map_RedrawNeeded);
                    map.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(map_PropertyChanged);

                    // Goes through the Layer property so the tile size follows the map's active
                    // layer.
                    Layer = map.ActiveLayer;

                    Invalidate();
                }
            }
        }

        private void map_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reassigning the current map re-runs the setter, which refreshes the working layer
            // from ActiveLayer and repaints after a layer has been added.
            if (e.PropertyName == "LayerAdded")
                Map = Map;
        }

        void map_RedrawNeeded(object sender, EventArgs e)
        {
            Invalidate();
        }

        public bool AllowBrushStamping
        {
            get { return allowBrushStamping; }
            set
            {
                allowBrushStamping = value;
            }
        }

        public Point Scroll
        {
            get { return scroll; }
            set { scroll = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The off-screen buffer has a fixed size, so a new Graphics and buffer are allocated for
        /// the new client rectangle before the base class raises Resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (gfx != null)
            {
                gfx.Dispose();
                gfxTarget.Dispose();
            }
            gfxTarget = CreateGraphics();
            gfx = BufferedGraphicsManager.Current.Allocate(gfxTarget, this.ClientRectangle);
            base.OnResize(e);
        }

        #endregion

        #region Protected Overrides allowed by SelectorBox. Do not derive from this control.

        /// <summary>
        /// Also unhooks the static BrushChanged event and releases the buffer, the composite
        /// bitmap, the pen and the brush that this control created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                World.BrushChanged -= World_BrushChanged;
                gfx.Dispose();
                gfxTarget.Dispose();
                if (composite != null)
                    composite.Dispose();
                thePen.Dispose();
                theBrush.Dispose();
            }
            base.Dispose(disposing);
        }


        private void toolbar_FlipY(object sender, EventArgs e)
        {
            if (brush != null)
            {
                brush.Flip(false, true);
            }
        }

        private void toolbar_FlipX(object sender, EventArgs e)
        {
            if (brush != null)
            {
                brush.Flip(true, false);
            }
        }


        /// <summary>
        /// Each step multiplies by 0.75 and clamps to 1, so from 1.25 one step gives 0.9375, which
        /// becomes 1; the view never shrinks below actual size.
        /// </summary>
        void toolbar_ZoomOut(object sender, EventArgs e)
        {
            zoom *= 0.75f;

            if (zoom < 1)
            {
                zoom = 1;
            }

            Invalidate();
        }

        /// <summary>
        /// Each step multiplies by 1.25 with no upper limit: 1, 1.25, 1.5625, and so on.
        /// </summary>
        void toolbar_ZoomIn(object sender, EventArgs e)
        {
            zoom *= 1.25f;

            Invalidate();
        }

        /// <summary>
        /// Applies the toolbar's chosen stamper to the current brush only; a brush created later
        /// gets toolbar.SelectedBrush when a selection is made.
        /// </summary>
        void toolbar_BrushSelected(object sender, EventArgs e)
        {
            if (brush != null)
            {
                brush.Stamper = toolbar.SelectedBrush;
            }
        }

        void toolbar_Redo(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Redo();
            }
            Invalidate();
        }

        void toolbar_Undo(object sender, EventArgs e)
        {
            if (layer != null)
            {
                layer.Undo();
            }
            Invalidate();
        }

        /// <summary>
        /// Maps the toolbar's exclusive mode flags to a tool in priority order, falling back to
        /// Stamping. The mouse state resets so a drag begun under the old tool does not finish
        /// under the new one.
        /// </summary>
        void toolbar_ToolModeChanged(object sender, EventArgs e)
        {
            if (toolbar.SelectMode)
            {
                Tool = ToolState.Selecting;
            }
            else if (toolbar.EraseMode)
            {
                Tool = ToolState.Erasing;
            }
            else if (toolbar.RectangleMode)
            {
                Tool = ToolState.PlacingRectangles;
            }
            else
            {
                Tool = ToolState.Stamping;
            }

            mouseState = SelectState.Selecting;
        }

        void toolbar_GridModeChanged(object sender, EventArgs e)
        {
            showGrid = toolbar.GridEnabled;

            Invalidate();
        }

        /// <summary>
        /// Follows the globally active brush only when UseActiveBrush is set; OnGotFocus takes
        /// World.ActiveBrush regardless of that flag.
        /// </summary>
        private void World_BrushChanged()
        {
            if (!useActiveBrush) return;

            brush = World.ActiveBrush;
        }

        /// <summary>
        /// Left empty so the default background erase does not run before the buffered frame is
        /// drawn.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        /// <summary>
        /// Clearing dirty[0] makes UpdateGraphics take its full-repaint path, because a system
        /// paint can mean the whole surface is invalid.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            dirty[0] = Rectangle.Empty;

            UpdateGraphics();
        }

        


        /// <summary>
        /// Builds one frame. It applies auto-scroll, fetches the visible content, repaints the
        /// needed part of the composite, adds overlays and copies the result to the screen buffer.
        /// dirty[0] holds the area drawn last frame and dirty[1] the area for this frame; the union
        /// of the two is repainted, so old selection outlines are erased.
        /// </summary>
        private void UpdateGraphics()
        {
            painting = true;


            // Auto-scroll moves the view only while focused and only while dx/dy are non-zero,
            // which OnMouseMove sets during a left-button drag near an edge.
            if (Editor.Instance.Config.EnableAutoScroll && Focused)
            {
                if (dy != 0 || dx != 0)
                {
                    // max is the largest useful scroll: the zoomed content size minus the control
                    // size. The map's active layer is preferred, then the working layer, then the
                    // tileset.
                    Point max = new Point(0, 0);
                    if (map != null && map.ActiveLayer != null)
                    {
                        max.X = (int)(map.ActiveLayer.Width * map.ActiveLayer.TileWidth * zoom) - Width;
                        max.Y = (int)(map.ActiveLayer.Height * map.ActiveLayer.TileHeight * zoom) - Height;

                    }
                    else if (layer != null)
                    {
                        max.X = (int)(layer.Width * layer.TileWidth * zoom) - Width;
                        max.Y = (int)(layer.Height * layer.TileHeight * zoom) - Height;
                    }
                    else if (tileSet != null)
                    {
                        max.X = (int)(tileSet.Width * tileSet.TileWidth * zoom) - Width;
                        max.Y = (int)(tileSet.Height * tileSet.TileHeight * zoom) - Height;
                    }


                    // Moves only toward the content. With max.X = 600 and scroll.X = 590, a dx of
                    // 12 is still applied, giving 602; at 602 no further positive step runs, while
                    // a negative step is allowed as long as scroll.X > 0.
                    if ((scroll.X > 0 && dx < 0) || (scroll.X < max.X && dx > 0))
                    {
                        scroll.X += dx;
                    }

                    if ((scroll.Y > 0 && dy < 0) || (scroll.Y < max.Y && dy > 0))
                    {
                        scroll.Y += dy;
                    }
                }
            }

            
            Graphics gfxx = gfx.Graphics;

            if (this.map != null)
            {
                // The arguments are the visible source region in unzoomed pixels. With zoom 2,
                // scroll (100, 40) and width 400, it requests x 50, y 20 and width 200.
                currentBitmap = this.map.GetBitmap((int)(scroll.X / zoom), (int)(scroll.Y / zoom), (int)(this.Width / zoom), (int)((this.Height + 23) / zoom));
            }
            else if (tileSet != null && tileSet.TileLayer != null)
            {
                currentBitmap = tileSet.TileLayer.GetBitmap((int)(scroll.X / zoom), (int)(scroll.Y / zoom), (int)(this.Width / zoom), (int)((this.Height + 23) / zoom));
            }
            else if (layer != null)
            {
                currentBitmap = this.layer.GetBitmap((int)(scroll.X / zoom), (int)(scroll.Y / zoom), (int)(this.Width / zoom), (int)((this.Height + 23) / zoom));
            }

            // Without content the control is cleared to black and the frame ends early; the
            // painting flag must be reset here too or mouse-driven redraws would stop.
            if (currentBitmap == null)
            {
                theBrush.Color = Color.Black;
                gfxx.FillRectangle(theBrush, this.ClientRectangle);
                gfx.Render();
                painting = false;
                return;
            }

            Rectangle newSize = Rectangle.Empty;
            Rectangle fullSize = Rectangle.Empty;

            // If the previous dirty area already equals the whole bitmap, it is cleared so the
            // full path below runs again. As a result, a frame following a full repaint is also
            // full.
            if (dirty[0].Width == currentBitmap.Width && dirty[0].Height == currentBitmap.Height)
            {
                dirty[0] = Rectangle.Empty;
            }

            // A full repaint is needed when the view is auto-scrolling or when no previous area is
            // known. Both dirty slots are set to the whole bitmap, and newSize is that area at
            // zoomed size.
            if (dx != 0 || dy != 0 || dirty[0] == Rectangle.Empty)
            {
                fullSize = dirty[0] = dirty[1] = new Rectangle(0, 0, currentBitmap.Width, currentBitmap.Height);
                newSize = new Rectangle(0, 0, (int)(fullSize.Width * zoom), (int)(fullSize.Height * zoom));
            }
            else
            {
                // Outlines the selection in view pixels with a 1-pixel margin on each side. With
                // 8x8 tiles, scroll (0, 0) and a selection at tile (2, 3) of 4x1 tiles, this gives
                // x 15, y 23, w 34, h 10.
                int x = (selectionBox.X * tileSize.Width) - scroll.X - 1;
                int y = (selectionBox.Y * tileSize.Height) - scroll.Y - 1;
                int w = selectionBox.Width * tileSize.Width + 2;
                int h = selectionBox.Height * tileSize.Height + 2;
                dirty[1] = new Rectangle(x, y, w, h);

                // The area to repaint covers both the old outline (dirty[0]) and the new one
                // (dirty[1]).
                fullSize = Rectangle.Union(dirty[0], dirty[1]);
                if (zoom != 1)
                {
                    // Turns the union into composite coordinates at the current zoom: scroll is
                    // added back to reach content pixels, the sum is scaled, and the scroll is
                    // removed again. When zoom is 1, newSize stays empty and fullSize is used
                    // instead.
                    newSize = new Rectangle((int)((fullSize.X + scroll.X) * zoom) - this.Scroll.X,
                                            (int)((fullSize.Y + scroll.Y) * zoom) - this.Scroll.Y,
                                            (int)(fullSize.Width * zoom),
                                            (int)(fullSize.Height * zoom));
                }
            }

            

            #region Composite Image

            // The composite is recreated only when the zoomed bitmap size changes, because partial
            // repaints depend on it keeping last frame's pixels.
            if (composite == null || (int)(currentBitmap.Width * zoom) != composite.Width || (int)(currentBitmap.Height * zoom) != composite.Height)
            {
                if (composite != null)
                {
                    composite.Dispose();
                }
                composite = new Bitmap((int)(currentBitmap.Width * zoom), (int)(currentBitmap.Height * zoom), currentBitmap.PixelFormat);
            }

            Graphics compg = Graphics.FromImage(composite);

            


            if (currentBitmap != null)
            {
                theBrush.Color = Color.Black;
                // Each repainted area is cleared to black first so transparent parts of the bitmap
                // do not show stale pixels.
                if (zoom != 1)
                {
                    compg.FillRectangle(theBrush, newSize);
                    compg.DrawImage(currentBitmap, newSize, fullSize, GraphicsUnit.Pixel);
                }
                else
                {
                    // At zoom 1 the two dirty rectangles are repainted separately when their
                    // combined area is smaller than the union. For dirty (0,0,10,10) and
                    // (100,100,10,10), the sum is 200 against 110x110 = 12100, so only the two
                    // small areas are copied.
                    int fsum = dirty[0].Height * dirty[0].Width + dirty[1].Height * dirty[1].Width;
                    if (fsum < fullSize.Width * fullSize.Height)
                    {
                        compg.FillRectangles(theBrush, dirty);
                        compg.DrawImage(currentBitmap, dirty[0], dirty[0], GraphicsUnit.Pixel);
                        compg.DrawImage(currentBitmap, dirty[1], dirty[1], GraphicsUnit.Pixel);
                    }
                    else
                    {
                        compg.FillRectangle(theBrush, fullSize);
                        compg.DrawImage(currentBitmap, fullSize, fullSize, GraphicsUnit.Pixel);
                    }
                }
            }

            #endregion

            #region Render Brush

            // The brush preview and its outline are drawn at the selection's top-left in view
            // pixels, scaled by zoom; this replaces the tool markup further down, which skips
            // Stamping.
            if (brush != null && Tool == ToolState.Stamping)
            {
                int x = (int)((float)selectionBox.X * tileSize.Width * zoom);
                int y = (int)((float)selectionBox.Y * tileSize.Height * zoom);
                int w = (int)((float)selectionBox.Width * tileSize.Width * zoom);
                int h = (int)((float)selectionBox.Height * tileSize.Height * zoom);

                if (brush.BrushBitmap != null)
                {
                    if (zoom != 1)
                    {
                        Rectangle rect = new Rectangle(x - scroll.X, y - scroll.Y, (int)(brush.BrushBitmap.Width * zoom), (int)(brush.BrushBitmap.Height * zoom));
                        compg.DrawImage(brush.BrushBitmap, rect);
                    }
                    else
                    {
                        compg.DrawImageUnscaled(brush.BrushBitmap, x - scroll.X, y - scroll.Y);
                    }
                }

                thePen.Color = Editor.Instance.Config.SelectorColor;
               compg.DrawRectangle(thePen, x - scroll.X, y - scroll.Y, w, h);
            }

            #endregion

            #region Grid

            // With the grid on, every tile boundary of the working layer is drawn, from 0 to Width
            // and from 0 to Height inclusive, in the configured colour and alpha.
            if (showGrid && layer != null)
            {
                thePen.Color = Color.FromArgb(Editor.Instance.Config.GridAlpha, Editor.Instance.Config.GridColor);
                for (int i = 0; i <= layer.Width; ++i)
                {
                    compg.DrawLine(thePen, (float)i * tileSize.Width * zoom - scroll.X,
                                          -scroll.Y,
                                          (float)i * tileSize.Width * zoom - scroll.X,
                                          (float)layer.Height * tileSize.Height * zoom - scroll.Y);
                }
                for (int i = 0; i <= layer.Height; ++i)
                {
                    compg.DrawLine(thePen, -scroll.X,
                                          (float)i * tileSize.Height * zoom - scroll.Y,
                                          (float)layer.Width * tileSize.Width * zoom - scroll.X,
                                          (float)i * tileSize.Height * zoom - scroll.Y);
                }
            }
            else if (layer != null && layer.Width > 0 && layer.Height > 0)
            {
                // Without the grid, only the layer's outer border is drawn: the step equals the
                // size, so i takes only 0 and Width. The earlier checks for Width and Height above
                // 0 keep this loop from repeating forever. The pen keeps whichever colour an
                // earlier section last set.
                for (int i = 0; i <= layer.Width; i += layer.Width)
                {
                    compg.DrawLine(thePen, (float)i * tileSize.Width * zoom - scroll.X,
                                          -scroll.Y,
                                          (float)i * tileSize.Width * zoom - scroll.X,
                                          (float)layer.Height * tileSize.Height * zoom - scroll.Y);
                }
                for (int i = 0; i <= layer.Height; i += layer.Height)
                {
                    compg.DrawLine(thePen, -scroll.X,
                                          (float)i * tileSize.Height * zoom - scroll.Y,
                                          (float)layer.Width * tileSize.Width * zoom - scroll.X,
                                          (float)i * tileSize.Height * zoom - scroll.Y);
                }
            }

            #endregion

            #region Rectangles

            // Map rectangles are stored in unzoomed content pixels, so they are scaled by zoom and
            // shifted by scroll. The one selected through map.SelectRectangle is drawn again in
            // yellow.
            if (map != null && showRectangles)
            {
                thePen.Color = Editor.Instance.Config.BoundingBoxColor;
                foreach (Rectangle rect in map.Rectangles)
                {
                    compg.DrawRectangle(thePen, rect.X * zoom - scroll.X, rect.Y * zoom - scroll.Y, rect.Width * zoom, rect.Height * zoom);
                }

                if (map.SelectedRectangle != Rectangle.Empty)
                {
                    thePen.Color = Color.Yellow;
                    compg.DrawRectangle(thePen, map.SelectedRectangle.X * zoom - scroll.X, map.SelectedRectangle.Y * zoom - scroll.Y, map.SelectedRectangle.Width * zoom, map.SelectedRectangle.Height * zoom);
                }
            }

            #endregion

            #region Tool Markup

            // No tool outline is shown while panning. Erasing fills the selection, Selecting
            // outlines it, and PlacingRectangles draws selectionBox as pixels without tile
            // scaling.
            if (this.MouseState != SelectState.Panning && Tool != ToolState.Stamping)
            {
                int x = (int)((float)selectionBox.X * tileSize.Width * zoom);
                int y = (int)((float)selectionBox.Y * tileSize.Height * zoom);
                int w = (int)((float)selectionBox.Width * tileSize.Width * zoom);
                int h = (int)((float)selectionBox.Height * tileSize.Height * zoom);
                if (Tool == ToolState.Erasing)
                {
                    theBrush.Color = Editor.Instance.Config.EraserColor;
                    compg.FillRectangle(theBrush, x - scroll.X, y - scroll.Y, w, h);
                }
                else if (Tool == ToolState.Selecting)
                {
                    thePen.Color = Editor.Instance.Config.SelectorColor;
                    compg.DrawRectangle(thePen, x - scroll.X, y - scroll.Y, w, h);
                }
                else if (Tool == ToolState.PlacingRectangles)
                {
                    thePen.Color = Editor.Instance.Config.BoundingBoxColor;
                    compg.DrawRectangle(thePen, selectionBox.X - scroll.X,
                                                selectionBox.Y - scroll.Y,
                                                selectionBox.Width,
                                                selectionBox.Height);
                }
            }

            #endregion


            compg.Dispose();

            // These settings favour speed, and nearest-neighbour keeps tile pixels sharp.
            // SourceCopy replaces destination pixels instead of blending with them.
            gfxx.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
            gfxx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            gfxx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            gfxx.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            gfxx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            // Only the repainted area is copied into the screen buffer; at zoom 1 that is
            // fullSize, otherwise the zoomed newSize.
            if (zoom == 1)
            {
                gfxx.DrawImage(composite, fullSize, fullSize, GraphicsUnit.Pixel);
            }
            else
            {
                gfxx.DrawImage(composite, newSize, newSize, GraphicsUnit.Pixel);
            }

            
            // This frame's area becomes the previous area for the next frame, so its outline is
            // covered by the next repaint.
            dirty[0] = dirty[1];
            gfx.Render();
            painting = false;
        }

        /// <summary>
        /// Updates the hovered tile, the auto-scroll step, panning and the selection box, then
        /// redraws at once instead of waiting for a paint message.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!Focused)
                this.Focus();

            // tw and th are the on-screen tile sizes. The hovered tile is the scrolled position
            // divided by them: x 50 with scroll 10 and tw 16 gives (50 + 10) / 16 = 3.
            int tw = (int)(tileSize.Width * zoom);
            int th = (int)(tileSize.Height * zoom);

            mouseLocation = new Point((e.X + scroll.X) / tw, (e.Y + scroll.Y) / th);

            // derived from mouse being down and approaching the edges of the control
            dx = dy = 0;
            if (MouseButtons == MouseButtons.Left && Editor.Instance.Config.EnableAutoScroll)
            {
                this.Cursor = Cursors.Cross;
                
                // Inside a 10-pixel edge band the step grows by one every 3 pixels. With width
                // 400, x 398 gives (398 - 400 + 10) / 3 = 2; at the left edge, x 1 gives -(9 / 3)
                // = -3.
                if (e.X > (Width - 10))
                {
                    dx = ((e.X - Width + 10) / 3);
                }
                else if (e.X < 10)
                {
                    dx = -1 * ((10 - e.X) / 3);
                }
                else
                {
                    dx = 0;
                }

                if (e.Y > (Height - 10))
                {
                    dy = ((e.Y - Height + 10) / 3);
                }
                else if (e.Y < 10)
                {
                    dy = -1 * ((10 - e.Y) / 3);
                }
                else
                {
                    dy = 0;
                }
            }

            // While no left drag is in progress, the selection anchor follows the pointer, so a
            // press begins at the hovered cell. The anchor is in tiles, or in pixels for
            // PlacingRectangles.
            if (this.mouseState == SelectState.Selecting && MouseButtons != MouseButtons.Left)
            {
                this.Cursor = Cursors.Cross;
                if (Tool != ToolState.PlacingRectangles)
                {
                    selectionStart = new Point((e.X + scroll.X) / tw, (e.Y + scroll.Y) / th);
                }
                else
                {
                    selectionStart = new Point(e.X + scroll.X, e.Y + scroll.Y);
                }
            }
            else if (this.mouseState == SelectState.Panning &&
                    (MouseButtons == MouseButtons.Left || MouseButtons == MouseButtons.Middle))
            {
                this.Cursor = Cursors.Hand;

                scroll.X += (oldxy.X - e.X);
                scroll.Y += (oldxy.Y - e.Y);

                dirty[0] = Rectangle.Empty;
            }
            else if (MouseButtons == MouseButtons.Left)
            {
                this.Cursor = Cursors.Arrow;
            }

            // The far corner always follows the pointer. In rectangle mode it is in pixels, and
            // each move forces a full repaint because the pixel outline lies outside the
            // tile-based dirty area.
            if (Tool != ToolState.PlacingRectangles)
            {
                selectionEnd = new Point((e.X + scroll.X) / tw, (e.Y + scroll.Y) / th);
            }
            else
            {
                selectionEnd = new Point(e.X + scroll.X, e.Y + scroll.Y);

                dirty[0] = Rectangle.Empty;
            }

            // The box is normalised so it works for drags in any direction. Start (2, 5) and end
            // (4, 3) give X 2, Y 3, width 3 and height 3, since the +1 counts both end cells.
            selectionBox.X = Math.Min(selectionStart.X, selectionEnd.X);
            selectionBox.Y = Math.Min(selectionStart.Y, selectionEnd.Y);

            if (Tool == ToolState.Stamping && brush != null)
            {
                // While stamping, the box grows by the brush size instead of by 1, so with the
                // pointer still it exactly covers the brush footprint.
                selectionBox.Width = Math.Abs(selectionStart.X - selectionEnd.X) + brush.BrushLayer.Width;
                selectionBox.Height = Math.Abs(selectionStart.Y - selectionEnd.Y) + brush.BrushLayer.Height;
            }
            else
            {
                selectionBox.Width = Math.Abs(selectionStart.X - selectionEnd.X) + 1;
                selectionBox.Height = Math.Abs(selectionStart.Y - selectionEnd.Y) + 1;
            }

            // Stored as the reference point for the next panning delta.
            oldxy = e.Location;
            try
            {
                // Redraws synchronously unless a frame is already being built; any exception from
                // the redraw is swallowed so mouse handling continues.
                if (!painting) UpdateGraphics();
            }
            catch (System.Exception)
            {
            }

            base.OnMouseMove(e);
        }

        /// <summary>
        /// Finishes a drag according to the tool, applies a stamp on a left release, toggles
        /// between Selecting and Stamping on a right release, and always returns to Selecting with
        /// a cross cursor.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.MouseState == SelectState.DragingSelection)
            {
                if (layer != null && Tool == ToolState.Erasing)
                {
                    // A new layer of the selection's size is stamped over the selection, and the
                    // layer is flagged so its bitmap is rebuilt for the next frame.
                    Layer eraseLayer = new Layer("null", selectionBox.Width, selectionBox.Height, layer.TileWidth, layer.TileHeight);
                    layer.Stamp(eraseLayer, selectionBox.X, selectionBox.Y, true, true, true);
                    layer.RerenderBitmap = true;
                }
                else if (layer != null && Tool == ToolState.Selecting)
                {
                    // The selected tiles become a new brush using the toolbar's stamper; the
                    // switch to Stamping takes effect only while AllowBrushStamping is true.
                    brush = new TileBrush(layer.GetLayer(selectionBox));
                    brush.Stamper = toolbar.SelectedBrush;
                    if (SelectionMade != null)
                    {
                        SelectionMade(this, null);
                    }
                    Tool = ToolState.Stamping;
                }
                else if (Tool == ToolState.PlacingRectangles && map != null
                    && selectionBox.Height >= 3 && selectionBox.Width >= 3)
                {
                    map.Rectangles.Add(new Rectangle((int)(selectionBox.X / zoom),
                                                    (int)(selectionBox.Y / zoom),
                                                    (int)(selectionBox.Width / zoom),
                                                    (int)(selectionBox.Height / zoom)));
                }
            }

            // Runs on every left release in Stamping mode. The stamper receives the brush, the
            // target layer and the current tile-unit box.
            if (Tool == ToolState.Stamping && e.Button == MouseButtons.Left && brush != null && layer != null)
            {
                brush.Stamper.Stamp(brush, layer, selectionBox);
            }

            if (e.Button == MouseButtons.Right)
            {
                if (Tool == ToolState.Selecting)
                {
                    Tool = ToolState.Stamping;
                }
                else
                {
                    Tool = ToolState.Selecting;
                }
            }

            this.MouseState = SelectState.Selecting;
            this.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Each wheel notch of 120 adds about 0.067; zoom never drops below 1.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            zoom += e.Delta/1800.0f;

            if (zoom < 1.0f)
                zoom = 1.0f;

            Invalidate();

            base.OnMouseWheel(e);
        }

        /// <summary>
        /// A left press in Selecting starts a drag, and in rectangle mode asks the map to select a
        /// rectangle at the unzoomed content point under the pointer. A middle press starts
        /// panning.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            switch (MouseState)
            {
                case SelectState.Selecting:
                    if (e.Button == MouseButtons.Left)
                    {
                        this.MouseState = SelectState.DragingSelection; 
                        if (Tool == ToolState.PlacingRectangles && map != null)
                        {
                            map.SelectRectangle((int)((e.X + scroll.X) / zoom), (int)((e.Y + scroll.Y) / zoom));
                        }
                    }
                    break;
                case SelectState.Panning:
                    this.Cursor = handClosed;
                    break;
            }

            if (this.MouseState != SelectState.Panning 
                && e.Button == MouseButtons.Middle)
            {
                this.MouseState = SelectState.Panning;
                cntrHeld = true;
                this.Cursor = handOpen;
            }

            // Redraws at once so the change of mode is visible, unless a frame is already in
            // progress.
            if (!painting) UpdateGraphics();

            base.OnMouseDown(e);
        }

        /// <summary>
        /// Takes keyboard focus whenever mouse capture changes, so the shortcuts in OnKeyDown keep
        /// working after clicks.
        /// </summary>
        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            Focus();

            base.OnMouseCaptureChanged(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Keyboard shortcuts match KeyData exactly, so a modifier held with a letter key matches
        /// none of the single-letter branches. Every key ends with a repaint.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.X)
            {
                if (brush != null)
                {
                    brush.Flip(true, false);
                }
            }
            else if (e.KeyData == Keys.Y)
            {
                if (brush != null)
                {
                    brush.Flip(false, true);
                }
            }
            else if (e.KeyData == Keys.G)
            {
                showGrid = !showGrid;

                toolbar.GridEnabled = showGrid;
            }
            else if (e.KeyData == Keys.C)
            {
                // C resets the view to actual size with the content placed just below the toolbar,
                // the same as at construction.
                this.zoom = 1.0f;
                scroll = new Point(0, -toolbar.Height);
            }
            else if (e.KeyData == Keys.E)
            {
                Tool = ToolState.Erasing;
            }
            else if (e.KeyData == (Keys.Z | Keys.Control))
            {
                if (layer != null)
                {
                    layer.Undo();
                }
            }
            else if (e.KeyData == (Keys.Y | Keys.Control))
            {
                if (layer != null)
                {
                    layer.Redo();
                }
            }
            else if (e.KeyData == Keys.R)
            {
                Tool = ToolState.PlacingRectangles;
            }
            else if (e.KeyData == Keys.Delete && this.map != null)
            {
                // Delete removes the map's selected rectangle only while placing rectangles, then
                // clears the selection so it is no longer drawn in yellow.
                if (Tool == ToolState.PlacingRectangles)
                {
                    map.RemoveRectangle(map.SelectedRectangle);
                    map.SelectedRectangle = Rectangle.Empty;
                }
            }

            Invalidate();

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Focus always picks up the globally active brush, whatever UseActiveBrush is set to.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            brush = World.ActiveBrush;

            base.OnGotFocus(e);
        }

        #endregion

        #region Events

        /// <summary>
        /// Only file drops are accepted; other data formats leave the drop effect unchanged, so
        /// nothing can be dropped.
        /// </summary>
        private void SelectorBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Asks once for a tile size and turns each dropped file into a tileset with that size.
        /// Each tileset is registered with the world and, when a map is shown, also added to it as
        /// a layer. Cancelling the dialog imports nothing.
        /// </summary>
        private void SelectorBox_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, true);

            //present dialog for tile height/width
            TileHeightWidth thw = new TileHeightWidth();

            if (thw.ShowDialog() != DialogResult.OK)
                return;

            Size tileDim = thw.TileSize;

            TileSet set;

            foreach (string file in files)
            {
                // The tile height is passed before the width, and both are narrowed to short to
                // match the constructor's parameters.
                set = new TileSet(file, file, (short)tileDim.Height, (short)tileDim.Width);

                Editor.Instance.World.AddTileset(set);

                if (this.map != null)
                {
                    map.AddLayer(set.TileLayer);
                }
            }
        }

        /// <summary>
        /// Redraws after any size change; the buffer itself was already reallocated in OnResize.
        /// </summary>
        private void SelectorBox_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void SelectorBox_Paint(object sender, PaintEventArgs e)
        {
            Invalidate();
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectorBox
            // 
            this.AllowDrop = true;
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SelectorBox_Paint);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SelectorBox_DragDrop);
            this.Resize += new System.EventHandler(this.SelectorBox_Resize);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SelectorBox_DragEnter);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
