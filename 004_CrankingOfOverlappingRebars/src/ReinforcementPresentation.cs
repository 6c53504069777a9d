/*
 * Builds drawing lines that trace a reinforcement bar's shape. DrawShapeInArea first adds a line
 * on the main segment held in MainPoint1 and MainPoint2. It then walks the shape points pair by
 * pair and hands each segment to CreateLineSegment. For a positive diameter, each segment becomes
 * two edges, offset half the diameter to each side and trimmed at their ends against the
 * neighbouring segments' edges; otherwise a single centre line is made. Segment lines are kept in
 * CreatedLines only if they fit the given place area. GetRebarLongestSegmentInView fills
 * MainPoint1 and MainPoint2; the other helpers measure angles, turn direction, assembly parts and
 * bounding boxes, and move points through planes built on the main segment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using cs_net_lib;
using static CrankingOfOverlappingRebars.StructuresDataPlugin;
using Model = Tekla.Structures.Model.Model;
using View = Tekla.Structures.Drawing.View;
using ReinforcementBase = Tekla.Structures.Drawing.ReinforcementBase;

namespace CrankingOfOverlappingRebars
{
    /// <summary>
    /// Holds the lines created for one reinforcement, the main segment points and the drawing
    /// context taken from DataEntities.
    /// </summary>
    public class ReinforcementPresentation
    {
        private DataEntities dataEntities;

        public ReinforcementPresentation(DataEntities entities)
        {
            dataEntities = entities;
            // Both lists start empty, so DrawShapeInArea and CountReinforcementPointsFromHook can
            // add to them and clear them without null checks.
            CreatedLines = new List<CreatedLine>();
            ReinforcementPoints = new List<Point>();
        }
        /// <summary>
        /// Collects the main line and each segment line that passed the place-area check, in
        /// drawing order; nothing here clears it, so repeated DrawShapeInArea calls append.
        /// </summary>
        public List<CreatedLine> CreatedLines { get; protected set; }
        public DataEntities DataEntities
        {
            get { return dataEntities; }
            set { dataEntities = value; }
        }
        /// <summary>
        /// Endpoints of the longest segment of the bar's first geometry, set by
        /// GetRebarLongestSegmentInView; both stay null when no geometry is returned or it has
        /// fewer than two points.
        /// </summary>
        public Point MainPoint1 { get; protected set; }
        public Point MainPoint2 { get; protected set; }
        public ArrayList RadiusValues { get; set; }
        public List<Point> ReinforcementPoints { get; set; }

        /// <summary>
        /// Only empties ReinforcementPoints, and only when a hook info object is given; a null
        /// hookInfo leaves the list as it was.
        /// </summary>
        public void CountReinforcementPointsFromHook(HookInfo hookInfo)
        {
            if (hookInfo != null)
            {
                ReinforcementPoints.Clear();
            }
        }

        public void DrawShapeInArea(View view, List<Point> shapePoints, ReinforcementBase drawingReinforcement, Point startDrawPoint, Polygon placeArea, double actualDiamater)
        {
            bool insertLine;

            // The main line runs from MainPoint1 to MainPoint2 on DataEntities.View and is added
            // without the place-area check that segment lines go through.
            CreatedLine mainLine = new CreatedLine(CreatedLine.TypeOfLine.Normal);

            mainLine.Line1 = new Tekla.Structures.Drawing.Line(DataEntities.View, MainPoint1, MainPoint2);

            CreatedLines.Add(mainLine);

            // Half the diameter is each edge's offset from the centre line; a zero or negative
            // diameter turns drawLines off, and CreateLineSegment then draws one centre line per
            // segment.
            double pRadius = actualDiamater / 2;

            bool drawLines = Compare.GT(pRadius, 0.0);

            Tekla.Structures.Geometry3d.Point previousPoint;
            List<Tekla.Structures.Geometry3d.Point> shapePointsList;

            // Walks consecutive point pairs, so n points give n-1 segments; with fewer than two
            // points no segment is made, though the main line is still added.
            for (int i = 0; i < shapePoints.Count - 1; i++)
            {
                Tekla.Structures.Geometry3d.Point p1 = new Tekla.Structures.Geometry3d.Point(shapePoints[i]);
                Tekla.Structures.Geometry3d.Point p2 = new Tekla.Structures.Geometry3d.Point(shapePoints[i + 1]);
                bool startDirection = false;

                // From the second segment on, the triangle formed by this segment's ends and the
                // point before it is checked for turn direction; the first segment keeps false.
                if ((i - 1) >= 0)
                {
                    previousPoint = new Tekla.Structures.Geometry3d.Point(shapePoints[i - 1]);
                    shapePointsList = new List<Tekla.Structures.Geometry3d.Point>();
                    shapePointsList.Add(p1);
                    shapePointsList.Add(p2);
                    shapePointsList.Add(previousPoint);
                    startDirection = this.GetPolygonOrientation(shapePointsList);
                }

                insertLine = false;
                CreatedLine.TypeOfLine lineType = CreatedLine.TypeOfLine.Normal;

                // Marks only the last segment as End: with 4 points, i runs 0..2 and only i = 2
                // satisfies i + 1 >= 3.
                if ((i + 1) >= (shapePoints.Count - 1))
                {
                    lineType = CreatedLine.TypeOfLine.End;
                }

                Tekla.Structures.Geometry3d.Point pPreviousPoint = null;
                Tekla.Structures.Geometry3d.Point pNextPoint = null;

                // Neighbour points are passed only when edges are drawn, because they serve to
                // trim the offset edges; with 4 points, i = 0 gets no previous point and next =
                // point 2, while i = 2 gets previous = point 1 and no next.
                if (drawLines)
                {
                    if ((i - 1) > -1)
                    {
                        pPreviousPoint = shapePoints[i - 1];
                    }
                    if ((i + 2) < shapePoints.Count)
                    {
                        pNextPoint = shapePoints[i + 2];
                    }
                }

                this.CreateLineSegment(drawingReinforcement, p1, p2, insertLine, i, startDirection, pRadius, lineType, pPreviousPoint, pNextPoint, placeArea);
            }
        }

        private void CreateLineSegment(ReinforcementBase drawingReinforcement, Point p1, Point p2, bool createBending, int ii, bool startDirection, double halfRebarDiameter, CreatedLine.TypeOfLine typeOfLine, Point previousPoint, Point nextPoint, Polygon placeArea)
        {
            // A positive half diameter means the segment is drawn as two edges; otherwise ls1
            // stays the plain centre line and ls2 is never drawn.
            bool criticalreinforcement = Compare.GT(halfRebarDiameter, 0);

            // Two separate copies with their own Point objects, so offsetting one edge does not
            // move the other edge or the caller's points.
            LineSegment ls1 = new LineSegment(new Point(p1), new Point(p2));
            LineSegment ls2 = new LineSegment(new Point(p1), new Point(p2));

            if (criticalreinforcement)
            {
                Vector zAxis3d = Geo.GetVectorLineSegment(p1, p2);
                // Perpendicular to the segment in plan when the segment has no Z component: a
                // segment along (1,0,0) gives (0,-1,0).
                Vector yAxis3d = new Vector(zAxis3d.Y, -zAxis3d.X, zAxis3d.Z);

                // The plane sits at p1 with its z axis along the segment; the Y offsets made
                // between Begin and End push ls1 and ls2 half a diameter to either side, giving
                // two parallel edges one diameter apart.
                SetPlane setPlane = new SetPlane(this.dataEntities.Model);
                setPlane.AddPoints(new Point[] { ls1.Point1, ls2.Point1, ls1.Point2, ls2.Point2 });

                if (previousPoint != null)
                {
                    setPlane.AddPoints(new Point[] { previousPoint });
                }
                if (nextPoint != null)
                {
                    setPlane.AddPoints(new Point[] { nextPoint });
                }
                setPlane.Begin(new Point(p1), zAxis3d, yAxis3d);
                ls1.Point1.Y += halfRebarDiameter;
                ls1.Point2.Y += halfRebarDiameter;
                ls2.Point1.Y -= halfRebarDiameter;
                ls2.Point2.Y -= halfRebarDiameter;
                setPlane.End();

                // The previous segment's edges are built the same way, so the start of each edge
                // can move to where it meets the matching previous edge and close the corner
                // instead of leaving a gap or overlap.
                if (previousPoint != null)
                {
                    LineSegment ls3 = new LineSegment(new Point(p1), new Point(previousPoint));
                    LineSegment ls4 = new LineSegment(new Point(p1), new Point(previousPoint));
                    zAxis3d = Geo.GetVectorLineSegment(previousPoint, p1);

                    yAxis3d = new Vector(zAxis3d.Y, -zAxis3d.X, zAxis3d.Z);

                    setPlane.AddPoints(new Point[] { ls3.Point1, ls4.Point1, ls3.Point2, ls4.Point2 });
                    setPlane.Begin(previousPoint, zAxis3d, yAxis3d);
                    ls3.Point1.Y += halfRebarDiameter;
                    ls3.Point2.Y += halfRebarDiameter;
                    ls4.Point1.Y -= halfRebarDiameter;
                    ls4.Point2.Y -= halfRebarDiameter;
                    setPlane.End();

                    // LineToLine returns the shortest segment between the two infinite lines, or
                    // null, as for parallel lines; on null the start keeps its plain offset
                    // position.
                    LineSegment l1 = Tekla.Structures.Geometry3d.Intersection.LineToLine(new Line(ls1), new Line(ls3));
                    if (l1 != null)
                    {
                        ls1.Point1.X = l1.Point1.X;
                        ls1.Point1.Y = l1.Point1.Y;
                        ls1.Point1.Z = l1.Point1.Z;
                    }

                    LineSegment l2 = Tekla.Structures.Geometry3d.Intersection.LineToLine(new Line(ls2), new Line(ls4));
                    if (l2 != null)
                    {
                        ls2.Point1.X = l2.Point1.X;
                        ls2.Point1.Y = l2.Point1.Y;
                        ls2.Point1.Z = l2.Point1.Z;
                    }

                }

                // Same trimming at the far end: each edge's end point moves to its meeting point
                // with the matching edge of the next segment.
                if (nextPoint != null)
                {
                    LineSegment ls5 = new LineSegment(new Point(p2), new Point(nextPoint));
                    LineSegment ls6 = new LineSegment(new Point(p2), new Point(nextPoint));
                    zAxis3d = Geo.GetVectorLineSegment(p2, nextPoint);

                    yAxis3d = new Vector(zAxis3d.Y, -zAxis3d.X, zAxis3d.Z);

                    setPlane.AddPoints(new Point[] { ls5.Point1, ls6.Point1, ls5.Point2, ls6.Point2 });
                    setPlane.Begin(p2, zAxis3d, yAxis3d);
                    ls5.Point1.Y += halfRebarDiameter;
                    ls5.Point2.Y += halfRebarDiameter;
                    ls6.Point1.Y -= halfRebarDiameter;
                    ls6.Point2.Y -= halfRebarDiameter;
                    setPlane.End();

                    LineSegment l1 = Tekla.Structures.Geometry3d.Intersection.LineToLine(new Line(ls1), new Line(ls5));
                    if (l1 != null)
                    {
                        ls1.Point2.X = l1.Point1.X;
                        ls1.Point2.Y = l1.Point1.Y;
                        ls1.Point2.Z = l1.Point1.Z;
                    }

                    LineSegment l2 = Tekla.Structures.Geometry3d.Intersection.LineToLine(new Line(ls2), new Line(ls6));
                    if (l2 != null)
                    {
                        ls2.Point2.X = l2.Point1.X;
                        ls2.Point2.Y = l2.Point1.Y;
                        ls2.Point2.Z = l2.Point1.Z;
                    }
                }
            }



            // The line keeps the caller's line type and takes colour and line style from the
            // reinforcement's visible-line attributes.
            CreatedLine line = new CreatedLine(typeOfLine);

            line.Line1 = new Tekla.Structures.Drawing.Line(this.DataEntities.View, ls1.Point1, ls1.Point2);

            if (criticalreinforcement)
            {
                line.Line2 = new Tekla.Structures.Drawing.Line(this.DataEntities.View, ls2.Point1, ls2.Point2);
            }

            line.Color = drawingReinforcement.Attributes.VisibleLines.Color;
            line.Type = drawingReinforcement.Attributes.VisibleLines.Type;


            // Only lines that InsertLineInArea accepts for placeArea are stored; a rejected
            // segment is dropped without notice.
            if (line.InsertLineInArea(placeArea))
            {
                CreatedLines.Add(line);
            }
        }


        /// <summary>
        /// Returns the angle from vector1 to vector2 in degrees over 0..360: GetAngleBetween gives
        /// 0..180 and the sign of the normal's Z picks the side. From (1,0,0) to (0,1,0) the normal
        /// is (0,0,1), so 90 becomes 270; in reverse order it stays 90.
        /// </summary>
        private double GetAngleBetween2Vectors(Vector vector1, Vector vector2)
        {
            double angle = 0;

            angle = (vector1.GetAngleBetween(vector2) * cs_net_lib.Constants.RAD_TO_DEG);

            // the normal of the two vectors gives the direction of the angle
            Vector zAxis = vector1.GetNormal().Cross(vector2.GetNormal()).GetNormal();
            if (Compare.GT(zAxis.Z, 0.0))
            {
                angle = 360D - angle;
            }

            return angle;
        }

        /// <summary>
        /// Recursively fills parts with every Beam, ContourPlate, PolyBeam or Part found as the
        /// main part, a sub-assembly, a child or a secondary, and descends into nested assemblies.
        /// Types are matched exactly, so objects of any other type are skipped.
        /// </summary>
        private void GetAssemblyParts(Assembly assembly, ref List<Part> parts)
        {
            ModelObject mainPart = assembly.GetMainPart();
            Type type = mainPart.GetType();
            if ((type == typeof(Beam)) || (type == typeof(ContourPlate)) || (type == typeof(PolyBeam)) || (type == typeof(Part)))
            {
                parts.Add(mainPart as Part);
            }
            else if (type == typeof(Assembly))
            {
                this.GetAssemblyParts(mainPart as Assembly, ref parts);
            }

            ArrayList subAssemblies = assembly.GetSubAssemblies();
            foreach (object subAssembly in subAssemblies)
            {
                type = subAssembly.GetType();
                if (type == typeof(Assembly))
                {
                    this.GetAssemblyParts(subAssembly as Assembly, ref parts);
                }
                else if ((type == typeof(Beam)) || (type == typeof(ContourPlate)) || (type == typeof(PolyBeam)) || type == typeof(Part))
                {
                    parts.Add(subAssembly as Part);
                }
            }

            // Errors while reading a child are swallowed, so one failing child does not stop the
            // walk over the rest.
            ModelObjectEnumerator moe = ((ModelObject)assembly).GetChildren();
            while (moe.MoveNext())
            {
                try
                {
                    if (moe.Current != null)
                    {
                        type = moe.Current.GetType();
                        if ((type == typeof(Beam)) || (type == typeof(ContourPlate)) || (type == typeof(PolyBeam)) || (type == typeof(Part)))
                        {
                            parts.Add(moe.Current as Part);
                        }
                        else if (type == typeof(Assembly))
                        {
                            this.GetAssemblyParts(moe.Current as Assembly, ref parts);
                        }
                    }
                }
                catch
                {
                }
            }

            ArrayList secondaries = assembly.GetSecondaries();
            foreach (object secondary in secondaries)
            {
                type = secondary.GetType();
                if (type == typeof(Assembly))
                {
                    this.GetAssemblyParts(secondary as Assembly, ref parts);
                }
                else if ((type == typeof(Beam)) || (type == typeof(ContourPlate)) || (type == typeof(PolyBeam)) || type == typeof(Part))
                {
                    parts.Add(secondary as Part);
                }
            }
        }

        /// <summary>
        /// Returns an axis-aligned box for the object: from report properties for reference models
        /// and their objects, from the solid for pours, rebars and plain parts, and as the union of
        /// all part solids for an assembly.
        /// </summary>
        private AABB GetBoundingBox(ModelObject modelObject)
        {
            // The box starts inverted, with min at Double.MaxValue and max at Double.MinValue, so
            // the first real coordinate replaces it; an assembly with no parts returns it still
            // inverted.
            AABB bb = new AABB();
            bb.MinPoint = new Point(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            bb.MaxPoint = new Point(Double.MinValue, Double.MinValue, Double.MinValue);

            Type objectType = modelObject.GetType();

            Point tempMinPoint = new Point(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            Point tempMaxPoint = new Point(Double.MinValue, Double.MinValue, Double.MinValue);

            // Types are matched exactly; any type not listed falls through to the last branch and
            // is handled as a Part.
            if (objectType == typeof(ReferenceModel))
            {
                ReferenceModel refModel = (ReferenceModel)modelObject;

                refModel.GetReportProperty("BOUNDING_BOX_MIN_X", ref tempMinPoint.X);
                refModel.GetReportProperty("BOUNDING_BOX_MIN_Y", ref tempMinPoint.Y);
                refModel.GetReportProperty("BOUNDING_BOX_MIN_Z", ref tempMinPoint.Z);
                refModel.GetReportProperty("BOUNDING_BOX_MAX_X", ref tempMaxPoint.X);
                refModel.GetReportProperty("BOUNDING_BOX_MAX_Y", ref tempMaxPoint.Y);
                refModel.GetReportProperty("BOUNDING_BOX_MAX_Z", ref tempMaxPoint.Z);
            }
            else if (objectType == typeof(ReferenceModelObject))
            {
                ReferenceModelObject obj = (ReferenceModelObject)modelObject;

                obj.GetReportProperty("BOUNDING_BOX_MIN_X", ref tempMinPoint.X);
                obj.GetReportProperty("BOUNDING_BOX_MIN_Y", ref tempMinPoint.Y);
                obj.GetReportProperty("BOUNDING_BOX_MIN_Z", ref tempMinPoint.Z);
                obj.GetReportProperty("BOUNDING_BOX_MAX_X", ref tempMaxPoint.X);
                obj.GetReportProperty("BOUNDING_BOX_MAX_Y", ref tempMaxPoint.Y);
                obj.GetReportProperty("BOUNDING_BOX_MAX_Z", ref tempMaxPoint.Z);
            }
            else if (objectType == typeof(PourObject))
            {
                PourObject pourObject = modelObject as PourObject;
                Solid solid = pourObject.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }
            else if (objectType == typeof(RebarMesh))
            {
                RebarMesh rebarMesh = modelObject as RebarMesh;
                Solid solid = rebarMesh.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }
            else if (objectType == typeof(RebarGroup))
            {
                RebarGroup rebarGroup = modelObject as RebarGroup;
                Solid solid = rebarGroup.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }
            else if (objectType == typeof(Reinforcement))
            {
                Reinforcement reinforcement = modelObject as Reinforcement;
                Solid solid = reinforcement.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }
            else if (objectType == typeof(SingleRebar))
            {
                SingleRebar singleRebar = modelObject as SingleRebar;
                Solid solid = singleRebar.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }
            else if (objectType == typeof(Assembly))
            {
                Assembly assembly = (Assembly)modelObject;
                List<Part> assemblyPartList = new List<Part>();
                this.GetAssemblyParts(assembly, ref assemblyPartList);

                // Each part widens the box: parts spanning X 0..500 and X 200..900 give X 0..900.
                foreach (Part part in assemblyPartList)
                {
                    Solid solid = part.GetSolid();


                    if (Compare.GT(solid.MaximumPoint.X,bb.MaxPoint.X))
                        bb.MaxPoint.X = solid.MaximumPoint.X;
                    if (Compare.GT(solid.MaximumPoint.Y, bb.MaxPoint.Y))
                        bb.MaxPoint.Y = solid.MaximumPoint.Y;
                    if (Compare.GT(solid.MaximumPoint.Z, bb.MaxPoint.Z))
                        bb.MaxPoint.Z = solid.MaximumPoint.Z;

                    if (Compare.LT(solid.MinimumPoint.X, bb.MinPoint.X))
                        bb.MinPoint.X = solid.MinimumPoint.X;
                    if (Compare.LT(solid.MinimumPoint.Y, bb.MinPoint.Y))
                        bb.MinPoint.Y = solid.MinimumPoint.Y;
                    if (Compare.LT(solid.MinimumPoint.Z, bb.MinPoint.Z))
                        bb.MinPoint.Z = solid.MinimumPoint.Z;
                }
            }
            else
            {
                Part part = modelObject as Part;
                Solid solid = part.GetSolid();
                tempMinPoint = solid.MinimumPoint;
                tempMaxPoint = solid.MaximumPoint;
            }

            // Merges the single-object extent into the box; for an assembly the temporary points
            // are still inverted, so this step leaves the accumulated box as it is.
            if (Compare.GT(tempMaxPoint.X, bb.MaxPoint.X))
                bb.MaxPoint.X = tempMaxPoint.X;
            if (Compare.GT(tempMaxPoint.Y, bb.MaxPoint.Y))
                bb.MaxPoint.Y = tempMaxPoint.Y;
            if (Compare.GT(tempMaxPoint.Z, bb.MaxPoint.Z))
                bb.MaxPoint.Z = tempMaxPoint.Z;

            if (Compare.LT(tempMinPoint.X, bb.MinPoint.X))
                bb.MinPoint.X = tempMinPoint.X;
            if (Compare.LT(tempMinPoint.Y, bb.MinPoint.Y))
                bb.MinPoint.Y = tempMinPoint.Y;
            if (Compare.LT(tempMinPoint.Z, bb.MinPoint.Z))
                bb.MinPoint.Z = tempMinPoint.Z;

            return bb;
        }

        /// <summary>
        /// Decides turn direction in plan from the sum of (x2 - x1)(y2 + y1) over all edges,
        /// closing back to the first point; only X and Y are used. For (0,0),(1,0),(0,1) the terms
        /// are 0, -1 and 0, so a sum of -1 gives false. An empty list gives false, and at least two
        /// points keep the wrap in range.
        /// </summary>
        private bool GetPolygonOrientation(List<Tekla.Structures.Geometry3d.Point> polygon)
        {
            int i = 0;
            int j = i + 1;
            double sum = 0;

            while (i < polygon.Count)
            {
                Tekla.Structures.Geometry3d.Point p1 = polygon[i];
                Tekla.Structures.Geometry3d.Point p2 = polygon[j];

                sum += (p2.X - p1.X) * (p2.Y + p1.Y);

                i++;
                j++;

                if (j >= polygon.Count)
                {
                    j = j - polygon.Count;
                }
            }

            return Compare.GT(sum, 0.0); // true means clockwise (sum > 0.0)
        }

        /// <summary>
        /// Sets MainPoint1 and MainPoint2 to the longest segment, by 2D distance, of the first
        /// geometry the reinforcement returns, after resetting both to null. The strict comparison
        /// keeps the earliest of equal segments. For points (0,0),(100,0),(100,300) the lengths are
        /// 100 and 300, so the main points become (100,0) and (100,300).
        /// </summary>
        private void GetRebarLongestSegmentInView(Reinforcement reinforcement)
        {
            double maxLength = Double.MinValue;
            MainPoint1 = null;
            MainPoint2 = null;

            // Select reads the reinforcement's current data from the model before its geometry is
            // requested.
            reinforcement.Select();
            ArrayList rebarGeometries = reinforcement.GetRebarGeometries(true);

            if (rebarGeometries.Count > 0)
            {
                Tekla.Structures.Model.RebarGeometry rebarGeometry = rebarGeometries[0] as Tekla.Structures.Model.RebarGeometry;
                ArrayList points = rebarGeometry.Shape.Points;

                for (int j = 0; j < rebarGeometry.Shape.Points.Count - 1; j++)
                {
                    double distance = Geo.GetDistanceBeetveenTwoPoints2D(points[j] as Point, points[j + 1] as Point);
                    if (Compare.GT(distance, maxLength))
                    {
                        maxLength = distance;
                        // Copies are stored, so later changes to the main points do not touch the
                        // geometry's own points.
                        MainPoint1 = new Point(rebarGeometry.Shape.Points[j] as Point);
                        MainPoint2 = new Point(rebarGeometry.Shape.Points[j + 1] as Point);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing further when every point's Z matches correctZ. Otherwise it picks a third
        /// point off the main segment and builds a frame: z runs along MainPoint1 to MainPoint2, x
        /// runs toward that third point, and y is their cross product. The points then pass through
        /// that plane, have their Y and Z swapped, and pass through a second plane.
        /// </summary>
        private void RotateRebar(List<Point> reinforcementsPoints, double correctZ, DirectionTypes direction)
        {
            bool onePlane = true;

            Model pModel = new Model();

            SetPlane setPlane = new SetPlane(pModel);
            setPlane.AddPoints(new Point[2] { this.MainPoint1, this.MainPoint2 });

            foreach (Point tempPoint in reinforcementsPoints)
            {
                // Compare.NE checks with tolerance; one differing Z is enough to mark the points
                // as off correctZ.
                if (onePlane && Compare.NE(correctZ, tempPoint.Z))
                    onePlane = false;

                setPlane.AddPoints(new Point[1] { tempPoint });
            }

            if (!onePlane)
            {
                Point point3 = null;
                // A third point is sought only when there are more than two points; the first one
                // equal to neither main point is used, and if none is found nothing more happens.
                if (reinforcementsPoints.Count > 2)
                {
                    foreach (Point p in reinforcementsPoints)
                    {
                        if (!Geo.CompareTwoPoints3D(MainPoint1, p) &&
                         !Geo.CompareTwoPoints3D(MainPoint2, p))
                        {
                            point3 = p;
                            break;
                        }
                    }
                }


                if (point3 != null)
                {
                    Vector zAxis3d = Geo.GetVectorLineSegment(this.MainPoint1, this.MainPoint2);



                    Vector xAxis3d = Geo.GetVectorLineSegment(this.MainPoint1, point3);

                    // The Y axis is normal to the plane through the main segment and point3. It is
                    // reversed for any direction other than Top.
                    Vector yAxis3d = zAxis3d.Cross(xAxis3d);

                    if (direction != DirectionTypes.Top)
                    {
                        yAxis3d = new Vector(-yAxis3d.X, -yAxis3d.Y, -yAxis3d.Z);
                    }

                    setPlane.Begin(new Point(0.0, 0.0, 0.0), zAxis3d, yAxis3d);
                    setPlane.RemoveAllPoints();
                    setPlane.End();

                    SetPlane setPlaneRotated = new SetPlane(pModel);

                    foreach (Point p in reinforcementsPoints)
                    {
                        // Point is a class, so swapping Y and Z here changes the caller's points
                        // in place.
                        Compare.Swap(ref p.Y, ref p.Z);

                        setPlaneRotated.AddPoints(new Point[1] { p });
                    }

                    // The plan perpendicular to the main segment, formed the same way as the edge
                    // offsets in CreateLineSegment.
                    Vector tempZAxis = new Vector(zAxis3d.Y, -zAxis3d.X, zAxis3d.Z);
                    setPlaneRotated.AddPoints(new Point[2] { this.MainPoint1, this.MainPoint2 });
                    setPlaneRotated.Begin(new Point(0.0, 0.0, 0.0), zAxis3d, tempZAxis);
                    setPlaneRotated.RemoveAllPoints();
                    setPlaneRotated.End();
                }

            }
        }


        #region EnumAreaLocation
        private enum AreaLocation
        {
            Bottom,
            Middle,
            Top
        }
        #endregion
    }
}
