using System.Drawing;
using PernEdit.WorldEntities;

namespace PernEdit.Plugin
{
    /// <summary>
    /// Puts a brush onto a layer over a rectangle given in tiles.
    /// </summary>
    public interface IBrushStamperPlugin : IPlugin
    {
        void Stamp(TileBrush brush, Layer destLayer, Rectangle area);
        Bitmap GetBitmap(TileBrush brush, Rectangle area);
    }
}
