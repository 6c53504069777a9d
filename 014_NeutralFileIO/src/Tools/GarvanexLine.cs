/*
 * A straight two-point curve that uses Tekla geometry for its length, point distance and
 * direction.
 */
using NeutralFileIO.Data;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Tools
{
    internal class GarvanexLine : Curve
    {
        public GarvanexLine(Xyz p1, Xyz p2)
            : base(p1, p2)
        {
        }

        public double Length
        {
            get
            {
                return System.Math.Abs(Tekla.Structures.Geometry3d.Distance.PointToPoint(Point1, Point2));
            }
        }


        internal double Distance(Xyz midPt)
        {
            Point midPoint = new Point(midPt.X, midPt.Y, midPt.Z);
            Line lineP1P2 = new Line(Point1, Point2);
            return Tekla.Structures.Geometry3d.Distance.PointToLine(midPoint, lineP1P2);
        }


        /// <summary>
        /// The vector runs from Point1 to Point2 and is not normalized, so its length equals
        /// Length.
        /// </summary>
        internal Vector GetDirection()
        {
            return new Vector(new Point(this.Point2 - this.Point1));
        }
    }
}
