/*
 * Clips line segments against an axis-aligned rectangle using four-bit outcodes, and returns
 * either the parts inside the rectangle or the parts outside it. Work stores the rectangle in the
 * shared static window array. For each line, GetInsidePart builds outcodes with GetCode,
 * classifies the pair with GetVisibility, and moves an outside endpoint onto one rectangle edge at
 * a time. In outside mode, GetOutSidePart subtracts that inner piece from the full line, which
 * leaves at most two segments. GetCode reads window, so Work must set it before any clipping runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using System.Windows.Forms;

namespace LR1
{
    internal static class SizzerlandCouen
    {
        /// <summary>
        /// Unknowen means the two codes share no outside bit but at least one code is nonzero, so
        /// clipping has to go on.
        /// </summary>
        private enum Visibility
        {
            Visible, //обе точки видны
            Unvisible,//обе невидимые
            Unknowen,
        }
        /// <summary>
        /// Holds the rectangle as [minX, maxX, minY, maxY], matching the comparisons in GetCode,
        /// and is overwritten on every Work call.
        /// </summary>
        private static int[] window;

        /// <summary>
        /// Bit i is true when the point lies beyond edge i, and a point exactly on an edge counts
        /// as inside.
        /// </summary>
        private static bool[] GetCode(PointF point)
        {
            return new bool[]
            {
                point.X < window[0],
                point.X > window[1],
                point.Y < window[2],
                point.Y > window[3]
            };
        }

        private static Visibility GetVisibility(bool[] startCode, bool[] endCode)
        {
            if (CodeIsZero(startCode) && CodeIsZero(endCode))
                return Visibility.Visible;
            else if (!IsCodeLogicAndZero(startCode, endCode))
                return Visibility.Unvisible;
            else return Visibility.Unknowen;
        }
        private static bool CodeIsZero(IEnumerable<bool> code)
        {
            return code.All(el => !el);
        }

        /// <summary>
        /// Returns true when no index is set in both codes, meaning the bitwise AND is zero; a
        /// shared bit means both endpoints lie beyond the same edge.
        /// </summary>
        private static bool IsCodeLogicAndZero(bool[] code1, bool[] code2)
        {
            for (var i = 0; i < code1.Count(); i++)
            {
                if (code1[i] && code2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Example with window [2,8,1,6] and line (0,0)-(10,5): the line is first clipped to (2,1),
        /// then swapped and clipped to (8,4), and the result is (8,4)-(2,1), so the returned
        /// direction may be reversed.
        /// </summary>
        private static Line GetInsidePart(Line line)
        {
            // Works on a copy, so the caller's line keeps its endpoints.
            var retLine = new Line()
            {
                Start = line.Start,
                End = line.End
            };
            var startCode = GetCode(retLine.Start);

            // The NaN slope of a vertical line never reaches the x-edge formula, because both
            // endpoints share X and so have equal bits 0 and 1.
            var coeff = retLine.End.X - retLine.Start.X == 0 ?
                    float.NaN :
                    (retLine.End.Y - retLine.Start.Y) / (retLine.End.X - retLine.Start.X);

            for (var i = 0; i < 4; i++)
            {
                var endCode = GetCode(retLine.End);
                var visib = GetVisibility(startCode, endCode);
                if (visib == Visibility.Visible)
                {
                    return retLine;
                }
                else if (visib == Visibility.Unvisible)
                    return null;

                if (startCode[i] == endCode[i])
                {
                    if (!startCode[i])
                        continue;
                    else
                        return null;
                }
                // The swap keeps Start as the outside endpoint, which is the one moved onto edge
                // i.
                if (!startCode[i])
                {
                    SwapPointF(ref retLine);
                    SwapCode(startCode, endCode);
                }

                // The (int) casts truncate the computed offset toward zero, so clipped coordinates
                // can be off by less than one unit.
                if (i < 2)
                    retLine.Start = new PointF(window[i],
                                retLine.Start.Y + (int)((window[i] - retLine.Start.X) * coeff));
                else if (!float.IsNaN(coeff))
                    retLine.Start = new PointF(retLine.Start.X + (int)((window[i] - retLine.Start.Y) / coeff),
                                window[i]);
                else retLine.Start = new PointF(retLine.Start.X, window[i]);
                // Start now lies on edge i, and its other bits may have changed with the move.
                startCode = GetCode(retLine.Start);
            }
            return retLine;
        }

        private static void SwapPointF(ref Line line)
        {
            var temp = line.Start;
            line.Start = line.End;
            line.End = temp;
        }

        private static void SwapCode(bool[] startCode, bool[] endCode)
        {
            for (var i = 0; i < 4; i++)
            {
                var temp = startCode[i];
                startCode[i] = endCode[i];
                endCode[i] = temp;
            }
        }

        private static List<Line> GetOutSidePart(Line fullLine, Line insidePart)
        {
            if (insidePart == null)
                return new List<Line>() { fullLine };
            // Returning null means the line lay entirely inside, so there is nothing outside to
            // return.
            if (insidePart.Start == fullLine.Start && insidePart.End == fullLine.End)
                return null;
            // GetInsidePart can reverse the direction, so this compares Manhattan distances from
            // the full start and makes insidePart.Start the nearer end.
            if (Math.Abs(fullLine.Start.X - insidePart.Start.X) + Math.Abs(fullLine.Start.Y - insidePart.Start.Y) >
                Math.Abs(fullLine.Start.X - insidePart.End.X) + Math.Abs(fullLine.Start.Y - insidePart.End.Y))
                SwapPointF(ref insidePart);
            // A piece has zero length when that original endpoint was already inside.
            return new List<Line>()
            {
                new Line(){Start = fullLine.Start, End = insidePart.Start},
                new Line(){Start = insidePart.End, End = fullLine.End}
            };
        }

        public static List<Line> Work(List<Line> lines, int[] windowCoords, bool inside = true)
        {
            var workLines = new List<Line>();
            window = windowCoords;

            foreach (var line in lines)
            {
                var insideLine = GetInsidePart(line);
                // In inside mode, lines with no visible part are dropped; otherwise the outer
                // pieces are collected instead.
                if (inside)
                {
                    if (insideLine != null)
                        workLines.Add(insideLine);
                }
                else
                {
                    var outLines = GetOutSidePart(line, insideLine);
                    if (outLines != null)
                    {
                        workLines.AddRange(outLines);
                    }
                }
            }

            return workLines;
        }
    }
}
