// Stand-in for the GlacialListView control's event arguments: the row about to be drawn,
// the embedded control about to be shown, and the list whose rows are dragged.
using System;
using System.Windows.Forms;

namespace GlacialComponents.Controls.GlacialListView
{
    // BeforeDrawRow: the row about to be drawn
    public class GLVDrawArgs : EventArgs
    {
        internal GLVDrawArgs(GLVItem item)
        {
            Item = item;
        }

        public GLVItem Item { get; private set; }
    }

    // EmbeddedControlShow: a cell's control about to be shown
    public class GLVBeforeEditEventArgs : EventArgs
    {
        // column: index in Columns (as GetColumnIndex); text: the cell's text (not kept)
        public GLVBeforeEditEventArgs(int column, GLVItem item, Control control, string text)
        {
            Column = column;
            Item = item;
            Control = control;
        }

        public int Column { get; private set; }
        public GLVItem Item { get; private set; }
        public Control Control { get; private set; }
    }

    // ItemDrag: selected rows dragged out of a list
    public class GLVDragEventArgs : EventArgs
    {
        internal GLVDragEventArgs(GlacialListView list)
        {
            GlacialListView = list;
        }

        public GlacialListView GlacialListView { get; private set; }
    }
}
