// Stand-in for the GlacialListView control's columns: each column's header text, width,
// visibility and embedded control, and the list's columns in their shown order.
using System;
using System.Collections;
using System.Collections.Generic;
using GlacialComponents.Controls.GLVCommon;

namespace GlacialComponents.Controls.GlacialListView
{
    public class GLVColumn
    {
        private string text = "";
        private int width = 100;
        private bool visible = true;
        private Type templateType;
        internal GlacialListView List;      // owner, redrawn on changes

        public string Name { get; set; } = "";
        public GEmbeddedControlTypes EmbeddedControlType { get; set; }
        public GEmbeddedDisplayConditions EmbeddedDisplayConditions { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); Changed(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        // Type of control put in each visible cell (ComboBox gives a GComboBox), or null
        public Type EmbeddedControlTemplateType
        {
            get { return templateType; }
            set { templateType = value; Changed(); }
        }

        private void Changed()
        {
            if (List != null)
                List.Changed();
        }
    }

    // Columns keep the order they were added in (index = subitem index, never changes);
    // the shown order is kept apart and changed by ReorderColumns.
    public class GLVColumnCollection : IEnumerable<GLVColumn>
    {
        private readonly GlacialListView list;
        private readonly List<GLVColumn> cols = new List<GLVColumn>();
        private readonly List<GLVColumn> order = new List<GLVColumn>();

        internal GLVColumnCollection(GlacialListView list)
        {
            this.list = list;
        }

        public GLVColumn this[int index]
        {
            get { return cols[index]; }
        }

        // Throws for an unknown name
        public GLVColumn this[string name]
        {
            get
            {
                int i = GetColumnIndex(name);
                if (i < 0)
                    throw new ArgumentException("No column named '" + name + "'.");
                return cols[i];
            }
        }

        public void Add(GLVColumn column)
        {
            column.List = list;
            cols.Add(column);
            order.Add(column);
            list.Changed();
        }

        // Index in the added order (the subitem index), -1 if none
        public int GetColumnIndex(string name)
        {
            return cols.FindIndex(c => c.Name == name);
        }

        // Position among the visible columns in shown order, -1 if hidden
        public int VisibleIndexOf(GLVColumn column)
        {
            return Shown.IndexOf(column);
        }

        public GLVVisibleColumns VisibleColumns
        {
            get { return new GLVVisibleColumns(this); }
        }

        // Moves the visible column at visible index from to visible index to;
        // to past either end goes to that end
        public void ReorderColumns(int from, int to)
        {
            List<GLVColumn> shown = Shown;
            GLVColumn moved = shown[from];
            shown.RemoveAt(from);
            order.Remove(moved);
            to = Math.Max(0, to);
            if (to < shown.Count)
                order.Insert(order.IndexOf(shown[to]), moved);
            else
                order.Insert(shown.Count == 0 ? order.Count : order.IndexOf(shown[shown.Count - 1]) + 1, moved);
            list.Changed();
        }

        public IEnumerator<GLVColumn> GetEnumerator()
        {
            return cols.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        // Visible columns in shown order
        internal List<GLVColumn> Shown
        {
            get { return order.FindAll(c => c.Visible); }
        }

        internal int IndexOf(GLVColumn column)
        {
            return cols.IndexOf(column);
        }
    }

    // The visible columns, in shown order
    public class GLVVisibleColumns
    {
        private readonly GLVColumnCollection columns;

        internal GLVVisibleColumns(GLVColumnCollection columns)
        {
            this.columns = columns;
        }

        public int GetVisibleIndex(GLVColumn column)
        {
            return columns.VisibleIndexOf(column);
        }
    }
}
