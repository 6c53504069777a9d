/*
 * Draws a flattened picture of one reinforcement bar into a Tekla drawing view. PaintReinforcement
 * picks one bar of the plugin's reinforcement, takes its points and its longest segment in plan,
 * and moves and turns them with cs_net_lib SetPlane so that the shape lies flat and is placed at
 * the plugin's Point. It then emits one drawing line, or a pair offset by half the bar diameter,
 * for each segment, plus arcs at bends. CreatedLine holds the drawing objects of one segment and
 * inserts them, recording each one in the plugin's CreatedObjects. DrawShape is the single public
 * entry; it changes MainPoint1, MainPoint2 and ReinforcementPoints in place as it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using cs_net_lib;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Arc = Tekla.Structures.Drawing.Arc;
using DatabaseObject = Tekla.Structures.Drawing.DatabaseObject;
using DrawingColors = Tekla.Structures.Drawing.DrawingColors;
using Line = Tekla.Structures.Drawing.Line;
using LineTypes = Tekla.Structures.Drawing.LineTypes;
using Point = Tekla.Structures.Geometry3d.Point;

namespace RebarPulloutPictureAndMarking
{
    /// <summary>
    /// Holds state for one picture: CreatedLines is filled by DrawShape and never cleared, so a
    /// second call appends to the first call's entries.
    /// </summary>
    internal class PaintReinforcement
    {
        /// <summary>
        /// Source of the model, drawing view, reinforcement, pick geometry and every user setting;
        /// it also receives MainPoint and each inserted drawing object.
        /// </summary>
        private readonly StructuresDataPlugin dataPlugin;

        public PaintReinforcement(StructuresDataPlugin pluginData)
        {
            dataPlugin = pluginData;
            CreatedLines = new List<CreatedLine>();
            ReinforcementPoints=new List<Point>();
        }

        /// <summary>
        /// Kept in creation order: the main line first, then one entry per segment whose lines were
        /// inserted. CreateLineSegment reads the last entry as the previous segment when it draws a
        /// bend arc.
        /// </summary>
        public List<CreatedLine> CreatedLines { get; protected set; }

        /// <summary>
        /// End of the bar's longest segment in plan; null until a bar with at least two points is
        /// found. It is a copy of a list entry, so registering both it and ReinforcementPoints with
        /// the same SetPlane never moves a point twice.
        /// </summary>
        public Point MainPoint1 { get; protected set; }

        public Point MainPoint2 { get; protected set; }

        /// <summary>
        /// Every point of the chosen bar in shape order, moved in place by the SetPlane calls in
        /// DrawShape and RotateRebar.
        /// </summary>
        public List<Point> ReinforcementPoints{get; protected set;} 

        /// <summary>
        /// Runs the whole pipeline: choose the bar and its longest segment, classify its height
        /// zone, orient the segment, shift the shape so an anchor on the main line is the origin,
        /// rotate it, shift it onto geoPoint, then draw. Nothing happens when no segment is found,
        /// for example when there are no rebar geometries.
        /// </summary>
        public void DrawShape()
        {
            GetRebarLongestSegmentInView();
            if (MainPoint1 != null && MainPoint2 != null)
            {
                AreaLocation place = GetArea();

                // Middle is the fallback, and it is also used when GetArea finds no points to
                // test.
                StructuresDataPlugin.DirectionTypes rotateDirection = dataPlugin.DirectionMiddle;
                if (place == AreaLocation.Top)
                    rotateDirection = dataPlugin.DirectionTop;
                else if (place == AreaLocation.Bottom)
                    rotateDirection = dataPlugin.DirectionBottom;

                //Check if the points are swapped
                Vector vectorCurve = Geo.GetVectorLineSegment(MainPoint2, MainPoint1);
                Point pointPlus = new Point(MainPoint1.X + 100, MainPoint1.Y, MainPoint1.Z); //Create point in same direction as location origin point
                Vector vectorRebar = Geo.GetVectorLineSegment(pointPlus, MainPoint1);

                // Both vectors take MainPoint1 as their second argument, so the angle measures the
                // segment's heading against global +X. A heading in (90°, 270°] swaps the ends so
                // the segment points towards +X; e.g. MainPoint1 (1000,0,0) and MainPoint2 (0,0,0)
                // give 180° and a swap. CreateLines swaps them back at the end.
                double angle = GetAngleBetween2Vectors(vectorCurve, vectorRebar);
                bool pointsSwapped = false;
                if (Compare.GT(angle, 90) && Compare.LE(angle, 270))
                {
                    Point temp = new Point(MainPoint1);
                    MainPoint1 = MainPoint2;
                    MainPoint2 = temp;
                    pointsSwapped = true;
                }

                // Foot of the plugin's Point on the infinite line through the main points, in
                // model coordinates; it is the default anchor that is later moved onto geoPoint.
                Point locationPointOnLine = Projection.PointToLine(dataPlugin.Point, new Tekla.Structures.Geometry3d.Line(MainPoint1, MainPoint2));

                Point geoPoint = new Point(dataPlugin.Point);//Get the main point of form work area

                // Works in a frame whose X runs along the main segment and whose Y is its normal
                // in plan. The two diagonals through the segment's midpoint, at ±45°, split that
                // frame into four wedges.
                if (dataPlugin.LocationType == 0) // Current Plane
                {
                    SetPlane set = new SetPlane(dataPlugin.Model);
                    set.AddPoints(new[] { MainPoint1, MainPoint2, dataPlugin.Point });

                    Vector direction = Geo.GetVectorLineSegment(MainPoint2, MainPoint1).GetNormal();
                    Vector up = new Vector(-direction.Y, direction.X, direction.Z);
                    set.Begin(new Point(0, 0, 0), direction, up);

                    Point centerPoint = Geo.GetCenterPoint3D(MainPoint1, MainPoint2);
                    Point tempPoint3 = new Point(centerPoint);
                    tempPoint3.X += 1000;
                    tempPoint3.Y -= 1000;

                    Point tempPoint4 = new Point(centerPoint);
                    tempPoint4.Y += 1000;
                    tempPoint4.X += 1000;

                    Tekla.Structures.Geometry3d.Line normal1 = new Tekla.Structures.Geometry3d.Line(centerPoint, tempPoint3);
                    Tekla.Structures.Geometry3d.Line normal2 = new Tekla.Structures.Geometry3d.Line(centerPoint, tempPoint4);
                    Point normalPoint3 = Projection.PointToLine(dataPlugin.Point, normal1);
                    Point normalPoint4 = Projection.PointToLine(dataPlugin.Point, normal2);

                    Vector vector31 = Geo.GetVectorLineSegment(dataPlugin.Point, normalPoint3);
                    Vector vector42 = Geo.GetVectorLineSegment(dataPlugin.Point, normalPoint4);
     
                    // True when the plugin's Point lies in one of the two wedges around the
                    // segment's own axis, i.e. it is further along the segment than across it. For
                    // example, 5 along and 1 across from the midpoint gives true, while 1 along
                    // and 5 across gives false. In that case the shape is anchored at MainPoint1
                    // and placed at the foot on the line, not at the Point.
                    if (Compare.GE(vector31.X, 0) != Compare.LE(vector42.X, 0))
                    {
                        // locationPointOnLine was never registered with this set, so it is still
                        // in model coordinates. The new copy of MainPoint1 is registered before
                        // End, so it ends up in model coordinates too.
                        geoPoint = locationPointOnLine;
                        locationPointOnLine = new Point(MainPoint1);
                        set.AddPoints(new[] { locationPointOnLine });
                    }

                    set.AddPoints(new[] { tempPoint3, tempPoint4, centerPoint });
                    set.End();
                }
                else if (dataPlugin.LocationType == 1) //Project to plane
                {
                    // Anchoring at MainPoint1 while geoPoint stays the plugin's Point puts
                    // MainPoint1 exactly on the Point. Any other LocationType keeps the foot on
                    // the line as the anchor.
                    locationPointOnLine = new Point(MainPoint1);
                }

                //Move the work area to the points of the line
                SetPlane set2 = new SetPlane(dataPlugin.Model);
                // As SetPlane is used here, points registered before Begin and dropped with
                // RemoveAllPoints before End stay in the Begin frame. The result is a pure shift
                // that puts the anchor at the origin; RotateRebar depends on this because it turns
                // about the origin.
                set2.AddList(ReinforcementPoints);
                set2.AddPoints(new[] { MainPoint1, MainPoint2 });
                set2.Begin(locationPointOnLine, new Vector(1, 0, 0),new Vector(0, 1, 0));
                set2.RemoveAllPoints();
                set2.End();
               
                RotateRebar(rotateDirection);

                SetPlane set3 = new SetPlane(dataPlugin.Model);
                // Here the points are registered only after Begin, so End carries them from a
                // frame at geoPoint back to model coordinates. That shifts the shape by geoPoint,
                // so the anchor lands on geoPoint.
                set3.Begin(geoPoint, new Vector(1, 0, 0), new Vector(0, 1, 0));
                set3.AddPoints(new[] { MainPoint1, MainPoint2 });
                set3.AddList(ReinforcementPoints);
                set3.End();
                

                // Set while the ends may still be swapped, so the plugin receives the end chosen
                // by the heading check.
                dataPlugin.MainPoint = MainPoint1;

                // The main segment is recorded as a single Normal line but is not inserted into
                // the drawing here.
                CreatedLine mainLine = new CreatedLine(CreatedLine.TypeOfLine.Normal, false);
                mainLine.Line1 = new Line(dataPlugin.View, MainPoint1, MainPoint2);
                CreatedLines.Add(mainLine);
                
                //Create lines 
                CreateLines(pointsSwapped);
            }
        }

        /// <summary>
        /// Walks the points in pairs, one segment per pair: n points give n−1 segments, and none
        /// when there are fewer than two. In ShapeType mode, each segment end that touches a bend
        /// is pulled back. Otherwise, in two-line mode, the neighbouring points are passed on so
        /// the face lines can meet in mitres.
        /// </summary>
        private void CreateLines(bool pointsSwapped)
        {
            // Two-line mode applies whenever the half diameter is positive; zero or less draws the
            // centre line only.
            bool createSecondLine = Compare.GT(dataPlugin.RebarHalfDiameter, 0);

            for (int k = 0; k < ReinforcementPoints.Count - 1; k++)
            {
                Point startPoint = new Point(ReinforcementPoints[k]);
                Point endPoint = new Point(ReinforcementPoints[k + 1]);

                // Orientation of the triangle (start, end, previous) shows which way the bar turns
                // at point k, and that picks which face gets the larger arc radius. It stays false
                // for the first segment.
                bool startDirection = false;
                if (k - 1 >= 0)
                {
                    startDirection = PolygonOperation.GetPolygonOrientation(new List<Point>() { startPoint, endPoint, new Point(ReinforcementPoints[k - 1]) });
                }
                
                //Check if need adjustments for start and end points of the line
                bool createBending = false;
                Point previousPoint = null;
                Point nextPoint = null;
                if (dataPlugin.ShapeType)
                {
                    if (k - 1 > -1)
                    {
                        double radius = dataPlugin.GetActualRebarRadius(k - 1);
                        double angle = Geo.GetAngle3D(ReinforcementPoints[k], ReinforcementPoints[k - 1], ReinforcementPoints[k + 1]);
                        angle = Math.PI - angle;
                        // The pull-back is radius·(1−cos turn), where turn is π minus the angle at
                        // the shared point. A 90° corner with radius 40 gives turn π/2 and moves
                        // the start by 40. A 120° corner gives 40−20 = 20. A straight continuation
                        // gives 0.
                        double moveDistance = radius - (radius * Math.Cos(angle));
                        startPoint = Geo.MovePointOnLine(startPoint, endPoint, moveDistance);
                        // Only a trimmed start gets an arc, drawn from the previous segment's end
                        // to this start, so each bend is drawn once.
                        createBending = true;
                    }
                    if (k + 2 < ReinforcementPoints.Count)
                    {
                        // The end is trimmed with bend k's radius, the same value the next segment
                        // uses when it trims its start and draws the arc.
                        double radius = dataPlugin.GetActualRebarRadius(k);
                        double angle = Geo.GetAngle3D(ReinforcementPoints[k + 1], ReinforcementPoints[k], ReinforcementPoints[k + 2]);
                        angle = Math.PI - angle;
                        double moveDistance = radius - (radius * Math.Cos(angle));
                        endPoint = Geo.MovePointOnLine(endPoint, startPoint, moveDistance);
                    }
                }
                else if (createSecondLine)
                {
                    if (k - 1 > -1)
                        previousPoint = ReinforcementPoints[k - 1];
                    if (k + 2 < ReinforcementPoints.Count)
                        nextPoint = ReinforcementPoints[k + 2];
                }

                
                //Create Rebar lines
                CreateLineSegment(startPoint, endPoint, createBending, k, startDirection, previousPoint, nextPoint);
            }

            // Restores the end order from before DrawShape's heading check. The moved coordinates
            // are kept, and dataPlugin.MainPoint still holds the swapped choice.
            if (pointsSwapped)
            {
                Point temp = new Point(MainPoint1);
                MainPoint1 = MainPoint2;
                MainPoint2 = temp;
            }
        }


        /// <summary>
        /// Builds, styles and inserts one segment. When insertion succeeds it may add the bend arc
        /// joining it to the previous entry, and then appends the segment to CreatedLines.
        /// </summary>
        private void CreateLineSegment(Point startPoint, Point endPoint, bool createBending,int indexLine, bool startDirection, Point previousPoint, Point nextPoint)
        {
            CreatedLine.TypeOfLine typeOfLine = CreatedLine.TypeOfLine.Normal;
            // indexLine+1 >= Count−1 marks the last segment. With 4 points, segments 0, 1 and 2
            // are Start, Normal and End. With 2 points the single segment is StartEnd and gets
            // caps at both ends.
            if (indexLine == 0 && indexLine+1 >= ReinforcementPoints.Count - 1)
            {
                typeOfLine = CreatedLine.TypeOfLine.StartEnd;
            }
            else if (indexLine == 0)
            {
                typeOfLine = CreatedLine.TypeOfLine.Start;
            }
            else if (indexLine + 1 >= ReinforcementPoints.Count - 1)
            {
                typeOfLine = CreatedLine.TypeOfLine.End;
            }

            bool createSecondLine = Compare.GT(dataPlugin.RebarHalfDiameter, 0);

            // Two separate copies, so SummaryLines can offset them in opposite directions without
            // sharing points.
            LineSegment l1 = new LineSegment(new Point(startPoint), new Point(endPoint));
            LineSegment l2 = new LineSegment(new Point(startPoint), new Point(endPoint));

            SummaryLines(l1, l2, previousPoint, nextPoint, createSecondLine);

            CreatedLine line = new CreatedLine(typeOfLine, createSecondLine);
            line.Line1 = new Line(dataPlugin.View, l1.Point1, l1.Point2);
            line.Line2 = new Line(dataPlugin.View, l2.Point1, l2.Point2);

            // Either copies the visible-line style of the reinforcement's drawing object or uses
            // the plugin's own colour and type.
            if (dataPlugin.UseSameLineAsPattern)
            {
                line.Color = dataPlugin.ReinforcementDrawing.Attributes.VisibleLines.Color;
                line.Type = dataPlugin.ReinforcementDrawing.Attributes.VisibleLines.Type;
            }
            else
            {
                line.Color = dataPlugin.LineColor;
                line.Type = dataPlugin.LineType;
            }

            // A segment that fails to insert is left out of CreatedLines, so a later bend would
            // join to an earlier entry.
            if (line.InsertLine(dataPlugin))
            {
                if (createBending)
                {
                    double radius = dataPlugin.GetActualRebarRadius(indexLine - 1);

                    // The turn direction decides which face lies outside the bend. That face gets
                    // the radius plus the full diameter, the inner one gets the plain radius, and
                    // the arc end order flips between the branches. E.g. radius 40 and half
                    // diameter 6 give 52 and 40.
                    if (startDirection)
                    {
                        line.Bending1 = new Arc(dataPlugin.View, new Point(CreatedLines[CreatedLines.Count - 1].Line1.EndPoint), l1.Point1, radius + dataPlugin.RebarHalfDiameter * 2);
                        if (createSecondLine)
                        {
                            line.Bending2 = new Arc(dataPlugin.View, new Point(CreatedLines[CreatedLines.Count - 1].Line2.EndPoint), l2.Point1, radius);
                        }
                    }
                    else
                    {
                        line.Bending1 = new Arc(dataPlugin.View, l1.Point1, new Point(CreatedLines[CreatedLines.Count - 1].Line1.EndPoint), radius);
                        if (createSecondLine)
                        {
                            line.Bending2 = new Arc(dataPlugin.View, l2.Point1, new Point(CreatedLines[CreatedLines.Count - 1].Line2.EndPoint), radius + dataPlugin.RebarHalfDiameter * 2);
                        }
                    }

                    line.InsertBending(dataPlugin);
                }

                CreatedLines.Add(line);
            }
        }

        /// <summary>
        /// Turns a centre-line segment into the bar's two faces, shifting line1 half a diameter to
        /// one side and line2 to the other in a frame along the segment. When neighbours are given,
        /// each face end is moved to where it meets the matching face of the adjacent segment, so
        /// the faces join at corners. Without createTwoLines both lines stay on the centre line.
        /// </summary>
        private void SummaryLines(LineSegment line1, LineSegment line2, Point previousPoint, Point nextPoint, bool createTwoLines)
        {
            if (createTwoLines)
            {
                Point p1 = new Point(line1.Point1);
                Point p2 = new Point(line1.Point2);

                Vector dir = Geo.GetVectorLineSegment(p1, p2);
                // This is the right-hand normal in plan of the direction of travel. Using the same
                // formula for each neighbour keeps "+Y" on one side of the bar along its whole
                // path.
                Vector up = new Vector(dir.Y, -dir.X, dir.Z);

                SetPlane set = new SetPlane(dataPlugin.Model);
                set.AddPoints(new[] { line1.Point1, line2.Point1, line1.Point2, line2.Point2 });
                if (previousPoint != null)
                    set.AddPoints(new[] { previousPoint });
                if (nextPoint != null)
                    set.AddPoints(new[] { nextPoint });

                set.Begin(new Point(p1), dir, up);

                line1.Point1.Y += dataPlugin.RebarHalfDiameter;
                line1.Point2.Y += dataPlugin.RebarHalfDiameter;

                line2.Point1.Y -= dataPlugin.RebarHalfDiameter;
                line2.Point2.Y -= dataPlugin.RebarHalfDiameter;
                set.End();

                if (previousPoint != null)
                {
                    LineSegment l1 = new LineSegment(new Point(p1), new Point(previousPoint));
                    LineSegment l2 = new LineSegment(new Point(p1), new Point(previousPoint));

                    // Built from previousPoint to p1, in the direction of travel, so the previous
                    // segment's +Y face lies on the same side as line1.
                    dir = Geo.GetVectorLineSegment(previousPoint, p1);
                    up = new Vector(dir.Y, -dir.X, dir.Z);

                    set.AddPoints(new[] { l1.Point1, l2.Point1, l1.Point2, l2.Point2 });
                    set.Begin(new Point(previousPoint), dir, up);

                    l1.Point1.Y += dataPlugin.RebarHalfDiameter;
                    l1.Point2.Y += dataPlugin.RebarHalfDiameter;

                    l2.Point1.Y -= dataPlugin.RebarHalfDiameter;
                    l2.Point2.Y -= dataPlugin.RebarHalfDiameter;
                    set.End();

                    // Point1 of the result lies on the first line, the current face. The face's
                    // start therefore moves to where it crosses the previous segment's matching
                    // face; at a right-angle corner this is the corner of the offset outline.
                    LineSegment result = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(line1), new Tekla.Structures.Geometry3d.Line(l1));
                    line1.Point1.X = result.Point1.X;
                    line1.Point1.Y = result.Point1.Y;
                    line1.Point1.Z = result.Point1.Z;

                    result = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(line2), new Tekla.Structures.Geometry3d.Line(l2));
                    line2.Point1.X = result.Point1.X;
                    line2.Point1.Y = result.Point1.Y;
                    line2.Point1.Z = result.Point1.Z;
                }

                if (nextPoint != null)
                {
                    LineSegment l1 = new LineSegment(new Point(p2), new Point(nextPoint));
                    LineSegment l2 = new LineSegment(new Point(p2), new Point(nextPoint));

                    dir = Geo.GetVectorLineSegment(p2, nextPoint);
                    up = new Vector(dir.Y, -dir.X, dir.Z);

                    set.AddPoints(new[] { l1.Point1, l2.Point1, l1.Point2, l2.Point2 });
                    set.Begin(p2, dir, up);

                    l1.Point1.Y += dataPlugin.RebarHalfDiameter;
                    l1.Point2.Y += dataPlugin.RebarHalfDiameter;

                    l2.Point1.Y -= dataPlugin.RebarHalfDiameter;
                    l2.Point2.Y -= dataPlugin.RebarHalfDiameter;
                    set.End();

                    // Same mitre as at the start, applied to the face ends against the next
                    // segment's faces.
                    LineSegment result = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(line1), new Tekla.Structures.Geometry3d.Line(l1));
                    line1.Point2.X = result.Point1.X;
                    line1.Point2.Y = result.Point1.Y;
                    line1.Point2.Z = result.Point1.Z;

                    result = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(line2), new Tekla.Structures.Geometry3d.Line(l2));
                    line2.Point2.X = result.Point1.X;
                    line2.Point2.Y = result.Point1.Y;
                    line2.Point2.Z = result.Point1.Z;
                }
            }
        }

        /// <summary>
        /// Returns 0 to 360 degrees: the unsigned angle, replaced by 360 minus it when the cross
        /// product points to +Z. E.g. (0,1,0) against (1,0,0) gives 90 because the cross product
        /// points to −Z, and the reverse order gives 270.
        /// </summary>
        private double GetAngleBetween2Vectors(Vector vector1, Vector vector2)
        {
            double angle = vector1.GetAngleBetween(vector2) * cs_net_lib.Constants.RAD_TO_DEG;
            Vector side = vector1.GetNormal().Cross(vector2.GetNormal()).GetNormal();
            if (Compare.GT(side.Z, 0.0))
            {
                angle = 360 - angle;
            }
            return angle;
        }

        /// <summary>
        /// Classifies the bar's height zone inside its father object. Working in the father's
        /// coordinate system, it takes the middle geometry's longest plan segment, projects it onto
        /// y = 0, and compares one Z against the father's box shrunk by the top and bottom
        /// thicknesses. E.g. box Z 0–300, ThicknessTop 50, ThicknessBottom 40: Z 260 is Top, 30 is
        /// Bottom, 150 is Middle.
        /// </summary>
        private AreaLocation GetArea()
        {
            AreaLocation result = AreaLocation.Middle;

            dataPlugin.ReinforcementModel.Father.Select();

            SetPlane set = new SetPlane(dataPlugin.Model);
            set.Begin(dataPlugin.ReinforcementModel.Father.GetCoordinateSystem());

            // The father and view are selected again after the plane change, so their data are
            // read under the active plane.
            dataPlugin.ReinforcementModel.Father.Select();
            ((DatabaseObject)dataPlugin.View).Select();
            AABB bounding = GetBoundingBox(dataPlugin.ReinforcementModel.Father);

            double zMaxPoint = bounding.MaxPoint.Z;
            double zMinPoint = bounding.MinPoint.Z;

            //Main view: get plane
            ArrayList geometries = dataPlugin.ReinforcementModel.GetRebarGeometries(true);
            List<Point> pointsToCheck = new List<Point>();

            if (geometries.Count > 0)
            {
                Tekla.Structures.Model.RebarGeometry geo = geometries[geometries.Count / 2] as Tekla.Structures.Model.RebarGeometry;

                // Starting from double.MinValue makes the first segment win; p1 stays null only
                // when the shape has fewer than two points.
                double maxDistance = double.MinValue;
                Point p1 = null;
                Point p2 = null;

                for (int k = 0; k < geo.Shape.Points.Count - 1; k++)
                {
                    Point q1 = geo.Shape.Points[k] as Point;
                    Point q2 = geo.Shape.Points[k + 1] as Point;

                    double distance = Geo.GetDistanceBeetveenTwoPoints2D(q1, q2);
                    if (Compare.GT(distance, maxDistance))
                    {
                        maxDistance = distance;
                        p1 = new Point(q1);
                        p2 = new Point(q2);
                    }
                }

                // Plane through the origin spanned by X and Z; projecting onto it keeps X and Z
                // and sets Y to zero.
                GeometricPlane plane = new GeometricPlane(new Point(0, 0, 0), new Vector(1, 0, 0), new Vector(0, 0, 1));

                if (p1 != null)
                {
                    pointsToCheck.Add(Projection.PointToPlane(p1, plane));
                    pointsToCheck.Add(Projection.PointToPlane(p2, plane));
                }
            }


            if (pointsToCheck.Count > 0)
            {
                Point mainPoint = Geo.GetCenterPoint3D(new Point(0, 0, zMinPoint), new Point(0, 0, zMaxPoint));
                Geo.SortPoints2D(pointsToCheck, mainPoint);

                // Only the first point left after SortPoints2D around the mid-height point
                // decides; Top is tested before Bottom.
                if (Compare.GE(pointsToCheck[0].Z, zMaxPoint - dataPlugin.ThicknessTop))
                    result = AreaLocation.Top;
                else if (Compare.LE(pointsToCheck[0].Z, zMinPoint + dataPlugin.ThicknessBottom))
                    result = AreaLocation.Bottom;
            }

            set.End();
            dataPlugin.ReinforcementModel.Father.Select();
            ((DatabaseObject)dataPlugin.View).Select();

            return result;
        }

        /// <summary>
        /// Recursively collects parts from the main part, sub-assemblies, children and secondaries.
        /// A part may be reached more than once, which does not change GetBoundingBox because it
        /// keeps only extremes. An exception from a single child is caught, so the walk continues.
        /// </summary>
        private void GetAssemblyParts(Assembly assembly, ref List<Part> parts)
        {
            ModelObject mainPart = assembly.GetMainPart();
            GetAssemblyParts(ref parts, mainPart);

            ArrayList subAssemblies = assembly.GetSubAssemblies();

            foreach (object obj in subAssemblies)
            {
                GetAssemblyParts(ref parts, obj);
            }

            ModelObjectEnumerator children = assembly.GetChildren();
            while (children.MoveNext())
            {
                try
                {
                    if (children.Current != null)
                    {
                        GetAssemblyParts(ref parts, children.Current);
                    }
                }
                catch (Exception e)
                {
                    e.ToString();
                }
            }

            ArrayList secondaries = assembly.GetSecondaries();
            foreach (object obj in secondaries)
            {
                GetAssemblyParts(ref parts, obj);
            }
        }

        private void GetAssemblyParts(ref List<Part> parts, object modelObject)
        {
            Type type = modelObject.GetType();
            // The comparison is on the exact type: only these four types are added, Assembly
            // recurses, and anything else is ignored.
            if (type == typeof(Beam) || type == typeof(ContourPlate) || type == typeof(PolyBeam) || type == typeof(Part))
            {
                parts.Add((Part)modelObject);
            }
            else if (type == typeof(Assembly))
            {
                GetAssemblyParts((Assembly)modelObject, ref parts);
            }
        }

        /// <summary>
        /// Min starts at Double.MaxValue and max at Double.MinValue, so any first value replaces
        /// them; a type not handled below comes back with min above max. Reference models read
        /// report properties, pours, reinforcement and parts use their solid, and assemblies take
        /// the union of their parts' solids.
        /// </summary>
        private AABB GetBoundingBox(ModelObject modelObject)
        {
            AABB bounding = new AABB();
            bounding.MinPoint = new Point(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            bounding.MaxPoint = new Point(Double.MinValue, Double.MinValue, Double.MinValue);

            if (modelObject is ReferenceModel || modelObject is ReferenceModelObject)
            {
                modelObject.GetReportProperty("BOUNDING_BOX_MIN_X", ref bounding.MinPoint.X);
                modelObject.GetReportProperty("BOUNDING_BOX_MIN_Y", ref bounding.MinPoint.Y);
                modelObject.GetReportProperty("BOUNDING_BOX_MIN_Z", ref bounding.MinPoint.Z);

                modelObject.GetReportProperty("BOUNDING_BOX_MAX_X", ref bounding.MaxPoint.X);
                modelObject.GetReportProperty("BOUNDING_BOX_MAX_Y", ref bounding.MaxPoint.Y);
                modelObject.GetReportProperty("BOUNDING_BOX_MAX_Z", ref bounding.MaxPoint.Z);

            }
            else if (modelObject is PourObject)
            {
                Solid solid = ((PourObject)modelObject).GetSolid();
                bounding.MinPoint = solid.MinimumPoint;
                bounding.MaxPoint = solid.MaximumPoint;

            }
            else if (modelObject is Reinforcement)
            {
                Reinforcement reinforcement = modelObject as Reinforcement;
                Solid solid = reinforcement.GetSolid();

                bounding.MinPoint = solid.MinimumPoint;
                bounding.MaxPoint = solid.MaximumPoint;

            }
            else if (modelObject is Part)
            {
                Solid solid = ((Part)modelObject).GetSolid();

                bounding.MinPoint = solid.MinimumPoint;
                bounding.MaxPoint = solid.MaximumPoint;

            }
            else if (modelObject is Assembly)
            {
                Assembly assembly = (Assembly)modelObject;
                List<Part> parts = new List<Part>();
                GetAssemblyParts(assembly, ref parts);

                foreach (Part part in parts)
                {
                    Solid solid = part.GetSolid();

                    if (Compare.GT(solid.MaximumPoint.X, bounding.MaxPoint.X))
                    {
                        bounding.MaxPoint.X = solid.MaximumPoint.X;
                    }
                    if (Compare.GT(solid.MaximumPoint.Y, bounding.MaxPoint.Y))
                    {
                        bounding.MaxPoint.Y = solid.MaximumPoint.Y;
                    }
                    if (Compare.GT(solid.MaximumPoint.Z, bounding.MaxPoint.Z))
                    {
                        bounding.MaxPoint.Z = solid.MaximumPoint.Z;
                    }
                    if (Compare.LT(solid.MinimumPoint.X, bounding.MinPoint.X))
                    {
                        bounding.MinPoint.X = solid.MinimumPoint.X;
                    }
                    if (Compare.LT(solid.MinimumPoint.Y, bounding.MinPoint.Y))
                    {
                        bounding.MinPoint.Y = solid.MinimumPoint.Y;
                    }
                    if (Compare.LT(solid.MinimumPoint.Z, bounding.MinPoint.Z))
                    {
                        bounding.MinPoint.Z = solid.MinimumPoint.Z;
                    }
                }
            }

            return bounding;
        }

        /// <summary>
        /// Chooses the bar to draw and its longest plan segment. For a rebar group with a drawing
        /// group, Tools decides which bars are visible and may return the points directly.
        /// Otherwise the middle geometry is used, and when that index is out of range, the longest
        /// bar from Tools.GetRebarPoints. ReinforcementPoints is replaced on each call, with an
        /// empty list when no geometries exist.
        /// </summary>
        private void GetRebarLongestSegmentInView()
        {
            double length = double.MinValue;
            MainPoint1 = null;
            MainPoint2 = null;

            List<Point> pointsToCheck = new List<Point>();


            dataPlugin.ReinforcementModel.Select();

            ArrayList geometries = dataPlugin.ReinforcementModel.GetRebarGeometries(true);

            if (geometries.Count > 0)
            {
                List<int> visibleRebars = new List<int>();
                for (int k = 0; k < geometries.Count; k++)
                {
                    visibleRebars.Add(k);
                }

                if (dataPlugin.ReinforcementModel is BaseRebarGroup && dataPlugin.ReinforcementDrawing is Tekla.Structures.Drawing.ReinforcementGroup)
                {
                    Tekla.Structures.Model.BaseRebarGroup group = dataPlugin.ReinforcementModel as Tekla.Structures.Model.BaseRebarGroup;
                    Tekla.Structures.Drawing.ReinforcementGroup groupDrawing = dataPlugin.ReinforcementDrawing as Tekla.Structures.Drawing.ReinforcementGroup;
                    CoordinateSystem coord = Tools.GetCoordSystemOfReinforcement(groupDrawing);

                    if (coord != null)
                    {
                        // The view direction is the drawing group's X axis, flattened into plan
                        // and normalised.
                        Vector viewDirection = coord.AxisX;
                        viewDirection.Z = 0;
                        viewDirection.Normalize();

                        Tools.ConvertToExactSpacings(group);
                        object rebarPositions = Tools.GetVisibleRebarPositionsFromReinforcementGroup(group, groupDrawing, viewDirection);

                        // The helper returns either indices of visible bars or the bar points
                        // themselves; a point list skips the geometry lookup below.
                        if (rebarPositions is List<int>)
                        {
                            visibleRebars = rebarPositions as List<int>;
                        }
                        else
                        {
                            pointsToCheck = rebarPositions as List<Point>;
                        }
                    }
                }

                //Main view
                int indexOfLongestBar = geometries.Count / 2;
                // Takes the middle visible bar: visible indices [2,3,4,5] give 4. Without a usable
                // list, the middle of all geometries is taken: 7 geometries give 3.
                if (visibleRebars.Count <= geometries.Count && visibleRebars.Count > 0)
                {
                    indexOfLongestBar = visibleRebars[visibleRebars.Count / 2];
                }

                if (pointsToCheck.Count <= 0)
                {
                    if (indexOfLongestBar < geometries.Count)
                    {
                        Tekla.Structures.Model.RebarGeometry geo = geometries[indexOfLongestBar] as Tekla.Structures.Model.RebarGeometry;

                        for (int k = 0; k < geo.Shape.Points.Count; k++)
                        {
                            pointsToCheck.Add(geo.Shape.Points[k] as Point);
                        }
                    }
                    else
                    {
                        dataPlugin.ReinforcementModel.Select();
                        List<List<Tekla.Structures.Geometry3d.Point>> pointList = Tools.GetRebarPoints(dataPlugin.ReinforcementModel, true);

                        indexOfLongestBar = Tools.GetIndexOfLongestRebarFromList(pointList, 0, pointList.Count - 1);

                        for (int k = 0; k < pointList[indexOfLongestBar].Count; k++)
                        {
                            pointsToCheck.Add(pointList[indexOfLongestBar][k]);
                        }
                    }
                }

                // Length is measured in plan. Because the comparison is a strict GT, a tie keeps
                // the earlier segment.
                for (int k = 0; k < pointsToCheck.Count - 1; k++)
                {
                    double l = Geo.GetDistanceBeetveenTwoPoints2D(pointsToCheck[k], pointsToCheck[k + 1]);
                    if (Compare.GT(l, length))
                    {
                        length = l;
                        MainPoint1 = new Point(pointsToCheck[k]);
                        MainPoint2 = new Point(pointsToCheck[k + 1]);
                    }
                }
            }


            ReinforcementPoints = pointsToCheck;
        }

        ///<summary>
        ///Rotate rebar to match direction and angle
        ///</summary>
        private void RotateRebar(StructuresDataPlugin.DirectionTypes direction)
        {
            //Turn points accoring to main direction
            SetPlane set = new SetPlane(dataPlugin.Model);
            // When every point shares MainPoint1's Z, nothing is turned: Begin is never called for
            // these registrations.
            set.AddPoints(new[] { MainPoint1, MainPoint2 });

            double fixedZ = MainPoint1.Z;
            bool sameZ = true;
            foreach (Point point in ReinforcementPoints)
            {
                set.AddPoints(new[] { point });
                sameZ &= Compare.EQ(point.Z, fixedZ);
            }

            if (!sameZ)
            {
                Point thirdPoint = null;

                // A bar with only two points has no point off the main line, so it is left as it
                // is.
                if (ReinforcementPoints.Count > 2)
                {
                    Tekla.Structures.Geometry3d.Line lineSegment = new Tekla.Structures.Geometry3d.Line(MainPoint1, MainPoint2);

                    for (int k = 0; k < ReinforcementPoints.Count && thirdPoint == null; k++)
                    {
                        Point projPoint = Projection.PointToLine(ReinforcementPoints[k], lineSegment);

                        if (Compare.GT(Geo.GetDistanceBeetveenTwoPoints3D(ReinforcementPoints[k], projPoint), 0))
                        {
                            thirdPoint = ReinforcementPoints[k];
                        }
                    }
                }

                if (thirdPoint != null)
                {
                    Vector vector1 = Geo.GetVectorLineSegment(MainPoint1, MainPoint2);
                    // vector2 is normal to the bar's plane, the main direction crossed with the
                    // direction to the off-line point. Used as the frame's Y axis, it puts the bar
                    // into the local X–Z plane. Negating it for any direction other than Right
                    // mirrors the off-line points to the other side.
                    Vector vector2 = vector1.Cross(Geo.GetVectorLineSegment(MainPoint1, thirdPoint));

                    if (direction != StructuresDataPlugin.DirectionTypes.Right)
                    {
                        vector2 = new Vector(-vector2.X, -vector2.Y, -vector2.Z);
                    }

                    set.Begin(new Point(0, 0, 0), vector1, vector2);

                    // The points stay in this frame. DrawShape moved the origin onto the main
                    // line, so MainPoint1 and MainPoint2 lie on the local X axis with Y = Z = 0.
                    set.RemoveAllPoints();
                    set.End();

                    SetPlane set2 = new SetPlane(dataPlugin.Model);

                    foreach (Point point in ReinforcementPoints) //Flip around
                    {
                        // Swapping Y and Z lays the bar from the local X–Z plane into X–Y. The
                        // main points are not swapped because their Y and Z are already zero.
                        Compare.Swap(ref point.Y, ref point.Z);
                        set2.AddPoints(new[] { point });
                    }

                    // All points are then expressed in a frame with X along vector1 and Y as its
                    // plan normal, and are left in it.
                    Vector up = new Vector(vector1.Y, -vector1.X, vector1.Z);

                    set2.AddPoints(new[] { MainPoint1, MainPoint2 });
                    set2.Begin(new Point(0, 0, 0), vector1, up);
                    set2.RemoveAllPoints();
                    set2.End();
                }
            }
        }

        /// <summary>
        /// Height zone of the bar within its father object, found by GetArea; it selects
        /// DirectionBottom, DirectionMiddle or DirectionTop.
        /// </summary>
        private enum AreaLocation
        {
            Bottom,
            Middle,
            Top
        }

        /// <summary>
        /// Drawing objects of one segment: face lines Line1 and Line2, caps LineStart and LineEnd
        /// that join the faces at open bar ends, and the arcs of the bend leading into this
        /// segment. Colour and Type are applied to each object as it is inserted.
        /// </summary>
        public class CreatedLine
        {
            /// <summary>
            /// Fixed at construction. When false, Line2 and Bending2 are set to null by the insert
            /// methods and never inserted.
            /// </summary>
            private readonly bool createSecondLine;

            public CreatedLine(TypeOfLine typeOfLine, bool createTwoLines)
            {
                LineType = typeOfLine;
                createSecondLine = createTwoLines;
                // A fixed default colour value and a solid line; CreateLineSegment overwrites both
                // before inserting.
                Color = (DrawingColors)153;
                Type = LineTypes.SolidLine;

                Bending1 = null;
                Bending2 = null;
                Line1 = null;
                Line2 = null;
                LineEnd = null;
                LineStart = null;
            }

            public Arc Bending1 { get; set; }

            public Arc Bending2 { get; set; }

            public DrawingColors Color { get; set; }

            public Line Line1 { get; set; }

            public Line Line2 { get; set; }

            public Line LineEnd { get; private set; }

            public Line LineStart { get; private set; }

            public TypeOfLine LineType { get; set; }

            public LineTypes Type { get; set; }

            /// <summary>
            /// Returns false when both arcs are null or when any insert fails.
            /// </summary>
            public bool InsertBending(StructuresDataPlugin dataPlugin)
            {
                bool result = Bending1 != null || Bending2 != null;

                result &= InsertBending(Bending1, dataPlugin);

                if (createSecondLine)
                {
                    result &= InsertBending(Bending2, dataPlugin);
                }
                else
                {
                    Bending2 = null;
                }

                return result;
            }

            /// <summary>
            /// Returns false when both lines are null or any insert fails. Caps are added only for
            /// non-Normal types and only when both faces exist, which requires two-line mode
            /// because Line2 is nulled otherwise. Start and StartEnd get LineStart; End and
            /// StartEnd get LineEnd, each joining the matching ends of Line1 and Line2.
            /// </summary>
            public bool InsertLine(StructuresDataPlugin dataPlugin)
            {
                bool result = Line1 != null || Line2 != null;

                result &= InsertLine(Line1, dataPlugin);

                if (createSecondLine)
                {
                    result &= InsertLine(Line2, dataPlugin);
                }
                else
                {
                    Line2 = null;
                }

                if (LineType != TypeOfLine.Normal)
                {
                    if (result && Line1 != null && Line2 != null)
                    {
                        if (LineType != TypeOfLine.End)
                        {
                            LineStart = new Line(Line1.GetView(), Line1.StartPoint, Line2.StartPoint);
                            result &= InsertLine(LineStart, dataPlugin);
                        }

                        if (LineType != TypeOfLine.Start)
                        {
                            LineEnd = new Line(Line1.GetView(), Line1.EndPoint, Line2.EndPoint);
                            result &= InsertLine(LineEnd, dataPlugin);
                        }
                    }
                }

                return result;
            }

            private bool InsertBending(Arc bending, StructuresDataPlugin dataPlugin)
            {
                bool result = true;
                if (bending != null)
                {
                    bending.Attributes.Line.Color = Color;
                    bending.Attributes.Line.Type = Type;
                    result &= bending.Insert();
                    dataPlugin.CreatedObjects.Add(bending);
                }

                return result;
            }

            /// <summary>
            /// The object goes into CreatedObjects even when its Insert returns false.
            /// </summary>
            private bool InsertLine(Line line, StructuresDataPlugin dataPlugin)
            {
                bool result = true;
                if (line != null)
                {
                    line.Attributes.Line.Color = Color;
                    line.Attributes.Line.Type = Type;
                    result &= line.Insert();
                    dataPlugin.CreatedObjects.Add(line);
                }

                return result;
            }

            /// <summary>
            /// Position of the segment along the bar, set by CreateLineSegment; it decides which
            /// caps InsertLine adds.
            /// </summary>
            public enum TypeOfLine
            {
                Start,
                End,
                Normal,
                StartEnd,
            }
        }
    }
}
