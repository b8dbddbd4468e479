/*
 * Holds a named brush with a category, whose tiles live in a Layer and which a plug-in stamps onto
 * other layers. The stamper is looked up on first use by its GUID in World.BrushStampers, with
 * World.DefaultBrushStamper as the fallback. A brush restored from serialized data stores only the
 * GUID, so it finds its plug-in when first used. Stamp and BrushBitmap both go through that
 * stamper, and Flip changes the underlying layer in place.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Runtime.Serialization;
using PernEdit.Plugin;

namespace PernEdit.WorldEntities
{
	/// <summary>
	/// Represents a stored tile.
	/// </summary>
	[Serializable()]
	public class TileBrush : ISerializable, INotifyPropertyChanged
	{

		#region Private Stuff
		private string name;

		private string category;

		private Layer layer;

		private IBrushStamperPlugin stamper;

		private Guid stamperGuid;

		private Bitmap bitmap;
		#endregion Private Stuff
		#region Properties
		public Guid StamperGuid
		{
			get
			{
				return stamperGuid;
			}
			set
			{
				stamperGuid = value;
			}
		}

		public string Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		public IBrushStamperPlugin Stamper
		{
			get
			{
				// The lookup runs only while no stamper is held. The first plug-in with a matching
				// ID wins and is kept.
				if (stamper == null)
				{
					foreach (IBrushStamperPlugin st in World.BrushStampers)
					{
						if (st.ID == stamperGuid)
						{
							stamper = st;
							break;
						}
					}
					if (stamper == null) stamper = World.DefaultBrushStamper;
				}
				return stamper;
			}
			set
			{
				stamper = value;
				// A null value leaves the GUID as it was, so the next read looks the stamper up
				// again by that GUID.
				if (value != null)
					stamperGuid = value.ID;
			}
		}

		/// <summary>
		/// Name of the brush.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		/// <summary>
		/// BrushLayer that contains the desired brushes.
		/// </summary>
		public Layer BrushLayer
		{
			get
			{
				return this.layer;
			}
		}

		/// <summary>
		/// Returns a PixelBitmap representing this brush.
		/// </summary>
		public Bitmap BrushBitmap
		{
			get
			{
				// Asks the stamper for a new bitmap on every read, passing Rectangle.Empty, and
				// the result replaces the stored bitmap.
				bitmap = Stamper.GetBitmap(this, Rectangle.Empty);
				return bitmap;
			}
		}


		/// <summary>
		/// constructs a new tileBrush based off of the given layer's selected tiles.
		/// </summary>
		/// <param name="layer">Base Layer to construct off of.</param>
		public TileBrush(Layer layer)
		{
			this.layer = layer;
			stamper = World.DefaultBrushStamper;
			category = "";
		}

		/// <summary>
		/// Mirror the selected tiles in this brush, if <b>horizontal</b> set to true, and 
		/// mirror vertically if <b>vertical</b> set to true, but does not flip selected tiles.
		/// </summary>
		/// <param name="horizontal">Mirror horizontally</param>
		/// <param name="vertical">Mirror vertically</param>
		public void Flip(bool horizontal, bool vertical)
		{
			// Mirrors the layer in place, so everything holding BrushLayer sees the flipped tiles.
			layer.Flip(horizontal, vertical);
			World.ActiveBrush = this;
		}

		/// <summary>
		/// Stamps the current brush with the selected stamping characteristics onto the destination layer.
		/// </summary>
		/// <param name="destLayer">Target layer to stamp on to.</param>
		/// <param name="x">selection-relative source top left x coordinate</param>
		/// <param name="y">source top left y coordinate</param>
		public void Stamp(Layer destLayer, int x, int y)
		{
			// Reading Stamper fills the field that is used next. The target rectangle sits at (x,
			// y) and takes the brush layer's Width and Height.
			if (this.Stamper != null)
				stamper.Stamp(this, destLayer, new Rectangle(x, y, this.BrushLayer.Width, this.BrushLayer.Height));
		}
		#endregion Properties
		
		#region Serialization
		public TileBrush(SerializationInfo info, StreamingContext ctxt)
		{
			name = info.GetString("name");
			layer = (Layer)info.GetValue("layer", typeof(Layer));
			category = info.GetString("category");
			// Only the GUID is restored; the stamper field stays null until Stamper looks it up.
			stamperGuid = (Guid)info.GetValue("stamper", typeof(Guid));
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("stamper", stamperGuid, typeof(Guid));
			info.AddValue("category", this.category);
			info.AddValue("name", this.name);
			info.AddValue("layer", this.layer, typeof(Layer));
		}
		#endregion Serialization

		#region Equality
		public override bool Equals(object obj)
		{
			TileBrush t = obj as TileBrush;
			// The layer is not compared, so brushes with the same name, category and stamper GUID
			// are equal even with different tiles. Hashing on the name alone still puts equal
			// brushes in the same bucket.
			return (t != null && stamperGuid == t.stamperGuid && name == t.name && category == t.category);
		}

		public override int GetHashCode()
		{
			return name == null ? 0 : name.GetHashCode();
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void UpdatedProperty(string name)
		{
			if (PropertyChanged != null)
				PropertyChanged(this,
				  new PropertyChangedEventArgs(name));
		}
		#endregion
	}
}
