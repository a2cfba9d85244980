// Stand-in for the GlacialComponents GlacialListView control: a list with a header of
// columns (resized and reordered by mouse), rows of cells with images and colours,
// click/Ctrl/Shift selection, vertical scrolling, row dragging, and controls embedded
// in the visible cells of columns that ask for them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GlacialComponents.Controls.GLVCommon;

namespace GlacialComponents.Controls.GlacialListView
{
    public class GlacialListView : Control
    {
        private const TextFormatFlags CellText = TextFormatFlags.VerticalCenter
            | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix;
        private readonly VScrollBar vbar = new VScrollBar();
        private ImageList imageList;
        private bool painting;              // no redraw requests while painting
        private GLVItem anchor;             // Shift+click range start
        private GLVItem pending;            // selected alone on mouse up, unless dragged
        private GLVItem pressed;            // row pressed, may start a drag
        private Point pressedAt;
        private GLVColumn sizing;           // column resized by mouse
        private int sizingFrom;
        private int moveFrom = -1, moveTo = -1;   // header dragged, visible indices

        public GlacialListView()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Items = new GLVItemCollection(this);
            Columns = new GLVColumnCollection(this);
            vbar.Dock = DockStyle.Right;
            vbar.Visible = false;
            vbar.ValueChanged += delegate { Changed(); };
            Controls.Add(vbar);
        }

        public event EventHandler<GLVDrawArgs> BeforeDrawRow;
        public event EventHandler<GLVBeforeEditEventArgs> EmbeddedControlShow;
        public event EventHandler<GLVDragEventArgs> ItemDrag;

        public GLVItemCollection Items { get; private set; }
        public GLVColumnCollection Columns { get; private set; }

