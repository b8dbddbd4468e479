using System.Drawing;

namespace PernEdit
{
    /// <summary>
    /// Icons the editor turns into cursors. The hand art is not in the tree, so both are blank
    /// placeholders.
    /// </summary>
    public static class GraphicResources
    {
        private static Icon handOpen;
        private static Icon handClosed;

        public static Icon HandOpen
        {
            get
            {
                if (handOpen == null)
                    handOpen = Icon.FromHandle(new Bitmap(32, 32).GetHicon());
                return handOpen;
            }
        }

        public static Icon HandClosed
        {
            get
            {
                if (handClosed == null)
                    handClosed = Icon.FromHandle(new Bitmap(32, 32).GetHicon());
                return handClosed;
            }
        }
    }
}
