/*
 * Records one stamp on a layer: its position, the layer before and after, and the layer that was
 * changed. It can replay either snapshot onto that layer through UnStamp.
 */
using PernEdit.WorldEntities;

namespace PernEdit
{
    public class Undoer
    {
        private int x;
        private int y;
        private Layer oldLayer;
        private Layer newLayer;
        private Layer modified;
        private bool stampEmptyTiles;

        public void Undo()
        {
            // Undo writes back every cell; Redo skips empty cells unless the stamp wrote them.
            modified.UnStamp(oldLayer, x, y, true);
        }

        public void Redo()
        {
            modified.UnStamp(newLayer, x, y, stampEmptyTiles);
        }

        public Layer OldLayer { get { return oldLayer; } }
        public Layer NewLayer { get { return newLayer; } }

        public Undoer(int x, int y, Layer oldLayer, Layer newLayer, Layer modified, bool stampEmptyTiles)
        {
            this.stampEmptyTiles = stampEmptyTiles;
            this.x = x;
            this.y = y;
            this.oldLayer = oldLayer;
            this.newLayer = newLayer;
            this.modified = modified;
        }
    }
}