        // Images of the cells' ImageIndex
        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; Changed(); }
        }

        // A snapshot: rows may be removed while it is walked
        public GLVSelectedItems SelectedItems
        {
            get { return new GLVSelectedItems(SelectedRows()); }
        }

        // Row indices of the selected rows, ascending (a snapshot)
        public List<int> SelectedIndices
        {
            get
            {
                List<int> r = new List<int>();
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i].Selected)
                        r.Add(i);
                return r;
            }
        }

        // Row under a point of the list (any x), or null
        public GLVItem GetItemAt(int x, int y)
        {
            int i = RowAt(y);
            return i < 0 ? null : Items[i];
        }

        // Scrolls the row into view; an index out of range does nothing
        public void EnsureVisible(int index)
        {
            if (index < 0 || index >= Items.Count)
                return;
            SyncScroll();
            int first = vbar.Value, fit = RowsFit;
            if (index < first)
                first = index;
            else if (index >= first + fit)
                first = index - fit + 1;
            vbar.Value = Math.Max(0, Math.Min(first, Items.Count - fit));
        }

        // Asks for a redraw, from any thread
        internal void Changed()
        {
            if (painting || !IsHandleCreated)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Invalidate));
            else
                Invalidate();
        }

        // Drops a removed row's embedded controls
        internal void Release(GLVItem item)
        {
            item.List = null;
            for (int i = 0; i < item.SubItems.Count; i++)
            {
                GLVSubItem sub = item.SubItems[i];
                if (sub.Control != null)
                {
                    Controls.Remove(sub.Control);
                    sub.Control.Dispose();
                    sub.Control = null;
                }
            }
        }

        private int HeaderHeight
        {
            get { return Font.Height + 8; }
        }

        private int RowHeight
        {
            get { return Math.Max(Font.Height + 8, imageList == null ? 0 : imageList.ImageSize.Height + 4); }
        }

        // Whole rows that fit under the header
        private int RowsFit
        {
            get { return Math.Max(1, (ClientSize.Height - HeaderHeight) / RowHeight); }
        }

        private int RowAt(int y)
        {
            if (y < HeaderHeight)
                return -1;
            int i = vbar.Value + (y - HeaderHeight) / RowHeight;
            return i < Items.Count ? i : -1;
        }

        // Visible index of the header under x (the last one past the end), -1 if none
        private int ColumnAt(int x)
        {
            List<GLVColumn> shown = Columns.Shown;
            int right = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                right += shown[i].Width;
                if (x < right)
                    return i;
            }
            return shown.Count - 1;
        }

        // Column whose right border is near x, or null
        private GLVColumn BorderAt(int x)
        {
            int right = 0;
            foreach (GLVColumn c in Columns.Shown)
            {
                right += c.Width;
                if (Math.Abs(x - right) <= 3)
                    return c;
            }
            return null;
        }

        private GLVSubItem Cell(GLVItem item, GLVColumn column)
        {
            int i = Columns.IndexOf(column);
            return i < item.SubItems.Count ? item.SubItems[i] : null;
        }

        private List<GLVItem> SelectedRows()
        {
            List<GLVItem> r = new List<GLVItem>();
            foreach (GLVItem item in Items)
                if (item.Selected)
                    r.Add(item);
            return r;
        }

        private void SelectOnly(GLVItem item)
        {
            foreach (GLVItem i in Items)
                i.Selected = i == item;
        }

        // Fits the scroll bar to the rows
        private void SyncScroll()
        {
            int n = Items.Count, fit = RowsFit;
            if (vbar.Value > Math.Max(0, n - fit))
                vbar.Value = Math.Max(0, n - fit);
            vbar.Maximum = Math.Max(0, n - 1);
            vbar.LargeChange = fit;
            vbar.Visible = n > fit;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            painting = true;
            try
            {
                SyncScroll();
                List<GLVColumn> shown = Columns.Shown;
                HashSet<Control> placed = new HashSet<Control>();
                for (int i = vbar.Value, y = HeaderHeight; i < Items.Count && y < ClientSize.Height; i++, y += RowHeight)
                {
                    GLVItem item = Items[i];
                    BeforeDrawRow?.Invoke(this, new GLVDrawArgs(item));
                    DrawRow(e.Graphics, item, y, shown);
                    PlaceControls(item, y, shown, placed);
                }
                // Controls of rows not drawn or of hidden columns
                foreach (Control c in Controls)
                    if (c != vbar && !placed.Contains(c))
                        c.Visible = false;
                DrawHeader(e.Graphics, shown);
            }
            finally
            {
                painting = false;
            }
            base.OnPaint(e);
        }

        private void DrawRow(Graphics g, GLVItem item, int y, List<GLVColumn> shown)
        {
            int h = RowHeight, x = 0;
            Color back = item.Selected ? SystemColors.Highlight : item.BackColor.IsEmpty ? BackColor : item.BackColor;
            Color fore = item.Selected ? SystemColors.HighlightText : item.ForeColor.IsEmpty ? ForeColor : item.ForeColor;
            using (SolidBrush b = new SolidBrush(back))
                g.FillRectangle(b, 0, y, ClientSize.Width, h);
            foreach (GLVColumn col in shown)
            {
                GLVSubItem sub = Cell(item, col);
                if (sub != null)
                {
                    int tx = x + 3;
                    if (imageList != null && sub.ImageIndex >= 0 && sub.ImageIndex < imageList.Images.Count)
                    {
                        GraphicsState state = g.Save();
                        g.SetClip(new Rectangle(x, y, col.Width, h), CombineMode.Intersect);
                        imageList.Draw(g, x + 2, y + (h - imageList.ImageSize.Height) / 2, sub.ImageIndex);
                        g.Restore(state);
                        tx += imageList.ImageSize.Width + 2;
                    }
                    TextRenderer.DrawText(g, sub.Text, Font, new Rectangle(tx, y, x + col.Width - tx - 2, h), fore, CellText);
                }
                x += col.Width;
            }
        }

        // Puts each embedded control over its cell; raises EmbeddedControlShow as it shows
        private void PlaceControls(GLVItem item, int y, List<GLVColumn> shown, HashSet<Control> placed)
        {
            int x = 0;
            foreach (GLVColumn col in shown)
            {
                GLVSubItem sub = Cell(item, col);
                if (col.EmbeddedControlTemplateType != null && sub != null && !sub.DisableEmbeddedControl)
                {
                    Control c = sub.Control;
                    if (c == null)
                    {
                        c = col.EmbeddedControlTemplateType == typeof(ComboBox) ? new GComboBox()
                            : (Control)Activator.CreateInstance(col.EmbeddedControlTemplateType);
                        c.Visible = false;
                        sub.Control = c;
                        Controls.Add(c);
                    }
                    c.Bounds = new Rectangle(x + 1, y + 1, Math.Max(1, col.Width - 2), RowHeight - 2);
                    placed.Add(c);
                    if (!c.Visible)
                    {
                        EmbeddedControlShow?.Invoke(this, new GLVBeforeEditEventArgs(Columns.IndexOf(col), item, c, sub.Text));
                        c.Visible = true;
                    }
                }
                x += col.Width;
            }
        }

        private void DrawHeader(Graphics g, List<GLVColumn> shown)
        {
            int h = HeaderHeight, x = 0;
            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, h);
            for (int i = 0; i < shown.Count; i++)
            {
                int w = shown[i].Width;
                TextRenderer.DrawText(g, shown[i].Text, Font, new Rectangle(x + 4, 0, w - 8, h), SystemColors.ControlText, CellText);
                g.DrawLine(SystemPens.ControlDark, x + w - 1, 3, x + w - 1, h - 4);
                // Where a dragged header would land
                if (i == moveTo && moveTo != moveFrom)
                    g.FillRectangle(SystemBrushes.Highlight, moveTo > moveFrom ? x + w - 2 : x, 0, 2, h);
                x += w;
            }
            g.DrawLine(SystemPens.ControlDark, 0, h - 1, ClientSize.Width, h - 1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            if (e.Y < HeaderHeight)
            {
                if (e.Button == MouseButtons.Left)
                {
                    sizing = BorderAt(e.X);
                    if (sizing != null)
                        sizingFrom = e.X - sizing.Width;
                    else
                        moveFrom = ColumnAt(e.X);
                }
            }
            else
            {
                int i = RowAt(e.Y);
                GLVItem item = i < 0 ? null : Items[i];
                bool ctrl = (ModifierKeys & Keys.Control) != 0, shift = (ModifierKeys & Keys.Shift) != 0;
                if (e.Button == MouseButtons.Left)
                {
                    if (item == null)
                    {
                        if (!ctrl && !shift)
                            SelectOnly(null);
                    }
                    else if (shift && anchor != null && Items.IndexOf(anchor) >= 0)
                    {
                        // Range from the anchor; Ctrl keeps the rest
                        int a = Math.Min(Items.IndexOf(anchor), i), b = Math.Max(Items.IndexOf(anchor), i);
                        for (int k = 0; k < Items.Count; k++)
                            if (k >= a && k <= b)
                                Items[k].Selected = true;
                            else if (!ctrl)
                                Items[k].Selected = false;
                    }
                    else if (ctrl)
                    {
                        item.Selected = !item.Selected;
                        anchor = item;
                    }
                    else
                    {
                        // A selected row stays with the others until mouse up, so they can be dragged
                        if (item.Selected)
                            pending = item;
                        else
                            SelectOnly(item);
                        anchor = item;
                    }
                    pressed = item;
                    pressedAt = e.Location;
                }
                else if (e.Button == MouseButtons.Right && item != null && !item.Selected)
                {
                    SelectOnly(item);
                    anchor = item;
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Size drag = SystemInformation.DragSize;
            if (sizing != null)
                sizing.Width = Math.Max(8, e.X - sizingFrom);
            else if (moveFrom >= 0)
            {
                moveTo = ColumnAt(e.X);
                Invalidate();
            }
            else if (pressed != null && pressed.Selected && e.Button == MouseButtons.Left
                && (Math.Abs(e.X - pressedAt.X) > drag.Width / 2 || Math.Abs(e.Y - pressedAt.Y) > drag.Height / 2))
            {
                pressed = pending = null;
                ItemDrag?.Invoke(this, new GLVDragEventArgs(this));
            }
            else if (e.Button == MouseButtons.None)
            {
                Cursor want = e.Y < HeaderHeight && BorderAt(e.X) != null ? Cursors.VSplit : Cursors.Default;
                if (Cursor != want)
                    Cursor = want;
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (pending != null)
                SelectOnly(pending);
            if (moveFrom >= 0 && moveTo >= 0 && moveTo != moveFrom)
                Columns.ReorderColumns(moveFrom, moveTo);
            sizing = null;
            pending = pressed = null;
            moveFrom = moveTo = -1;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Three rows a notch
            if (vbar.Visible)
                vbar.Value = Math.Max(0, Math.Min(Items.Count - RowsFit, vbar.Value - e.Delta / 40));
            base.OnMouseWheel(e);
        }
    }
}
