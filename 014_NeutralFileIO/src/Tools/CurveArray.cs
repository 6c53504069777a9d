/*
 * A list of curves that answers bounding queries over curve end points. The queries assume every
 * curve is a GarvanexLine, and any other curve type makes them return false.
 */
using System;
using System.Collections.Generic;

namespace NeutralFileIO.Tools
{
    public class CurveArray : List<Curve>
    {
        /// <summary>
        /// Absolute X tolerance that GetMinMaxYAtEnds uses to decide whether a point lies at the
        /// minimum or maximum X.
        /// </summary>
        public const double DistanceToleranceFeet = 0.501;

        public int Size
        {
            get { return Count; }
        }

        /// <summary>
        /// Returns null for an index at or beyond Count, but a negative index still reaches the
        /// list indexer, which throws.
        /// </summary>
        public Curve GetItem(int index)
        {
            Curve item = null;
            if (index < Count)
            {
                item = this[index];
            }
            return item;
        }

        /// <summary>
        /// Reads only each curve's end point, which covers every vertex when the curves form a
        /// closed chain. Stops at the first curve that is not a GarvanexLine and returns false with
        /// partial values. When empty, it returns true with minX = MaxValue and maxX = MinValue.
        /// </summary>
        public bool GetMinMaxX(out double minX, out double maxX)
        {
            bool isAllLinearMember = true;

            maxX = double.MinValue;
            minX = double.MaxValue;

            for (int i = 0; i < Size; i++)
            {
                if (GetItem(i).GetType() != typeof(GarvanexLine))
                {
                    isAllLinearMember = false;
                    break;
                }

                Xyz point = GetItem(i).GetEndPoint(1);

                maxX = Math.Max(maxX, point.X);
                minX = Math.Min(minX, point.X);
            }

            return isAllLinearMember;
        }

        /// <summary>
        /// End points within 0.501 of minimum X count as start points, and those within 0.501 of
        /// maximum X count as end points. A point near both counts only as a start. With X from 0
        /// to 10, x = 0.4 is a start, x = 9.6 is an end, and x = 5 is ignored. A group with no
        /// points keeps its MaxValue/MinValue sentinels, which is also what an empty list returns,
        /// along with true.
        /// </summary>
        public bool GetMinMaxYAtEnds(out double minYAtStart, out double maxYAtStart, out double minYAtEnd, out double maxYAtEnd)
        {
            minYAtStart = double.MaxValue;
            maxYAtStart = double.MinValue;
            minYAtEnd = double.MaxValue;
            maxYAtEnd = double.MinValue;

            double minX;
            double maxX;
            bool isAllLinearMember = GetMinMaxX(out minX, out maxX);
            if (!isAllLinearMember)
            {
                return false;
            }

            for (int i = 0; i < Size; i++)
            {
                if (GetItem(i).GetType() != typeof(GarvanexLine))
                {
                    isAllLinearMember = false;
                    break;
                }

                Xyz point = GetItem(i).GetEndPoint(1);

                if (Math.Abs(point.X - minX) <= DistanceToleranceFeet)
                {
                    minYAtStart = Math.Min(minYAtStart, point.Y);
                    maxYAtStart = Math.Max(maxYAtStart, point.Y);
                }
                else if (Math.Abs(point.X - maxX) <= DistanceToleranceFeet)
                {
                    minYAtEnd = Math.Min(minYAtEnd, point.Y);
                    maxYAtEnd = Math.Max(maxYAtEnd, point.Y);
                }
            }
            return isAllLinearMember;
        }

        /// <summary>
        /// Seeds the bounds from the first curve's start point before checking its type, then
        /// widens them with each end point. An empty list returns zeros and true. For segments
        /// (0,0)-(4,1) and (4,1)-(0,3) the result is X 0..4 and Y 0..3.
        /// </summary>
        public bool GetMinMaxPoints(out double minX, out double minY, out double maxX, out double maxY)
        {
            bool isAllLinearMember = true;

            maxX = 0;
            minX = 0;
            maxY = 0;
            minY = 0;
            if (Size > 0)
            {
                Xyz point = GetItem(0).GetEndPoint(0);
                maxX = point.X;
                minX = point.X;

                maxY = point.Y;
                minY = point.Y;

                for (int i = 0; i < Size; i++)
                {
                    if (GetItem(i).GetType() != typeof(GarvanexLine))
                    {
                        isAllLinearMember = false;
                        break;
                    }

                     point = GetItem(i).GetEndPoint(1);

                    maxX = Math.Max(maxX, point.X);
                    minX = Math.Min(minX, point.X);

                    maxY = Math.Max(maxY, point.Y);
                    minY = Math.Min(minY, point.Y);
                }
            }
            return isAllLinearMember;
        }
    }
}
