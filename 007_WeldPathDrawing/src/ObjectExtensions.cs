/*
 * Extension methods compare Tekla points and line segments within a tolerance and measure segments
 * along single axes. Segment equality ignores endpoint order. Point equality uses either 3D
 * distance or separate X and Y differences. The overloads without a tolerance argument use 0.0001.
 */
using System;

using Tekla.Structures.Geometry3d;

namespace WeldPathDrawing

{

    internal static class ObjectExtensions
    {
        /// <summary>
        /// Default tolerance. The distance checks compare against it strictly (&lt;), while the 2D
        /// point checks allow equality (&lt;=).
        /// </summary>
        private const double DistanceEpsilon = 0.0001;

        public static bool EqualSegment(this LineSegment segment1, LineSegment segment2)
        {
            bool result = false;
            // When the first endpoints coincide, the second endpoints must match too, and the
            // reversed pairing is then never tried.
            if (Distance.PointToPoint(segment1.Point1, segment2.Point1) < DistanceEpsilon)
            {
                if (Distance.PointToPoint(segment1.Point2, segment2.Point2) < DistanceEpsilon)
                {
                    result = true;
                }
            }
            else
            {
                // Otherwise the segments can still match in reverse direction: Point1 against
                // Point2 and Point2 against Point1.
                if (Distance.PointToPoint(segment1.Point1, segment2.Point2) < DistanceEpsilon &&
                    Distance.PointToPoint(segment1.Point2, segment2.Point1) < DistanceEpsilon)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Same order-insensitive endpoint test as above, but with the caller's tolerance in place
        /// of the default.
        /// </summary>
        public static bool EqualSegment(this LineSegment segment1, LineSegment segment2, double epsilon)
        {
            bool result = false;
            if (Distance.PointToPoint(segment1.Point1, segment2.Point1) < epsilon)
            {
                if (Distance.PointToPoint(segment1.Point2, segment2.Point2) < epsilon)
                {
                    result = true;
                }
            }
            else
            {
                if (Distance.PointToPoint(segment1.Point1, segment2.Point2) < epsilon &&
                    Distance.PointToPoint(segment1.Point2, segment2.Point1) < epsilon)
                {
                    result = true;
                }
            }

            return result;
        }


        public static double LengthOnX(this LineSegment lineSegment)
        {
            double result = Math.Abs(lineSegment.Point1.X - lineSegment.Point2.X);
            return result;
        }


        public static double LengthOnY(this LineSegment lineSegment)
        {
            double result = Math.Abs(lineSegment.Point1.Y - lineSegment.Point2.Y);
            return result;
        }


        /// <summary>
        /// Sums the X and Y extents and ignores Z, so this is not the Euclidean length. For
        /// example, (0,0) to (3,4) gives 7, not 5.
        /// </summary>
        public static double LengthIn2D(this LineSegment lineSegment)
        {
            double result = lineSegment.LengthOnX() + lineSegment.LengthOnY();
            return result;
        }

        public static bool EqualPoint(this Point point1, Point point2)
        {
            bool result = (Distance.PointToPoint(point1, point2) < DistanceEpsilon);
            return result;
        }

        public static bool EqualPoint(this Point point1, Point point2, double epsilon)
        {
            bool result = (Distance.PointToPoint(point1, point2) < epsilon);
            return result;
        }

        /// <summary>
        /// Compares only X and Y, so points that differ only in Z count as equal. Each axis is
        /// checked on its own, giving a square tolerance zone rather than a circle.
        /// </summary>
        public static bool EqualPoint2D(this Point point1, Point point2)
        {
            bool result = (Math.Abs(point1.X - point2.X) <= DistanceEpsilon && Math.Abs(point1.Y - point2.Y) <= DistanceEpsilon);
            return result;
        }

        public static bool EqualPoint2D(this Point point1, Point point2, double epsilon)
        {
            bool result = (Math.Abs(point1.X - point2.X) <= epsilon && Math.Abs(point1.Y - point2.Y) <= epsilon);
            return result;
        }
    }
}
