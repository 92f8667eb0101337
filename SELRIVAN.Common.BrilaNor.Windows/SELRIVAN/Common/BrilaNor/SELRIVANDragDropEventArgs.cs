/*
 * Event data for a drag-and-drop: whether dragging is allowed, which starts as true, the dragged
 * SELRIVANDragData, and X and Y coordinates. All are plain get/set properties with no logic.
 */
using System;

namespace SELRIVAN.Common.BrilaNor
{
    public class SELRIVANDragDropEventArgs : EventArgs
    {
        private bool _IsDragable = true;

        public bool IsDragable
        {
            get { return _IsDragable; }
            set { _IsDragable = value; }
        }

        private SELRIVANDragData _DragData;

        public SELRIVANDragData DragData
        {
            get { return _DragData; }
            set { _DragData = value; }
        }

        private int _X;

        public int X
        {
            get { return _X; }
            set { _X = value; }
        }

        private int _Y;

        public int Y
        {
            get { return _Y; }
            set { _Y = value; }
        }
    }
}
