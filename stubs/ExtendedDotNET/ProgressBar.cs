// Stand-in for the ExtendedDotNET progress bar control: a bar of MainColor filled to
// Value of Maximum, drawn as blocks or as one continuous fill.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExtendedDotNET.Controls.Progress
{
    // How the filled part is drawn
    public enum ProgressStyle
    {
        ProgressBar,    // separate blocks
        Continuous      // one solid fill
    }

    public class ProgressBar : Control
    {
        private int value;
        private int maximum = 100;
        private Color mainColor = SystemColors.Highlight;
        private ProgressStyle style = ProgressStyle.ProgressBar;

        public ProgressBar()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
        }

        // Kept within 0..Maximum
        public int Value
        {
            get { return value; }
            set { this.value = Math.Max(0, Math.Min(maximum, value)); Invalidate(); }
        }

        // At least 1; Value is cut down to it
        public int Maximum
        {
            get { return maximum; }
            set { maximum = Math.Max(1, value); this.value = Math.Min(this.value, maximum); Invalidate(); }
        }

        public Color MainColor
        {
            get { return mainColor; }
            set { mainColor = value; Invalidate(); }
        }

        public ProgressStyle ProgressBarStyle
        {
            get { return style; }
            set { style = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle r = new Rectangle(2, 2, Width - 4, Height - 4);
            int fill = (int)((long)r.Width * value / maximum);
            using (SolidBrush b = new SolidBrush(mainColor))
            {
                if (style == ProgressStyle.Continuous)
                    g.FillRectangle(b, r.X, r.Y, fill, r.Height);
                else
                {
                    // Blocks of about two thirds of the height, 2 px apart
                    int block = Math.Max(3, r.Height * 2 / 3);
                    for (int x = 0; x < fill; x += block + 2)
                        g.FillRectangle(b, r.X + x, r.Y, Math.Min(block, fill - x), r.Height);
                }
            }
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
            base.OnPaint(e);
        }
    }
}
