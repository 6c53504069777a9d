/*
 * Finds where a model part crosses two opposite edges of a drawing view's restriction box and
 * turns those crossings into 2D segments, then draws break-line symbols on them. GetCutLines
 * builds a plane at each edge from the box edge and a direction taken from the part's coordinate
 * system. It collects the solid's intersection points with each plane, moves them into display
 * coordinates and reduces each set to the diagonal of its bounding box. CreateCutLines takes that
 * list, picks a line color from the first drawing part with a visible color, and inserts one
 * zigzag polyline per segment.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.India.Common.Drawing
{
    using Tekla.Structures.Drawing;
    using Tekla.Structures.Geometry3d;
    using Tekla.Structures.Model;

    /// <summary>
    /// Class to determine cut lines on a stringer/web in a drawing
    /// </summary>
    public static class DrawingGeometry
    {
        /// <summary>
        /// Gets the cut line on the stringer for the given web
        /// </summary>
        /// <param name="view">View</param>
        /// <param name="stringer">Model stringer object</param>
        /// <param name="model">Model</param>
        /// <param name="faceType">Part face type</param>
        /// <param name="alignmentType">Alignment </param>
        /// <returns>List of lines that are cut</returns>
        public static List<LineSegment> GetCutLines(View view, Tekla.Structures.Model.Part stringer, Model model, PartFaceType faceType, AlignmentType alignmentType)
        {
            List<LineSegment> lineSegments = new List<LineSegment>();
            CoordinateSystem cs = view.ViewCoordinateSystem;
            Vector viewdirx = new Vector(cs.AxisX);
            Vector viewdiry = new Vector(cs.AxisY);
            viewdirx.Normalize();
            viewdiry.Normalize();
            Tekla.Structures.Geometry3d.AABB aABB = view.RestrictionBox;
            Tekla.Structures.Geometry3d.Vector diag = new Tekla.Structures.Geometry3d.Vector(
                aABB.MaxPoint - aABB.MinPoint);
            // start–start1 and end1–end are two opposite box edges. For horizontal alignment they
            // run along Y at the minimum and maximum X; for vertical alignment they run along X at
            // the minimum and maximum Y.
            Point start = new Point(aABB.MinPoint);
            Point start1 = start + new Tekla.Structures.Geometry3d.Vector(0, diag.Y, 0);
            Point end = new Point(aABB.MaxPoint);
            Point end1 = end - new Tekla.Structures.Geometry3d.Vector(0, diag.Y, 0);
            if (alignmentType == AlignmentType.Vertical)
            {
                start1 = start + new Tekla.Structures.Geometry3d.Vector(diag.X, 0, 0);
                end1 = end - new Tekla.Structures.Geometry3d.Vector(diag.X, 0, 0);
            }
            // mat1 treats the box corners as view-local and moves them into model coordinates,
            // where the solid lives. mat later takes the intersection points into display
            // coordinates.
            Matrix mat1 = MatrixFactory.FromCoordinateSystem(cs);
            Tekla.Structures.Geometry3d.CoordinateSystem cs1 = view.DisplayCoordinateSystem;
            Matrix mat = MatrixFactory.ToCoordinateSystem(cs1);
            start = mat1.Transform(start);
            start1 = mat1.Transform(start1);
            end1 = mat1.Transform(end1);
            end = mat1.Transform(end);

            Solid solid = stringer.GetSolid();
            Tekla.Structures.Geometry3d.CoordinateSystem parentCs = stringer.GetCoordinateSystem();
            // AxisX remains the cut direction for any face type not listed in the switch.
            Tekla.Structures.Geometry3d.Vector cutDirection = parentCs.AxisX;
            switch (faceType)
            {
                case PartFaceType.Front:
                case PartFaceType.Back:
                    // X cross Y is the part's local normal, so front and back cuts run through the
                    // thickness.
                    cutDirection = new Vector(parentCs.AxisX.Cross(parentCs.AxisY));
                    break;
                case PartFaceType.Top:
                case PartFaceType.Bottom:
                    cutDirection = new Vector(parentCs.AxisY);
                    break;
                case PartFaceType.LeftSide:
                case PartFaceType.RightSide:
                    cutDirection = new Vector(parentCs.AxisX);
                    break;
            }

            cutDirection.Normalize();
            // Offsetting 1000 along the normalized cut direction gives a third point off the edge,
            // so each plane contains a box edge and the cut direction.
            Point pt1 = start + (cutDirection * 1000);
            Point pt2 = end1 + (cutDirection * 1000);

            // t uses the plane through the start edge and t1 the plane through the end edge.
            IEnumerator t = solid.GetAllIntersectionPoints(pt1, start1, start);
            IEnumerator t1 = solid.GetAllIntersectionPoints(pt2, end, end1);

            List<Point> listObject2D = new List<Point>();
            List<Point> listObject2D1 = new List<Point>();

            t1.Reset();
            while (t1.MoveNext())
            {
                Point p = t1.Current as Point;
                listObject2D1.Add(mat.Transform(p));
            }

            t.Reset();
            while (t.MoveNext())
            {
                Point p = t.Current as Point;
                listObject2D.Add(mat.Transform(p));
            }

            if (listObject2D.Count > 0)
            {
                // The minimum and maximum of X and Y over the crossing points give opposite
                // corners of their 2D bounding box, with Z set to 0. For example, points (10,0),
                // (12,100) and (10,200) give the segment (10,0)–(12,200).
                Vector PLMin = new Vector(listObject2D.Min(x => x.X), listObject2D.Min(x => x.Y), 0);
                Vector PLMax = new Vector(listObject2D.Max(x => x.X), listObject2D.Max(x => x.Y), 0);

                lineSegments.Add(new LineSegment(PLMin, PLMax));

            }

            if (listObject2D1.Count > 0)
            {
                Vector PLMin1 = new Vector(listObject2D1.Min(x => x.X), listObject2D1.Min(x => x.Y), 0);
                Vector PLMax1 = new Vector(listObject2D1.Max(x => x.X), listObject2D1.Max(x => x.Y), 0);
                lineSegments.Add(new LineSegment(PLMin1, PLMax1));

            }
            
            // Holds zero, one or two segments, with the start plane's segment first. A plane that
            // misses the solid adds nothing.
            return lineSegments;
        }

        /// <summary>
        /// Method to create break lines in a drawing
        /// </summary>
        /// <param name="view">Current View in the Drawing</param>
        /// <param name="lineSegments">List of LineSegments at which breakline has to be placed.</param>
        public static void CreateCutLines(View view, List<LineSegment> lineSegments)
        {
            // Returns before scanning parts when there is nothing to draw.
            if (lineSegments.Count < 1)
                return;

            // Symbol sizes in paper units. Each is multiplied by the view scale so the symbol
            // keeps its printed size.
            double x = 3.175;
            double y = 3.175;
            DrawingObjectEnumerator parts = view.GetAllObjects(new[] { typeof(Tekla.Structures.Drawing.Part) });
            parts.Reset();
            bool isColorFound = false;
            DrawingColors color = DrawingColors.Invisible;
            // Stops at the first part whose visible-line color is not Invisible. If no part has
            // one, the polylines are drawn Invisible.
            while (parts.MoveNext() && !isColorFound)
            {
                Tekla.Structures.Drawing.Part part = parts.Current as Tekla.Structures.Drawing.Part;
                if (part != null)
                {
                    color = part.Attributes.VisibleLines.Color;
                    if (color != DrawingColors.Invisible)
                        isColorFound = true;
                }
            }

            foreach (LineSegment lineCut in lineSegments)
            {
                // Builds six points: start pushed outward by x·scale, a point 0.6·y·scale from the
                // middle toward start, two points y·scale either side of the middle along v, a
                // point 0.6·y·scale toward end, and end pushed outward by x·scale. With scale 10,
                // the ends overshoot by 31.75 and the tooth reaches 31.75 from the middle.
                PointList pl = new PointList();
                Point start = new Point(lineCut.Point1);
                Point end = new Point(lineCut.Point2);
                Point mid = Geometry.MidPoint(start, end);
                double scale = view.Attributes.Scale;
                Tekla.Structures.Geometry3d.Vector v1 = new Tekla.Structures.Geometry3d.Vector(start - mid);
                // Normalize with a length resizes v1 in place, so later steps reuse it at the new
                // length.
                v1.Normalize(x * scale);
                pl.Add(start + v1);
                v1.Normalize(y * 0.6 * scale);
                pl.Add(mid + v1);
                // v is derived from v1 by Geometry.VectorRotate with 90 about the Z axis and then
                // given length y·scale. The points mid+v and mid−v form the tooth.
                Tekla.Structures.Geometry3d.Vector v = Geometry.VectorRotate(v1, 90, new Tekla.Structures.Geometry3d.Vector(0, 0, 1));
                v.Normalize(y * scale);
                pl.Add(mid + v);
                pl.Add(mid - v);
                pl.Add(mid - v1);
                v1.Normalize(x * scale);
                pl.Add(end - v1);
                Polyline pl1 = new Polyline(view, pl);
                pl1.Attributes.Line.Color = color;
                pl1.Insert();
            }
        }
    }
}
