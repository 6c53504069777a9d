/*
 * Holds a 3D point class used to drop near-duplicate Tekla points, plus small Tekla point helpers.
 * TxPoint has two kinds of sameness: the == operator tests squared distance against Tekla's
 * squared epsilon, while Equals and CompareTo use a 0.01 distance tolerance. The filtering
 * extensions wrap each Tekla Point in a TxPoint, rely on List.Contains calling Equals, and turn
 * the kept points back into new Tekla points. The other helpers build point lists, measure
 * distance, draw text in the model view and return translated copies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BraceDimensions.Tools;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Point = Tekla.Structures.Geometry3d.Point;
using System.Windows.Media.Media3D;
using Tekla.Structures.Model.UI;
using Vector = Tekla.Structures.Geometry3d.Vector;

namespace BraceDimensions.Extensions
{
    /// <summary>
    /// The COM attributes expose the class and its public members to COM clients under this fixed
    /// GUID.
    /// </summary>
    [Serializable, ClassInterface(ClassInterfaceType.AutoDual), Guid("C24DBE20-B7A3-4D44-B799-ABDC0CB633FF")]
    public class TxPoint : IComparable, IEquatable<TxPoint>
    {
        /// <summary>
        /// A point counts as equal to another when Equals measures a distance below this value.
        /// </summary>
        public const double PointComparisonTolerance = 0.01;

        public double X;
        public double Y;
        public double Z;

        public TxPoint() { X = Y = Z = 0; }
        public TxPoint(double x, double y, double z) { X = x; Y = y; Z = z; }
        public TxPoint(double x, double y)
        {
            X = x;
            Y = y;
            Z = 0;
        }
        public TxPoint(Point point)
        {
            X = point.X;
            Y = point.Y;
            Z = point.Z;
        }
        /// <summary>
        /// Math.Round rounds midpoints to even by default, so 2.5 at zero places gives 2. The
        /// result is a new Tekla Point, and this point is left unchanged.
        /// </summary>
        public Point GetRound(int decimalPlaces)
        {
            var xd = Math.Round(X, decimalPlaces);
            var yd = Math.Round(Y, decimalPlaces);
            var zd = Math.Round(Z, decimalPlaces);
            return new Point(xd, yd, zd);
        }

        public static TxPoint operator +(TxPoint p1, TxPoint p2)
        {
            return new TxPoint(p1.X + p2.X, p1.Y + p2.Y, p1.Z + p2.Z);
        }
        public static TxPoint operator -(TxPoint p1, TxPoint p2)
        {
            return new TxPoint(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
        }
        public static bool operator ==(TxPoint p1, TxPoint p2)
        {
            bool p1Null = ReferenceEquals(p1, null);
            bool p2Null = ReferenceEquals(p2, null);
            // The squares are compared with a squared epsilon, so no square root is needed.
            double Eps = Point.EPSILON_SQUARED;

            if (p1Null && p2Null) return true;
            if (p1Null || p2Null) return false;
            // Unlike Equals, this operator uses no rounding and no 0.01 tolerance.
            return (p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y) + (p1.Z - p2.Z) * (p1.Z - p2.Z) <= Eps;
        }
        public static bool operator !=(TxPoint p1, TxPoint p2) { return !(p1 == p2); }


        public void Zero() { X = 0; Y = 0; Z = 0; }

        public Point ToPoint()
        {
            return new Point(X, Y, Z);
        }

        public bool Equals(TxPoint other)
        {
            // This goes through the overloaded ==, so a null other gives false without throwing.
            if (other == null) return false;
            // Only this point goes through Round(3) before the distance is measured. For example,
            // (0,0,0) and (0.005,0,0) are 0.005 apart, which is below 0.01, so they are equal.
            return Distance.PointToPoint(this.ToPoint().Round(3), other.ToPoint()) < PointComparisonTolerance;
        }
        public override string ToString()
        {
            return $"({X:0.000}, {Y:0.000}, {Z:0.000})";
        }

        public int CompareTo(object obj)
        {
            var pt2 = obj as TxPoint;
            if (pt2 == null) return -1;
            // Returns 0 within the same tolerance as Equals and otherwise orders by X, then Y,
            // then Z; anything that is not a TxPoint gives -1.
            if (Distance.PointToPoint(this.ToPoint().Round(3), pt2.ToPoint()) < PointComparisonTolerance) return 0;
            // Coordinates are compared exactly here, so two points just outside the tolerance are
            // still ordered.
            if (X != pt2.X) return X.CompareTo(pt2.X);
            if (Y != pt2.Y) return Y.CompareTo(pt2.Y);
            return Z.CompareTo(pt2.Z);
        }

        public virtual void Translate(double x, double y, double z)
        {
            X += x; Y += y; Z += z;
        }
    }

    public static class TxPointExtensions
    {
        /// <summary>
        /// Each TxPoint becomes a new Tekla Point with the same coordinates.
        /// </summary>
        public static List<Point> ToPoints(this IEnumerable<TxPoint> points)
        {
            return points.Select(txPoint => new Point(txPoint.X, txPoint.Y, txPoint.Z)).ToList();
        }
        public static List<Point> GetFilteredPoints(this IEnumerable<Point> tempPoints)
        {
            // A null sequence throws and null entries are left out; an empty one returns an empty list.
            if (tempPoints == null) throw new ArgumentNullException();

            var filteredPoints = new List<TxPoint>();
            foreach (var point in tempPoints)
            {
                if (point == null) continue;
                var thisPoint = new TxPoint(point);
                // Contains calls Equals, so the first point of each near-duplicate group is kept,
                // and later points within 0.01 of it are dropped.
                if (!filteredPoints.Contains(thisPoint)) filteredPoints.Add(thisPoint);
            }
            return filteredPoints.ToPoints();
        }
        public static PointList GetFilteredPointList(this PointList tempPoints)
        {
            // Unlike GetFilteredPoints, null entries are not skipped, so reading their coordinates
            // throws. The output keeps first occurrences in input order.
            if (tempPoints == null) throw new ArgumentNullException();

            var filteredPoints = new List<TxPoint>();
            var filteredList = new PointList();
            foreach (Point point in tempPoints)
            {
                var thisPoint = new TxPoint(point);
                if (filteredPoints.Contains(thisPoint)) continue;
                filteredPoints.Add(thisPoint);
                filteredList.Add(thisPoint.ToPoint());
            }
            return filteredList;
        }
         
        public static bool DrawText(this Tekla.Structures.Geometry3d.Point pt, string text, Tekla.Structures.Model.UI.Color color = null)
        {
            if (pt == null) throw new ArgumentNullException("pt");
            // Empty or null text is replaced by a default label.
            if (string.IsNullOrEmpty(text)) text = "DrawText";

            // With no colour given, the text is drawn red (RGB 1,0,0). The drawer's return value
            // is passed back unchanged.
            if (color == null) color = new Color(1, 0, 0);

            var drawer = new Tekla.Structures.Model.UI.GraphicsDrawer();

            return drawer.DrawText(pt, text, color);
        }


        public static PointList ToPointList(this IEnumerable<Point> arrayList)
        {
            var pl = new PointList();
            foreach (var item in arrayList)
            {
                pl.Add(item);
            }
            return pl;
        }
        public static double GetDistance(this Point p1, Point p2)
        {
            if (p1 == null) throw new ArgumentNullException("p1");
            if (p2 == null) throw new ArgumentNullException("p2");

            return Distance.PointToPoint(p1, p2);
        }

        /// <summary>
        /// The input point is copied, so the caller's point stays unmoved.
        /// </summary>
        public static Point GetTranslated(this Point pt, Vector v)
        {
            var newPt = new Point(pt);
            newPt.Translate(v.X, v.Y, v.Z);
            return newPt;
        }
        public static Point GetTranslated(this Point pt, double x, double y, double z)
        {
            var newPt = new Point(pt);
            newPt.Translate(x, y, z);
            return newPt;
        }
    }

}
