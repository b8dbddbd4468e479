/*
 * The stamper every brush falls back to: it tiles the brush layer over the whole rectangle, one
 * Layer.Stamp (and so one undo entry) per repeat, cutting the last column and row to fit.
 */
using System;
using System.Drawing;
using PernEdit.WorldEntities;

namespace PernEdit.Plugin
{
    public class DefaultBrushStamper : IBrushStamperPlugin
    {
        public void Stamp(TileBrush brush, Layer destLayer, Rectangle area)
        {
            Layer brushLayer = brush.BrushLayer;
            for (int y = 0; y < area.Height; y += brushLayer.Height)
            {
                for (int x = 0; x < area.Width; x += brushLayer.Width)
                {
                    int width = Math.Min(brushLayer.Width, area.Width - x);
                    int height = Math.Min(brushLayer.Height, area.Height - y);
                    Layer part = brushLayer;
                    if (width < brushLayer.Width || height < brushLayer.Height)
                        part = brushLayer.GetLayer(0, 0, width, height);
                    // Not clipping lets the layer's SizeLocked choose between clipping and growing.
                    destLayer.Stamp(part, area.X + x, area.Y + y, false);
                }
            }
        }

        public Bitmap GetBitmap(TileBrush brush, Rectangle area)
        {
            return brush.BrushLayer.GetBitmap();
        }

        public PluginType Type
        {
            get { return PluginType.BrushStamper; }
        }

        public string Name
        {
            get { return "Default Stamper"; }
        }

        public Guid ID
        {
            get { return new Guid("5E0B1C2A-7F3D-4C8E-9A61-2D4F8B3E7C10"); }
        }

        public string Version
        {
            get { return "1.0.0.0"; }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
