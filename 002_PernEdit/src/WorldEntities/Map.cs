/*
 * Holds a map's ordered stack of layers, its world coordinates, a list of selectable rectangles
 * and the active layer, and combines the visible layers into one bitmap. Layers added through
 * AddLayer are watched by layer_PropertyChanged. It passes on every layer change and asks for a
 * redraw when a layer's Alpha or Visible changes, while the methods that change the stack raise
 * PropertyChanged and RedrawNeeded themselves. GetBitmap caches the combined picture in mapBitmap
 * and draws it again only when the map or a layer reports Changed, or when a different region is
 * asked for. Serialization stores only the name, world coordinates, layers and rectangles, so
 * handlers, the selection and the cached picture start empty after loading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace PernEdit.WorldEntities
{
	
	/// <summary>
	/// A Map is a set of layers, which make up an area in the game world.
	/// </summary>
	[Serializable()]
	public class Map : ISerializable, INotifyPropertyChanged, IDisposable
	{
		#region PrivateStuff
		private string name;

		private int worldX;

		private int worldY;

		private int worldZ;

		private List<Layer> layers;

		private List<Rectangle> rectangles;

		private Rectangle selectedRectangle;

		/// <summary>
		/// Starts true so the first GetBitmap call renders. A full render clears it, and reordering
		/// layers or toggling DisplayActiveLayerOnly sets it again.
		/// </summary>
		private bool changed = true;

		private object m_customData;

		private Layer activeLayer;

		/// <summary>
		/// Graphics that draws onto mapBitmap during a render. The parameterless GetBitmap keeps it
		/// between calls so it can reuse the same canvas.
		/// </summary>
		private Graphics m_graphics;

		private bool displayActiveLayerOnly;

		/// <summary>
		/// Cached combined picture, returned as is while nothing has changed, so every caller gets
		/// the same instance.
		/// </summary>
		private Bitmap mapBitmap;

		/// <summary>
		/// Region passed to the last GetBitmap(x, y, width, height) call. The cached bitmap is
		/// reused only when the same region is asked for again.
		/// </summary>
		private Rectangle lastRenderedRectangle = new Rectangle();

		/// <summary>
		/// Triggers OnLayerAdded Event
		/// </summary>
		private EventHandler OnLayerAddedEvent = null;

		/// <summary>
		/// Triggers OnLayerDeleted Event.
		/// </summary>
		private EventHandler OnLayerDeletedEvent = null;

		/// <summary>
		/// Triggers the OnLayerMoved Event.
		/// </summary>
		private EventHandler OnLayersMovedEvent = null;

		/// <summary>
		/// Triggers the Redraw Event.
		/// </summary>
		private EventHandler RedrawNeededEvent = null;

		/// <summary>
		/// Triggers the Dispose Event.
		/// </summary>
		private EventHandler DisposingEvent = null;

		/// <summary>
		/// Triggers the OnLayerChanged event.
		/// </summary>
		private PropertyChangedEventHandler OnLayerChangedEvent;
		#endregion PrivateStuff

		#region Events
		/// <summary>
		/// This event gets fired whenever the map adds a layer.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler OnLayerAdded
		{
			add
			{
				OnLayerAddedEvent += value;
			}
			remove
			{
				OnLayerAddedEvent -= value;
			}
		}

		/// <summary>
		/// This event gets fired whenever the map removes a layer.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler OnLayerDeleted
		{
			add
			{
				OnLayerDeletedEvent += value;
			}
			remove
			{
				OnLayerDeletedEvent -= value;
			}
		}

		/// <summary>
		/// This event should fire whenever the map reorders its layers.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler OnLayersMoved
		{
			add
			{
				OnLayersMovedEvent += value;
			}
			remove
			{
				OnLayersMovedEvent -= value;
			}
		}

		/// <summary>
		/// This event is fired whenever the layer drawn changes.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler RedrawNeeded
		{
			add
			{
				RedrawNeededEvent += value;
			}
			remove
			{
				RedrawNeededEvent -= value;
			}
		}

		/// <summary>
		/// Disposal event.
		/// </summary>
		[field: NonSerialized()]
		public event EventHandler Disposing
		{
			add
			{
				DisposingEvent += value;
			}
			remove
			{
				DisposingEvent -= value;
			}
		}

		[field: NonSerialized()]
		public event PropertyChangedEventHandler OnLayerChanged
		{
			add
			{
				OnLayerChangedEvent += value;
			}
			remove
			{
				OnLayerChangedEvent -= value;
			}
		}

		#endregion Events

		#region Properties

		public object CustomData
		{
			get
			{
				return m_customData;
			}
			set
			{
				m_customData = value;
			}
		}

		/// <summary>
		/// Gets/Sets the overall worldX value.
		/// </summary>
		public int WorldX
		{
			get
			{
				return worldX;
			}
			set
			{
				if (worldX != value)
				{
					worldX = value;
					UpdatedProperty("WorldX");
				}
			}
		}

		/// <summary>
		/// If a layer has changed or True when manually set.
		/// </summary>
		public bool Changed
		{
			get
			{
				// Any layer that reports a change makes the whole map count as changed, so a layer
				// edit voids the cached picture even after the map's own flag was cleared.
				foreach (Layer layer in layers)
					if (layer.Changed) return true;
				return changed;
			}
		}

		public Rectangle SelectedRectangle
		{
			get
			{
				return selectedRectangle;
			}
			set
			{
				if (selectedRectangle != value)
				{
					selectedRectangle = value;
					UpdatedProperty("SelectedRectangle");
				}
			}
		}

		/// <summary>
		/// Gets/Sets the overall worldY value.
		/// </summary>
		public int WorldY
		{
			get
			{
				return worldY;
			}
			set
			{
				if (worldY != value)
				{
					worldY = value;
					UpdatedProperty("WorldY");
				}
			}
		}

		/// <summary>
		/// Gets/Sets the overall worldZ value.
		/// </summary>
		public int WorldZ
		{
			get
			{
				return worldZ;
			}
			set
			{
				if (worldZ != value)
				{
					worldZ = value;
					UpdatedProperty("WorldZ");
				}
			}
		}

		/// <summary>
		/// Gets/Sets the map name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// The trimmed value is compared, so a change only in surrounding whitespace raises
				// no event. The value must not be null because it is trimmed.
				if (name != value.Trim())
				{
					name = value.Trim();
					UpdatedProperty("Name");
				}
			}
		}

		/// <summary>
		/// Gets the list of layers for this Map.
		/// </summary>
		public List<Layer> Layers
		{
			get
			{
				return layers;
			}
		}

		public List<Rectangle> Rectangles
		{
			get
			{
				// Created on first use because a map loaded without rectangle data leaves the
				// field null.
				if (rectangles == null)
					rectangles = new List<Rectangle>();
				return rectangles;
			}
		}

		/// <summary>
		/// Gets/Sets wheter or not the current map only displays the active layer (for tweaking opacity and
		/// the such.  Defaults to false.  Warning, this may reset the current layer order, and may have to render
		/// a bit more slowly, since it's rendering each layer every time the drawState is changed, in addition to individual
		/// layer changes.
		/// </summary>
		public bool DisplayActiveLayerOnly
		{
			get
			{
				return displayActiveLayerOnly;
			}
			set
			{
				if (displayActiveLayerOnly != value)
				{
					changed = true;
					displayActiveLayerOnly = value;
					UpdatedProperty("DisplayActiveLayerOnly");
					if (RedrawNeededEvent != null)
					{
						RedrawNeededEvent(this, null);
					}
				}
			}
		}

		/// <summary>
		/// Gets/Sets the current selected layer.
		/// </summary>
		public Layer ActiveLayer
		{
			get
			{
				// When no layer has been chosen, the bottom layer (index 0) is picked and kept.
				// The result stays null for an empty map.
				if (activeLayer == null)
				{
					if (layers != null)
					{
						if (layers.Count > 0)
						{
							activeLayer = layers[0];
						}
					}
				}
				return activeLayer;
			}
			set
			{
				if (activeLayer != value)
				{
					activeLayer = value;
					UpdatedProperty("ActiveLayer");
					// Only a map that shows just the active layer looks different when the
					// selection changes, so a redraw is asked for only then.
					if (displayActiveLayerOnly)
					{
						if (RedrawNeededEvent != null)
						{
							RedrawNeededEvent(this, null);
						}
					}
				}
			}
		}
		#endregion Properties

		#region Methods
		#region PublicMethods

		/// <summary>
		/// Creates an empty map with the given name.
		/// </summary>
		public Map(string mapName)
		{
			// The name is trimmed here as in the setter, so mapName must not be null.
			name = mapName.Trim();
			layers = new List<Layer>();
		}

		/// <summary>
		/// Adds a layer to the map and listens to its property changes.
		/// </summary>
		/// <param name="layer"></param>
		public void AddLayer(Layer layer)
		{
			if (layer == null) return;
			// The subscription sends this layer's changes through layer_PropertyChanged. The layer
			// is appended, so it becomes the top of the stack, because rendering draws index 0
			// first.
			layer.PropertyChanged += new PropertyChangedEventHandler(this.layer_PropertyChanged);
			layers.Add(layer);
			UpdatedProperty("LayerAdded");
			if (RedrawNeededEvent != null)
				RedrawNeededEvent(this, null);
		}

		public void layer_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (OnLayerChangedEvent != null)
				OnLayerChangedEvent(sender, e);
			// Only opacity and visibility change how the map looks, so other properties are passed
			// on without asking for a redraw.
			if (e.PropertyName == "Alpha" || e.PropertyName == "Visible")
			{
				if (RedrawNeededEvent != null)
					RedrawNeededEvent(this, null);
			}
		}

		/// <summary>
		/// Selects the next rectangle that contains the point (x,y):
		///
		///   1) If the currently selected rectangle contains the point,
		///     the search starts at the rectangle after it; otherwise
		///     it starts at the first rectangle.
		///
		///   2) The first rectangle found that contains the point is selected.
		///
		///   3) If no rectangle is found, the selected rectangle is set to nothing.
		/// </summary>
		public void SelectRectangle(int x, int y)
		{
			int index = 0;
			Rectangle r;

			// The edge test counts all four sides, unlike Rectangle.Contains, so a point on the
			// right or bottom edge is inside. Repeated calls at one point cycle through
			// overlapping rectangles. If rectangles 0 and 2 hold the point, the first call selects
			// 0. The next starts at 1 and selects 2. The next starts at 3, finds nothing and
			// clears the selection, and the one after selects 0 again.
			if ((this.SelectedRectangle.Left <= x) && (this.SelectedRectangle.Right >= x) && (this.SelectedRectangle.Top <= y) && (this.SelectedRectangle.Bottom >= y))
				index = this.Rectangles.IndexOf(this.SelectedRectangle) + 1;
			while (index < Rectangles.Count)
			{
				r = Rectangles[index];
				if ((r.Left <= x) && (r.Right >= x) && (r.Top <= y) && (r.Bottom >= y))
				{
					SelectedRectangle = r;
					return;
				}
				index++;
			}
			SelectedRectangle = Rectangle.Empty;
		}


		/// <summary>
		/// removes the given layer from the Map.
		/// </summary>
		/// <param name="layer">Layer to remove.</param>
		public void RemoveLayer(Layer layer)
		{
			// As with RemoveLayer(int), the removed layer no longer raises this map's events.
			layer.PropertyChanged -= new PropertyChangedEventHandler(layer_PropertyChanged);
			layers.Remove(layer);
			// Keeps ActiveLayer pointing into the list: the bottom layer takes over, or null when
			// the map is now empty.
			if (activeLayer == layer)
				if (layers.Count > 0)
					activeLayer = layers[0];
				else
					activeLayer = null;
			UpdatedProperty("LayerDeleted");
			changed = true;
			if (RedrawNeededEvent != null)
				RedrawNeededEvent(this, null);
		}

		///<Summary>
		///	Moves the given layer one position up or down.
		///</Summary>
		public void ReorderLayer(Layer layer, bool up)
		{
			if (!layers.Contains(layer))
				return;
			int currentIndex = layers.IndexOf(layer);
			// Up moves toward index 0, lower in the stack: moving C up in [A, B, C] gives [A, C,
			// B]. At either end nothing moves and no event or redraw is raised.
			if (up && currentIndex > 0)
			{
				layers.Remove(layer);
				layers.Insert(currentIndex - 1, layer);
			}
			else if (!up && currentIndex < layers.Count - 1)
			{
				layers.Remove(layer);
				layers.Insert(currentIndex + 1, layer);
			}
			else return;
			UpdatedProperty("LayerOrder");
			changed = true;
			if (RedrawNeededEvent != null)
				RedrawNeededEvent(this, null);
		}

		/// <summary>
		/// Removes a layer from a map and trigers OnLayerDeletedEvent.
		/// </summary>
		/// <param name="index">Index of the layer to remove.</param>
		public void RemoveLayer(int index)
		{
			// Whichever layer is removed, the active layer becomes the top layer (the last index).
			// An index out of range removes nothing but still runs these steps.
			if (index >= 0 && index < layers.Count)
			{
				// Unsubscribing first stops the removed layer from raising this map's events.
				layers[index].PropertyChanged -= new PropertyChangedEventHandler(layer_PropertyChanged);
				layers.RemoveAt(index);

			}
			if (layers.Count > 0)
			{
				activeLayer = layers[layers.Count - 1];
			}
			else
			{
				activeLayer = null;
			}
			if (OnLayerDeletedEvent != null)
			{
				OnLayerDeletedEvent(this, new EventArgs());
			}
			UpdatedProperty("Layers");
			changed = true;
			if (RedrawNeededEvent != null)
			{
				RedrawNeededEvent(this, null);
			}
		}

		public void RemoveRectangle(Rectangle r)
		{
			// Rectangle compares by value, so any copy with the same bounds matches, and only the
			// first equal entry is removed.
			if (Rectangles.Contains(r))
				Rectangles.Remove(r);
			if (RedrawNeededEvent != null)
				RedrawNeededEvent(this, null);
		}

		/// <summary>
		/// Swaps layers at indices x and y
		/// </summary>
		/// <param name="layer1"></param>
		/// <param name="layer2"></param>
		public void SwapLayers(int layer1, int layer2)
		{
			// Indices out of range are ignored and nothing is swapped.
			if (layer1 >= layers.Count || layer1 < 0 || layer2 >= layers.Count || layer2 < 0)
				return;
			Layer t = layers[layer1];
			layers[layer1] = layers[layer2];
			layers[layer2] = t;
			if (OnLayersMovedEvent != null)
				OnLayersMovedEvent(this, new EventArgs());
			UpdatedProperty("Layers");
			changed = true;
			if (RedrawNeededEvent != null)
				RedrawNeededEvent(this, null);
		}

		/// <summary>
		/// Returns name
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Returns the largest "Pixel Size" composite image of this map.
		/// </summary>
		/// <param name="width">Width of the Thumbnail Image</param>
		/// <param name="height">Height of the Thumubnail Image</param>
		/// <returns></returns>
		public Bitmap GetPreviewBitmap(int width, int height)
		{

			// Starting at 1 gives an empty map a 1x1 size. The largest layer size in pixels wins:
			// 20 tiles of 32 pixels and 10 tiles of 64 pixels both give 640.
			int mapHeight = 1, mapWidth = 1;
			foreach (Layer layer in Layers)
			{
				mapWidth = layer.Width * layer.TileWidth > mapWidth ? layer.Width * layer.TileWidth : mapWidth;
				mapHeight = layer.Height * layer.TileHeight > mapHeight ? layer.Height * layer.TileHeight : mapHeight;
			}
			// Renders the whole map from the origin, then scales it into the requested size
			// without keeping the aspect ratio, so a 640x320 map drawn into 100x100 is squashed.
			Bitmap fullBitmap = GetBitmap(0, 0, mapWidth, mapHeight);

			// A new bitmap is made on every call and the map keeps no reference to it, unlike the
			// shared cached picture.
			Bitmap preview = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
			Graphics previewGraphics = Graphics.FromImage(preview);

			// A map with no layers gives no picture, and the preview stays empty.
			if (fullBitmap != null)
				previewGraphics.DrawImage(fullBitmap, new Rectangle(0, 0, width, height));
			previewGraphics.Dispose();

			return preview;
		}


		public Bitmap GetBitmap(int x, int y, int width, int height)
		{
			#region special cases
			// With no layers there is nothing to combine, so null is returned.
			if (layers.Count < 1)
				return null;
			#endregion

			Rectangle r = new Rectangle(x, y, width, height);


			// The cache is used only if nothing changed and the same region is asked for again.
			if (!this.Changed && (mapBitmap != null) && (r == lastRenderedRectangle))
				return mapBitmap;

			if (m_graphics != null)
				m_graphics.Dispose();
			m_graphics = null;

			if (!displayActiveLayerOnly)
			{
				if (mapBitmap != null && !bmpFromLayer)
					mapBitmap.Dispose();
				if (layers.Count > 0)
					mapBitmap = null;


				// Layers are drawn from index 0 upward, so later layers cover earlier ones.
				for (int i = 0; i < layers.Count; i++)
				{
					if (layers[i].Visible)
					{
						// The first visible layer's bitmap is copied to become the canvas, which
						// fixes the picture's size and pixel format. Later layers draw onto it. The
						// copy is the map's own, so the next render disposes it.
						if (mapBitmap == null)
						{
							bmpFromLayer = false;
							mapBitmap = new Bitmap(layers[i].GetBitmap(r.X, r.Y, r.Width, r.Height));
							m_graphics = Graphics.FromImage(mapBitmap);
						}
						else if (layers[i].Alpha < 1)
						{
							// Matrix33 scales each pixel's alpha. With Alpha 0.5, a pixel of alpha
							// 200 is blended at alpha 100 over the layers below.
							System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix();
							colorMatrix.Matrix33 = layers[i].Alpha;
							System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
							imageAttributes.SetColorMatrix(colorMatrix);
							m_graphics.DrawImage(layers[i].GetBitmap(r.X, r.Y, r.Width, r.Height), new Rectangle(0, 0, mapBitmap.Width, mapBitmap.Height),
							  0, 0, mapBitmap.Width, mapBitmap.Height, GraphicsUnit.Pixel, imageAttributes);
							imageAttributes.Dispose();
						}
						else
						{
							// Fully opaque layers are drawn at the origin with no scaling and no
							// attributes.
							m_graphics.DrawImageUnscaled(layers[i].GetBitmap(r.X, r.Y, r.Width, r.Height), new Point(0, 0));
						}
					}
				}
				// Clearing the flag and recording the region lets the next identical request
				// return the cached bitmap, as long as no layer reports Changed.
				changed = false;
				lastRenderedRectangle = r;
				// The Graphics is not kept, so the parameterless overload makes a canvas of its own.
				if (m_graphics != null)
					m_graphics.Dispose();
				m_graphics = null;
				return mapBitmap;
			}
			else
			{
				if (mapBitmap != null && !bmpFromLayer)
					mapBitmap.Dispose();
				bmpFromLayer = true;
				lastRenderedRectangle = r;
				// In active-layer mode the layer's own bitmap is returned directly and the changed
				// flag is left as it is.
				return ActiveLayer.GetBitmap(r.X, r.Y, r.Width, r.Height);
			}

		}

		public Bitmap GetBitmap()
		{
			#region special Cases
			if (layers.Count < 1)
				return null;

			// Unlike the region overload, this cache check ignores lastRenderedRectangle.
			if (!Changed && mapBitmap != null)
				return mapBitmap;
			#endregion

			if (!displayActiveLayerOnly)
			{
				// The canvas takes its size from the first layer's full bitmap and is created
				// once. Later renders reuse it through m_graphics and clear it to black first.
				if (m_graphics == null)
				{
					if (mapBitmap != null && !bmpFromLayer)
						mapBitmap.Dispose();
					mapBitmap = new Bitmap(layers[0].GetBitmap().Width, layers[0].GetBitmap().Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
					m_graphics = Graphics.FromImage(mapBitmap);
				}
				else
				{
					m_graphics.Clear(Color.Black);
				}

				for (int i = 0; i < layers.Count; i++)
				{
					if (layers[i].Visible)
					{
						if (layers[i].Alpha < 1)
						{
							System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix();
							colorMatrix.Matrix33 = layers[i].Alpha;
							System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
							imageAttributes.SetColorMatrix(colorMatrix);
							m_graphics.DrawImage(layers[i].GetBitmap(), new Rectangle(0, 0, mapBitmap.Width, mapBitmap.Height),
							  0, 0, mapBitmap.Width, mapBitmap.Height, GraphicsUnit.Pixel, imageAttributes);
							imageAttributes.Dispose();
						}
						else
						{
							m_graphics.DrawImageUnscaled(layers[i].GetBitmap(), new Point(0, 0));
						}
					}
				}
				changed = false;
				return mapBitmap;
			}
			else
			{
				// Setting the flag forces a full render once active-layer mode is left.
				changed = true;
				return ActiveLayer.GetBitmap();
			}
		}
		#endregion PublicMethods

		#region Serialization

		/// <summary>
		/// creates a new map based off of the retrieved data :)
		/// </summary>
		public Map(SerializationInfo info, StreamingContext context)
		{
			// Values are read under the same keys that GetObjectData writes.
			name = info.GetString("name");
			worldX = info.GetInt32("worldX");
			worldY = info.GetInt32("worldY");
			worldZ = info.GetInt32("worldZ");
			layers = (List<Layer>)info.GetValue("layers", typeof(List<Layer>));
			// If the data has no boundingBoxes entry, GetValue throws. The exception is caught and
			// rectangles stays null until Rectangles creates an empty list.
			try
			{
				rectangles = (List<Rectangle>)info.GetValue("boundingBoxes", typeof(List<Rectangle>));
			}
			catch { }
		}

		/// <summary>
		/// Stores the data of this map in the Serialization Info.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", name);
			info.AddValue("worldX", worldX);
			info.AddValue("worldY", worldY);
			info.AddValue("worldZ", worldZ);
			info.AddValue("layers", layers, typeof(List<Layer>));
			// rectangles is still null here if Rectangles was never read. The null is stored and
			// comes back as null.
			info.AddValue("boundingBoxes", rectangles, typeof(List<Rectangle>));
		}
		#endregion serialization

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Triggered by UpdatedProperty.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Triggers the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="name">The parameter to trigger the event for.</param>
		private void UpdatedProperty(string name)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}
		#endregion

		public void AssignTileSets(World world)
		{
			// Passes the world to every layer, in stack order.
			foreach (Layer layer in layers)
				layer.AssignTileSets(world);
		}

		#region IDisposable Members

		/// <summary>
		/// Triggers the Disposing event.
		/// </summary>
		public void Dispose()
		{
			// Tells Disposing subscribers, with null event args, and releases the cached picture.
			if (DisposingEvent != null)
				DisposingEvent(this, null);
			if (m_graphics != null)
				m_graphics.Dispose();
			if (mapBitmap != null && !bmpFromLayer)
				mapBitmap.Dispose();
		}

		#endregion
		#endregion Methods
		/// <summary>
		/// Set while the picture last returned was the active layer's own bitmap, which leaves
		/// mapBitmap already disposed; GetBitmap then does not dispose mapBitmap again.
		/// </summary>
		private bool bmpFromLayer;

		private Bitmap previewBmp;
	}
}
