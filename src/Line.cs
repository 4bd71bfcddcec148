/*
 * A segment as two float endpoints, drawn by MainForm and clipped by Work.
 */
using System.Drawing;

namespace LR1
{
    internal class Line
    {
        public PointF Start { get; set; }
        public PointF End { get; set; }
    }
}
