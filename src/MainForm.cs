/*
 * Lets the user draw segments and a clipping rectangle, and shows what SizzerlandCouen.Work keeps
 * of them. A mouse press stores its point. The release either appends a segment (left button) or
 * replaces the window (right button), then Clip recomputes the result and invalidates so OnPaint
 * redraws. The Inside checkbox also reruns Clip and chooses which parts Work returns. OnPaint
 * draws the window in black, the input segments in light gray and the clipped pieces in red over
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LR1
{
    internal class MainForm : Form
    {
        private readonly List<Line> lines = new List<Line>();
        private readonly CheckBox insideBox = new CheckBox(){Text = "Inside", Checked = true, Dock = DockStyle.Top};
        /// <summary>
        /// Default window spans x 100 to 300 and y 100 to 250.
        /// </summary>
        private Rectangle window = Rectangle.FromLTRB(100, 100, 300, 250);
        /// <summary>
        /// The constructor's call to Clip sets this before the first paint.
        /// </summary>
        private List<Line> clipped;
        private Point pressed;

        public MainForm()
        {
            Text = "LR1";
            ClientSize = new Size(400, 350);
            Controls.Add(insideBox);
            insideBox.CheckedChanged += (sender, e) => Clip();
            Clip();
        }

        // A left drag adds a segment, a right drag sets the clipping window from its two corners.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressed = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Min and Max accept a drag in any direction: press (300,250) and release (100,100)
            // still give left 100, top 100.
            if (e.Button == MouseButtons.Left)
                lines.Add(new Line(){Start = pressed, End = e.Location});
            else if (e.Button == MouseButtons.Right)
                window = Rectangle.FromLTRB(Math.Min(pressed.X, e.X), Math.Min(pressed.Y, e.Y),
                                            Math.Max(pressed.X, e.X), Math.Max(pressed.Y, e.Y));
            Clip();
        }

        private void Clip()
        {
            // xmin, xmax, ymin, ymax: the order GetCode reads.
            clipped = SizzerlandCouen.Work(lines, new[] { window.Left, window.Right, window.Top, window.Bottom },
                                           insideBox.Checked);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Black, window);
            foreach (var line in lines)
                e.Graphics.DrawLine(Pens.LightGray, line.Start, line.End);
            using (var pen = new Pen(Color.Red, 2))
            {
                foreach (var line in clipped)
                    e.Graphics.DrawLine(pen, line.Start, line.End);
            }
        }
    }
}
