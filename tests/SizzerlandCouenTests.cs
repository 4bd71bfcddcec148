/*
 * Pins what SizzerlandCouen.Work returns for the square window 0 to 10 in inside and outside mode.
 * A helper turns flat coordinates into segments and the result into text, so each expected string
 * fixes the pieces, their order and their endpoint direction.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace LR1.Tests
{
    public class SizzerlandCouenTests
    {
        // Clips the segments (x1, y1, x2, y2 each) against the window {0, 10, 0, 10}, as the form calls Work.
        private static string Clip(bool inside, params float[] ends)
        {
            var lines = new List<Line>();
            // Reads ends four at a time, so a length that is not a multiple of four throws.
            for (var i = 0; i < ends.Length; i += 4)
                lines.Add(new Line(){Start = new PointF(ends[i], ends[i + 1]), End = new PointF(ends[i + 2], ends[i + 3])});
            return string.Join(" ", SizzerlandCouen.Work(lines, new[] { 0, 10, 0, 10 }, inside)
                .Select(line => $"({line.Start.X},{line.Start.Y})-({line.End.X},{line.End.Y})"));
        }

        [Fact]
        public void InsideKeepsThePartsWithinTheWindow()
        {
            // The crossing horizontal segment comes back reversed, and (12,0)-(15,10), wholly
            // right of the window, is dropped.
            Assert.Equal("(10,5)-(0,5) (2,2)-(8,8)", Clip(true, -5, 5, 15, 5, 2, 2, 8, 8, 12, 0, 15, 10));
        }

        [Fact]
        public void OutsideKeepsThePartsBeyondTheWindow()
        {
            // Outside mode splits the crossing segment into its two outer pieces.
            Assert.Equal("(-5,5)-(0,5) (10,5)-(15,5) (12,0)-(15,10)", Clip(false, -5, 5, 15, 5, 2, 2, 8, 8, 12, 0, 15, 10));
        }

        [Fact]
        public void VerticalSegmentIsClippedOnBothHorizontalEdges()
        {
            Assert.Equal("(5,10)-(5,0)", Clip(true, 5, -5, 5, 15));
        }

        [Fact]
        public void StartMovedOntoAnEdgeIsNotClippedAgainByItsOldCode()
        {
            Assert.Equal("(0,2)-(5,10)", Clip(true, -2, -1, 5, 10));
        }
    }
}
