// Stand-in for the GlacialListView control's rows: items with their cells (subitems),
// colours and selection, the list's items, and a snapshot of the selected ones.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GlacialComponents.Controls.GlacialListView
{
    public class GLVItem
    {
        private bool selected;
        private Color backColor, foreColor;
        internal GlacialListView List;      // owner, redrawn on changes

        public GLVItem()
        {
            SubItems = new GLVSubItemCollection(this);
        }

        public object Tag { get; set; }
        public GLVSubItemCollection SubItems { get; private set; }

        // The first cell's text
        public string Text
        {
            get { return SubItems.Count > 0 ? SubItems[0].Text : ""; }
        }

        public bool Selected
        {
            get { return selected; }
            set { if (selected != value) { selected = value; Changed(); } }
        }

        // Empty: the list's colour
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Changed(); }
        }

        internal void Changed()
        {
            if (List != null)
                List.Changed();
        }
    }

    public class GLVSubItem
    {
        private string text = "";
        private int imageIndex = -1;
        private bool disable;
        internal GLVItem Item;

        public object Tag { get; set; }

        // The embedded control the list made for this cell, or null
        public Control Control { get; internal set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        // Index in the list's ImageList, -1 for none
        public int ImageIndex
        {
            get { return imageIndex; }
            set { imageIndex = value; Changed(); }
        }

        // True hides the embedded control
        public bool DisableEmbeddedControl
        {
            get { return disable; }
            set { if (disable != value) { disable = value; Changed(); } }
        }

        private void Changed()
        {
            if (Item != null)
                Item.Changed();
        }
    }

    // Cells of a row, by column index (GetColumnIndex)
    public class GLVSubItemCollection
    {
        private readonly GLVItem item;
        private readonly List<GLVSubItem> subs = new List<GLVSubItem>();

        internal GLVSubItemCollection(GLVItem item)
        {
            this.item = item;
        }

        public GLVSubItem this[int index]
        {
            get { return subs[index]; }
        }

        public void Add(GLVSubItem subItem)
        {
            subItem.Item = item;
            subs.Add(subItem);
            item.Changed();
        }

        internal int Count
        {
            get { return subs.Count; }
        }
    }

    public class GLVItemCollection : IEnumerable<GLVItem>
    {
        private readonly GlacialListView list;
        private readonly List<GLVItem> items = new List<GLVItem>();

        internal GLVItemCollection(GlacialListView list)
        {
            this.list = list;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GLVItem this[int index]
        {
            get { return items[index]; }
        }

        public void Add(GLVItem item)
        {
            Insert(items.Count, item);
        }

        public void Insert(int index, GLVItem item)
        {
            items.Insert(index, item);
            item.List = list;
            list.Changed();
        }

        // Also drops the row's embedded controls
        public void RemoveAt(int index)
        {
            GLVItem item = items[index];
            items.RemoveAt(index);
            list.Release(item);
            list.Changed();
        }

        public int IndexOf(GLVItem item)
        {
            return items.IndexOf(item);
        }

        public void Clear()
        {
            foreach (GLVItem item in items)
                list.Release(item);
            items.Clear();
            list.Changed();
        }

        // Walks a copy, so the list may change meanwhile
        public IEnumerator<GLVItem> GetEnumerator()
        {
            return ((IEnumerable<GLVItem>)items.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    // Selected rows at the time SelectedItems was read, in row order
    public class GLVSelectedItems : IEnumerable<GLVItem>
    {
        private readonly List<GLVItem> items;

        internal GLVSelectedItems(List<GLVItem> items)
        {
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public GLVItem this[int index]
        {
            get { return items[index]; }
        }

        // Unselects them
        public void Clear()
        {
            foreach (GLVItem item in items)
                item.Selected = false;
            items.Clear();
        }

        public IEnumerator<GLVItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
