/*
 * Builds the plates that fill the space between two neighbouring beams around a column and merges
 * each one into the parent's inner spider plate. The constructor works out a beam-centred
 * coordinate system for each beam, where the column sits in each, where each beam's end tab edges
 * lie, and a chain of facet points on an arc around the column. The facet points are kept in
 * left-beam coordinates and converted back with FromLeftBeam when a plate is drawn. Each Create
 * method walks facet points, the parent's shape start and end points and one outer point list into
 * a ContourPlate, inserts it and joins it to the inner spider plate, clearing
 * parent.Conn.GreenCone when a step fails. The point-adding helpers snap points onto the shape
 * start and end points and drop near-duplicates, using state shared by every plate this instance
 * builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace OffshoreRingPlateConn
{
    /// <summary>
    /// One corner spans the beams at LeftBeamIndex and RightBeamIndex of parent.Conn.Beams, and all
    /// its geometry is fixed in the constructor.
    /// </summary>
    public class Corner
    {
        readonly SpiderPlate parent;
        readonly WorkPlaneHandler workPlaneHandler;
        readonly Beam leftBeam;
        readonly Beam rightBeam;
        /// <summary>
        /// ToLeftBeamTM and ToRightBeamTM map points from the current work plane into the
        /// beam-centred systems built by GetBeamCentredSystem, and the From matrices map them back.
        /// </summary>
        protected Matrix ToLeftBeamTM { get; set; }
        protected Matrix ToRightBeamTM { get; set; }
        internal Matrix FromLeftBeamTM { get; set; }
        internal Matrix FromRightBeamTM { get; set; }
        internal bool Valid { get; set; }
        protected int LeftBeamIndex { get; set; }
        protected int RightBeamIndex { get; set; }
        protected OffshoreRingPlateData Data { get; set; }
        /// <summary>
        /// PlateRadius is the left beam's DimRalt entry when that is positive, else the shared
        /// Data.PlateRadius. GetEdgeIntersection uses it to reject crossings that lie too far from
        /// the left-beam origin.
        /// </summary>
        protected double PlateRadius { get; set; }
        protected Beam Column { get; set; }
        protected double B1 { get; set; }    // Half width of left beam
        protected double B2 { get; set; }    // Half width of right beam
        /// <summary>
        /// Column start point in left-beam (1) and right-beam (2) coordinates, with Z flattened to
        /// 0. Facet angles are measured around ColumnOrigin1, and the setout offsets are taken from
        /// the Y of these origins.
        /// </summary>
        protected Point ColumnOrigin1 { get; set; }
        protected Point ColumnOrigin2 { get; set; } 
        /// <summary>
        /// Facet chain in left-beam coordinates. It runs from the left beam's right-side setout
        /// point to the right beam's projected left-side point, or holds only edgeIntersection when
        /// the two tab edges cross before the arc.
        /// </summary>
        internal List<Point> FacetPoints { get; set; }
        /// <summary>
        /// TabSetoutPoint, TabEndFaceEndPoint and TabRightChamferEndPoint are in left-beam
        /// coordinates. TabEndPoint, TabEndFaceStartPoint and TabLeftChamferEndPoint are in
        /// right-beam coordinates. The chamfer points are null when that beam has no chamfer.
        /// </summary>
        internal Point TabSetoutPoint { get; set; }
        internal Point TabEndFaceEndPoint { get; set; }
        internal Point TabRightChamferEndPoint { get; set; }
        internal Point TabLeftChamferEndPoint { get; set; }
        internal Point TabEndFaceStartPoint { get; set; }
        internal Point TabEndPoint { get; set; }
        /// <summary>
        /// Added to parent.WeldingLugsCount by the starting, start-and-end and ending methods only
        /// after their plate inserts. CreateHalfSectorPlate adds it after its helper returns.
        /// </summary>
        internal int LugsInCorner { get; set; }
        /// <summary>
        /// These lists are added to plates without any transformation, so they must already hold
        /// final plate coordinates. They start empty in the constructor.
        /// </summary>
        protected List<ContourPoint> FullPlateOuterPoints { get; set; }
        protected List<ContourPoint> OuterPlate1Points { get; set; }
        protected List<ContourPoint> OuterPlate2Points { get; set; }
        protected List<ContourPoint> OuterPlate3Points { get; set; }
        /// <summary>
        /// Crossing of the two beams' tab edges in left-beam coordinates. It is null when the lines
        /// do not meet or meet beyond PlateRadius.
        /// </summary>
        Point edgeIntersection;
        /// <summary>
        /// Last point added to any plate by this corner, used to skip near-duplicates. It is reset
        /// only here in the constructor, so it carries over from one plate to the next.
        /// </summary>
        Point lastCornerPlatePoint = null;

        internal Corner(SpiderPlate parent, int leftBeamIndex, int rightBeamIndex)
        {
            this.parent = parent;
            Data = parent.Conn.Data;
            workPlaneHandler = parent.Conn.WorkPlaneHandler;
            LeftBeamIndex = leftBeamIndex;
            RightBeamIndex = rightBeamIndex;
            lastCornerPlatePoint = null;
            Valid = false;
            leftBeam = parent.Conn.Beams[leftBeamIndex];
            rightBeam = parent.Conn.Beams[rightBeamIndex];
            Column = parent.Conn.Column;
            // Must precede SetCommonPoints, because GetEdgeIntersection compares against
            // PlateRadius.
            PlateRadius = Data.DimRalt[leftBeamIndex] > 0 ? Data.DimRalt[leftBeamIndex] : Data.PlateRadius;
            // SetCommonPoints later recomputes FacetMinRadius with a larger minimum, which
            // replaces this value.
            SetFacetMinRadius();
            B1 = Utilities.BeamWidth(leftBeam) / 2;
            B2 = Utilities.BeamWidth(rightBeam) / 2;
            // Created before SetCommonPoints, which appends the facet chain to it.
            FacetPoints = new List<Point>();
            // The matrices must exist before ColumnOrigin and SetCommonPoints transform anything.
            // B1 and B2 and both column origins must also be set before SetCommonPoints uses them.
            SetBeamMatrices();
            ColumnOrigin1 = ColumnOrigin(ToLeftBeamTM);
            ColumnOrigin2 = ColumnOrigin(ToRightBeamTM);
            SetCommonPoints();
            FullPlateOuterPoints = new List<ContourPoint>();
            OuterPlate1Points = new List<ContourPoint>();
            OuterPlate2Points = new List<ContourPoint>();
            OuterPlate3Points = new List<ContourPoint>();
        }
        /// <summary>
        /// Builds a plate that follows the facets from the last one back to just past
        /// ShapeStartFacet, then goes to the shape start point and continues along
        /// OuterPlate2Points. With 5 facet points and ShapeStartFacet 1, it uses facets 4, 3 and 2.
        /// An empty OuterPlate2Points aborts the method.
        /// </summary>
        internal void CreateStartingSectorPlate()
        {
            if (OuterPlate2Points.Count < 1)
            {
                parent.Conn.GreenCone = false;
                return;
            }
            var leftPlate = InitialiseSectorPlate();
            for (var i = FacetPoints.Count - 1; i > parent.ShapeStartFacet; i--)                                // Outer left beam contour                                              
                AddContourPoint(leftPlate, FromLeftBeam(FacetPoints[i]), null);                                 // Left plate cut on a left beam tube
            AddContourPoint(leftPlate, parent.ShapeStartPoint, null);                                           // Join back to inner spider square hole
            foreach (var point in OuterPlate2Points)                                                              // Ccontinue outer contour
                AddContourPoint(leftPlate, point);
            // The boolean join and the lug count happen only for an inserted plate. A failed
            // insert just clears GreenCone.
            if (leftPlate.Insert())
            {
                AddPlateToParent(leftPlate);                                                                     // Outer contour cut on a matrix plate
                parent.WeldingLugsCount += LugsInCorner;
            }
            else
                parent.Conn.GreenCone = false;
        }
        /// <summary>
        /// Same pattern as the starting plate, but bounded at both ends. It goes from the shape end
        /// point, over facets ShapeEndFacet down to ShapeStartFacet+1, to the shape start point,
        /// then along OuterPlate3Points. It returns true only when the plate is inserted.
        /// </summary>
        internal bool CreateStartAndEndSectorPlate()
        {
            if (OuterPlate2Points.Count < 1)
            {
                parent.Conn.GreenCone = false;
                return false;
            }
            var leftPlate = InitialiseSectorPlate();
            AddContourPoint(leftPlate, parent.ShapeEndPoint, null);                                             // Join to inner spider square hole
            // For example, ShapeEndFacet 3 and ShapeStartFacet 1 add facets 3 and 2.
            for (var i = parent.ShapeEndFacet; i > parent.ShapeStartFacet; i--)
                AddContourPoint(leftPlate, FromLeftBeam(FacetPoints[i]), null);                                 // Left plate cut on a left beam tube
            AddContourPoint(leftPlate, parent.ShapeStartPoint, null);                                           // Join back to inner spider square hole
            foreach (var point in OuterPlate3Points)
                AddContourPoint(leftPlate, point);                                                              // Contour around a flange
            if (leftPlate.Insert())
            {
                AddPlateToParent(leftPlate);
                parent.WeldingLugsCount += LugsInCorner;
                return true;
            }
            parent.Conn.GreenCone = false;
            return false;
        }
        /// <summary>
        /// Goes from the shape end point down through facet 0 inclusive, then along
        /// OuterPlate1Points. It aborts when that list is empty.
        /// </summary>
        internal void CreateEndingSectorPlate() 
        {
            if (OuterPlate1Points.Count < 1)
            {
                parent.Conn.GreenCone = false;
                return;
            }
            var rightPlate = InitialiseSectorPlate();
            AddContourPoint(rightPlate, parent.ShapeEndPoint, null);                                            // Line back to inner spider square hole
            for (var i = parent.ShapeEndFacet; i >= 0; i--)
                AddContourPoint(rightPlate, FromLeftBeam(FacetPoints[i]), null);                                // Right plate cut on a left beam tube
            foreach (var point in OuterPlate1Points)
                AddContourPoint(rightPlate, point);                                                             // Contour around a flange
            if (rightPlate.Insert())
            {
                AddPlateToParent(rightPlate);
                parent.WeldingLugsCount += LugsInCorner;
            }
            else
                parent.Conn.GreenCone = false;
        }
        /// <summary>
        /// Uses the whole facet chain, last to first, then FullPlateOuterPoints. Neither list is
        /// checked for emptiness and no lugs are counted.
        /// </summary>
        internal void CreateFullSectorPlate()
        {
            var fullPlate = InitialiseSectorPlate();
            for (var i = FacetPoints.Count - 1; i >= 0; i--)
                AddContourPoint(fullPlate, FromLeftBeam(FacetPoints[i]), null);                                 // Left plate cut across 2 left beam tubes
            foreach (var point in FullPlateOuterPoints)
                AddContourPoint(fullPlate, point);                                                              // Contour around a flange
            if (fullPlate.Insert())
                AddPlateToParent(fullPlate);                                                                    // Cut across two beam tubes on a matrix plate
            else
                parent.Conn.GreenCone = false;
        }
        /// <summary>
        /// Uses exactly the points of CreateFullSectorPlate in reverse order: outer points last to
        /// first, then facets first to last. The contour is therefore wound the other way.
        /// </summary>
        internal void CreateCeeSectorPlate()
        {
            var ceePlate = InitialiseSectorPlate();
            for (var i = FullPlateOuterPoints.Count - 1; i >= 0; i--)
                AddContourPoint(ceePlate, FullPlateOuterPoints[i]);                                             // Contour around a flange
            foreach (var point in FacetPoints)
                AddContourPoint(ceePlate, FromLeftBeam(point), null);                                           // Left cut across one left beam tube
            if (ceePlate.Insert())
                AddPlateToParent(ceePlate);
            else
                parent.Conn.GreenCone = false;
        }
        /// <summary>
        /// When parent.Instance is 2, one plate runs from the shape end to the shape start.
        /// Otherwise a main plate and a separate outer plate are inserted. Both paths need the
        /// shape to start and end in facets.
        /// </summary>
        internal void CreateHalfSectorPlate()
        {
            var singleSidedPlate = InitialiseSectorPlate();
            if(parent.Instance == 2) 
                CreateSingleBeamPlateSinglePart(singleSidedPlate);  // Separate outer plate that starts and ends beyond the ridge in the same flange 
            else
                CreateSingleBeamPlateDoublePart(singleSidedPlate);
            parent.WeldingLugsCount += LugsInCorner;
        }
        /// <summary>
        /// These helpers convert between the current work plane and the beam-centred systems. A
        /// null point passes through as null, so optional tab points can be converted without
        /// checks.
        /// </summary>
        internal Point ToLeftBeam(Point point)
        { return point != null ? ToLeftBeamTM.Transform(point) : null; }
        internal Point ToRightBeam(Point point)
        { return point != null ? ToRightBeamTM.Transform(point) : null; }
        internal Point FromLeftBeam(Point point)
        { return point != null ? FromLeftBeamTM.Transform(point) : null; }
        internal Point FromRightBeam(Point point)
        { return point != null ? FromRightBeamTM.Transform(point) : null; }
        /// <summary>
        /// Converts right-beam coordinates to left-beam coordinates by going through the work
        /// plane.
        /// </summary>
        internal Point ToLeftBeamFromRightBeam(Point point)
        { return point != null ? ToLeftBeamTM.Transform(FromRightBeamTM.Transform(point)) : null; }
        internal Point ToRightBeamFromLeftBeam(Point point)
        { return point != null ? ToRightBeamTM.Transform(FromLeftBeamTM.Transform(point)) : null; }
        /// <summary>
        /// Appends to a point list, transforming through the matrix when one is given. Null points
        /// are ignored.
        /// </summary>
        protected void AddContourPoint(Matrix matrix, Point point, Chamfer chamfer, List<ContourPoint> pointList)
        {
            if (point == null)
                return;
            pointList.Add(matrix == null ? new ContourPoint(point, chamfer) : new ContourPoint(matrix.Transform(point), chamfer));
        }
        /// <summary>
        /// True when the tab edges cross at or beyond the facet start X, or when the facet end
        /// points are closer than four proximity tolerances in 2D.
        /// </summary>
        protected bool FacetRadiusTooSmall(Point facetEndPoint, Point facetStartPoint)
        {
            return (edgeIntersection != null && edgeIntersection.X >= facetStartPoint.X )
                || Utilities.Get2DDistance(facetStartPoint, facetEndPoint) < 4 * parent.ProximityTolerance;
        }
        /// <summary>
        /// Rebuilds the facet chain between the given points with the same subdivision as
        /// SetCommonPoints. The list is cleared first, so earlier facets are discarded.
        /// </summary>
        protected void SetFacetPoints(Point facetStartPoint, Point facetEndPoint)
        {
            FacetPoints.Clear();
            FacetPoints.Add(facetStartPoint);
            var xAngleRadsBetween2Points = Utilities.GetPositiveAngleBetweenArcPoints(facetStartPoint, facetEndPoint, ColumnOrigin1);
            var angleBetweenPoints = Utilities.RadToDeg(xAngleRadsBetween2Points);                               // Convert Radians to Degrees
            var pointsBetween = Math.Floor(angleBetweenPoints / 10);                                            // Number of additional Facet Points to be introduced
            // For example, 35 degrees gives 3 extra points spaced 8.75 degrees apart, 5 points in
            // all. Below 10 degrees no extra point is added.
            var angleBetween = xAngleRadsBetween2Points / (pointsBetween + 1);                                  // Angle between Facet Points
            for (var i = 0; i < pointsBetween; i++)
            {
                // Rotate between due to distored rectangle - shapes have same area but different perimiters
                var leftStartFaceStart = FromLeftBeam(facetStartPoint);
                double newX;
                double newY;
                Utilities.RotatePoint(angleBetween * (1 + i), leftStartFaceStart.X, leftStartFaceStart.Y, out newX, out newY);
                FacetPoints.Add(ToLeftBeam(new Point(newX, newY, 0)));
            }
            FacetPoints.Add(facetEndPoint);
        }
        /// <summary>
        /// Places each beam's outermost tab edge point onto the facet radius. It keeps the point's
        /// Y and sets X to the circle's X for that Y offset from the column origin. For example,
        /// radius 300 and offset 180 give X = sqrt(90000 - 32400) = 240. The right-beam result is
        /// returned through facetEndPoint in left-beam coordinates. Math.Sqrt yields NaN if an
        /// offset exceeds the radius.
        /// </summary>
        protected Point GetFacetSetoutPoints(double radius, out Point facetEndPoint)
        {
            // Project each beam's TabEnd onto facet radius, ColumnOrigin1 on the left beam and ColumnOrigin2 on the right beam, X = 0 (degrees should be equal)
            var xRightSetout = ((TabRightChamferEndPoint ?? TabEndFaceEndPoint).Y - ColumnOrigin1.Y);
            var xDecSetout = Math.Sqrt(radius * radius - xRightSetout * xRightSetout);
            var rightSetoutPoint = new Point(xDecSetout, (TabRightChamferEndPoint ?? TabEndFaceEndPoint).Y, 0);   // In left beam TM
            var xLeftSetout = ((TabLeftChamferEndPoint ?? TabEndFaceStartPoint).Y - ColumnOrigin2.Y);
            var leftDecSetout = Math.Sqrt(radius * radius - xLeftSetout * xLeftSetout);
            facetEndPoint = ToLeftBeamFromRightBeam(new Point(leftDecSetout, (TabLeftChamferEndPoint ?? TabEndFaceStartPoint).Y, 0));
            return rightSetoutPoint;
        }
        /// <summary>
        /// Two plates: the main plate, built like CreateStartingSectorPlate on the given plate, and
        /// an outer plate, built like CreateEndingSectorPlate. The outer plate is attempted only
        /// after the main one inserts.
        /// </summary>
        void CreateSingleBeamPlateDoublePart(ContourPlate plate)
        {
            if (parent.ShapeStartsIn != SpiderPlate.Location.Facets || parent.ShapeEndsIn != SpiderPlate.Location.Facets)
            {
                parent.Conn.GreenCone = false;
                return;
            }
            for (var i = FacetPoints.Count - 1; i > parent.ShapeStartFacet; i--)                                // THIS IS THE MAIN LEFT PLATE
                AddContourPoint(plate, FromLeftBeam(FacetPoints[i]), null);                                     // Outer left beam contour
            AddContourPoint(plate, parent.ShapeStartPoint, null);                                               // Join back to inner spider square hole
            foreach (var point in OuterPlate2Points)                                                            // Contour around right flange
                AddContourPoint(plate, point);
            if(!plate.Insert())
            {
                parent.Conn.GreenCone = false;
                return;
            }
            AddPlateToParent(plate);
            {
                var outerPlate = InitialiseSectorPlate();
                AddContourPoint(outerPlate, parent.ShapeEndPoint, null);                                        // Contour is counterclockwise around a facet disc
                for (var i = parent.ShapeEndFacet; i >= 0; i--)
                    AddContourPoint(outerPlate, FromLeftBeam(FacetPoints[i]), null);                            // Contour across a left beam tube
                foreach (var point in OuterPlate1Points)
                    AddContourPoint(outerPlate, point);                                                         // Contour around left flange
                if(!outerPlate.Insert())
                {
                    parent.Conn.GreenCone = false;
                    return;
                }
                AddPlateToParent(outerPlate);
            }
        }
        /// <summary>
        /// A single plate built like CreateStartAndEndSectorPlate, bounded by the shape end and
        /// start points and closed along OuterPlate3Points.
        /// </summary>
        void CreateSingleBeamPlateSinglePart(ContourPlate plate)
        {
            if (parent.ShapeStartsIn != SpiderPlate.Location.Facets || parent.ShapeEndsIn != SpiderPlate.Location.Facets)
            {
                parent.Conn.GreenCone = false;
                return;
            }
            AddContourPoint(plate, parent.ShapeEndPoint, null);                                                 // Line back to inner spider square hole
            for (var i = parent.ShapeEndFacet; i > parent.ShapeStartFacet; i--)
                AddContourPoint(plate, FromLeftBeam(FacetPoints[i]), null);                                     // Right plate cut on a left beam tube
            AddContourPoint(plate, parent.ShapeStartPoint, null);                                               // Join back to inner spider square hole
            foreach (var point in OuterPlate3Points)
                AddContourPoint(plate, point);                                                                  // Contour around left flange
            if (!plate.Insert())
            {
                parent.Conn.GreenCone = false;
                return;
            }
            AddPlateToParent(plate);                                                                             // Cut across one beam tube on a matrix plate
        }
        /// <summary>
        /// Gives the column axis position in a beam-centred plane. The column start is flattened to
        /// Z 0 before the transform, and the result is flattened again.
        /// </summary>
        Point ColumnOrigin(Matrix toBeamTM)
        {
            Column.Select();                                                                                     // Must selecte the column to update it's coordinate system
            var startPoint = toBeamTM.Transform(new Point(Column.StartPoint.X, Column.StartPoint.Y, 0));
            startPoint.Z = 0;
            return startPoint;
        }
        /// <summary>
        /// Merges the inserted sector plate into parent.InnerSpiderPlate with a boolean add. The
        /// result of the boolean insert is not checked.
        /// </summary>
        void AddPlateToParent(ContourPlate plate)
        {
            var boolean = new BooleanPart
            {
                Type = BooleanPart.BooleanTypeEnum.BOOLEAN_ADD,
                Father = parent.InnerSpiderPlate
            };
            boolean.SetOperativePart(plate);
            boolean.Insert();
        }
        /// <summary>
        /// Creates an uninserted plate with part, assembly, material and profile taken from Data.
        /// The profile string is PlateProfileName followed directly by PlateThickness, and the
        /// plate is centred on its contour in depth.
        /// </summary>
        ContourPlate InitialiseSectorPlate()
        {
            var d = Data;
            var plate = new ContourPlate
            {
                PartNumber = { Prefix = d.PlatePrefix, StartNumber = d.PlateStartNo },
                Name = d.PlateName, Class = "BlOpCl",
                AssemblyNumber = { Prefix = d.AssemblyPrefix, StartNumber = d.AssemblyStartNo },
                Finish = d.Finish,
                Material = { MaterialString = d.PlateMaterial },
                Profile = { ProfileString = d.PlateProfileName + d.PlateThickness },
                Position = { Depth = Position.DepthEnum.MIDDLE }
            };
            return plate;
        }
        void SetFacetMinRadius()
        {
            var colMinFacetRadius = (Data.ColumnDiameter / 2) + (Math.Max(Data.Gap, 0) + 10); // 10mm is to avoid clashing with the joining plate
            // Dividing by a cosine below 1 enlarges the radius. A straight facet between two arc
            // points dips inward to radius times the cosine of half its angle.
            FacetMinRadius = colMinFacetRadius / Math.Cos(0.17453292519943295);
        }
        protected double FacetMinRadius { get; set; }
        /// <summary>
        /// Used for outer points. Snapping and the Z assignment modify the passed ContourPoint
        /// itself, so the objects stored in the outer lists change too.
        /// </summary>
        void AddContourPoint(ContourPlate plate, ContourPoint point)
        {
            if (plate == null || point == null)
                return;
            if (Utilities.TooClose(point, parent.ShapeStartPoint, parent.ProximityTolerance))                   // Snap start points to spider plate square hole
            {
                point.X = parent.ShapeStartPoint.X;
                point.Y = parent.ShapeStartPoint.Y;
            }
            if (Utilities.TooClose(point, parent.ShapeEndPoint, parent.ProximityTolerance))                     // Snap end points to spider plate square hole
            {
                point.X = parent.ShapeEndPoint.X;
                point.Y = parent.ShapeEndPoint.Y;
            }
            if (Utilities.TooClose(point, lastCornerPlatePoint, parent.ProximityTolerance))                     // Don't add points that are too close                                      
                return;
            point.Z = parent.Height;
            plate.AddContourPoint(point);
            lastCornerPlatePoint = point;
        }
        /// <summary>
        /// Used for facet and shape points. A snapped point is replaced by a new Point, so the Z
        /// assignment does not alter parent.ShapeStartPoint or ShapeEndPoint when they are passed
        /// in.
        /// </summary>
        void AddContourPoint(ContourPlate plate, Point point, Chamfer chamfer)
        {
            if(plate == null || point == null)
                return;
            if (Utilities.TooClose(point, parent.ShapeStartPoint, parent.ProximityTolerance))                   // Snap start points to spider plate square hole
                point = new Point(parent.ShapeStartPoint.X, parent.ShapeStartPoint.Y, 0);
            if (Utilities.TooClose(point, parent.ShapeEndPoint, parent.ProximityTolerance))                     // Snap end points to spider plate square hole
                point = new Point(parent.ShapeEndPoint.X, parent.ShapeEndPoint.Y, 0);
            if (Utilities.TooClose(point, lastCornerPlatePoint, parent.ProximityTolerance))                     // Don't add points that are too close
                return;
            point.Z = parent.Height;
            var contourPoint = new ContourPoint(point, chamfer);
            plate.AddContourPoint(contourPoint);
            lastCornerPlatePoint = point;
        }
        /// <summary>
        /// Builds both directions for each beam from one coordinate system, so a To and From pair
        /// always invert each other.
        /// </summary>
        void SetBeamMatrices()
        {
            var leftBeamCentreSystem = GetBeamCentredSystem(leftBeam);
            ToLeftBeamTM = MatrixFactory.ToCoordinateSystem(leftBeamCentreSystem);
            FromLeftBeamTM = MatrixFactory.FromCoordinateSystem(leftBeamCentreSystem);
            var rightBeamCentreSystem = GetBeamCentredSystem(rightBeam);
            ToRightBeamTM = MatrixFactory.ToCoordinateSystem(rightBeamCentreSystem);
            FromRightBeamTM = MatrixFactory.FromCoordinateSystem(rightBeamCentreSystem);
        }
        /// <summary>
        /// The X axis is the beam axis scaled by Utilities.Direction. The Y axis is the negated
        /// cross product with the column's X axis, so the XY plane contains the beam axis and the
        /// column axis.
        /// </summary>
        CoordinateSystem GetBeamCentredSystem(Beam beam)
        {
            var direction = Utilities.Direction(beam);
            var ax = beam.GetCoordinateSystem().AxisX * direction;
            var xVector = Column.GetCoordinateSystem().AxisX;
            var ay = -1 * Vector.Cross(ax, xVector);
            var newCs = new CoordinateSystem(beam.GetCoordinateSystem().Origin, ax, ay);
            var newCsMatrix = MatrixFactory.FromCoordinateSystem(newCs);
            // The work plane is switched temporarily so that Column's points and the beam solid
            // are read in the new system. It is restored before returning, or later geometry would
            // be read in the wrong plane.
            var currentPlane = workPlaneHandler.GetCurrentTransformationPlane();
            workPlaneHandler.SetCurrentTransformationPlane(new TransformationPlane(newCs));
            Column.Select();
            var solid = beam.GetSolid();
            // The new origin lies at the column end's X along the beam axis, at the top of the
            // beam solid. It is converted back to work-plane coordinates with the matrix taken
            // before the origin moved.
            var originBeam = new Point(Column.EndPoint.X, 0, solid.MaximumPoint.Z);
            newCs.Origin = newCsMatrix.Transform(originBeam);
            workPlaneHandler.SetCurrentTransformationPlane(currentPlane);
            return newCs;
        }
        /// <summary>
        /// Sets the tab edge points of both beams, finds where the edges cross, then either stores
        /// that crossing as the only facet point or builds the facet arc between the two setout
        /// points.
        /// </summary>
        void SetCommonPoints()
        {
            var d = Data;
            var i = LeftBeamIndex;
            var j = RightBeamIndex;
            // Create shared set-out points for Inner and Outer Spider Plates and last Facet Points
            TabSetoutPoint = new Point(d.DimL[i], 0, 0);
            // Without a chamfer (DimT 0 or less) the edge sits at B1 + DimE. With one it sits at
            // B1 and the chamfer reaches out to B1 + DimE. For example, B1 100, DimE 20, DimL 400
            // and DimT 30 give end face end (400, 100) and chamfer end (370, 120).
            TabEndFaceEndPoint = new Point(d.DimL[i], d.DimT[i] <= 0 ?  B1 + d.DimE[i] : B1, 0);
            TabRightChamferEndPoint = d.DimE[i] > 0 && d.DimT[i] > 0 ? 
                new Point(TabEndFaceEndPoint.X - d.DimT[i], TabEndFaceEndPoint.Y + d.DimE[i], 0) : null;
            TabEndPoint = new Point(d.DimL[j], 0, 0);
            TabEndFaceStartPoint = new Point(d.DimL[j], d.DimT[j] <= 0 ? -(B2 + d.DimE[j]) : -B2, 0);
            TabLeftChamferEndPoint = d.DimE[j] > 0 && d.DimT[j] > 0 ?
                new Point(TabEndFaceStartPoint.X - d.DimT[j], TabEndFaceStartPoint.Y - d.DimE[j], 0) : null;
            GetEdgeIntersection();
            // Whenever DimE is positive, these two terms equal the Y offsets that
            // GetFacetSetoutPoints squares. The radius therefore exceeds them and its square roots
            // stay real.
            var colRadiusMin = Math.Max(Data.ColumnDiameter / 2, B2 + d.DimE[j] + ColumnOrigin2.Y);
            colRadiusMin = Math.Max(colRadiusMin, (B1 + d.DimE[i] - ColumnOrigin1.Y));
            var colMinFacetRadius = colRadiusMin + (Math.Max(Data.Gap, 0) + 10); // 10mm is to avoid clashing with the joining plate
            FacetMinRadius = colMinFacetRadius / Math.Cos(0.17453292519943295);
            Point lastFacetEndPoint;                                                                            // Projection of left tab point onto the facet arc.
            var facetStartPoint = GetFacetSetoutPoints(FacetMinRadius, out lastFacetEndPoint);
            // When the edges meet no nearer the column than the setout point, the arc would be cut
            // off, so the crossing alone forms the facet chain.
            if (edgeIntersection != null && edgeIntersection.X >= facetStartPoint.X)
            {
                FacetPoints.Add(edgeIntersection);
                return;
            }
            FacetPoints.Add(facetStartPoint);
            var xAngleRadsBetween2Points = Utilities.GetPositiveAngleBetweenArcPoints(facetStartPoint, lastFacetEndPoint, ColumnOrigin1);
            var angleBetweenPoints = Utilities.RadToDeg(xAngleRadsBetween2Points);                              // Convert Radians to Degrees
            var pointsBetween = Math.Floor(angleBetweenPoints / 10);                                            // Number of additional Facet Points to be introduced
            var angleBetween = xAngleRadsBetween2Points / (pointsBetween + 1);                                  // Angle between Facet Points
            for (var k = 0; k < pointsBetween; k++)
            {
                // Rotate between due to distored rectangle - shapes have same area but different perimiters
                var leftFacetPoint = FromLeftBeam(facetStartPoint);
                double newX;
                double newY;
                Utilities.RotatePoint(angleBetween * (1 + k), leftFacetPoint.X, leftFacetPoint.Y, out newX, out newY);
                FacetPoints.Add(ToLeftBeam(new Point(newX, newY, 0)));
            }
            FacetPoints.Add(lastFacetEndPoint);                                                                 // Add lastFacetEndPoint at the end
        }
        /// <summary>
        /// Both tab edges are extended parallel to their beam axes back to X 0. The right beam's
        /// edge is mapped into left-beam coordinates, and their crossing is taken from
        /// Intersection.LineToLine.
        /// </summary>
        void GetEdgeIntersection()
        {
            // Edges are projected on the axisX of the left beam can be an extreme case of one beam smaller than
            // another, so that the Edges intersect before the facet
            var faceStart = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            var faceEnd = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            faceEnd.X = 0;
            var facestart = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            var faceend = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            faceend.X = 0;
            facestart = ToLeftBeamFromRightBeam(facestart);
            faceend = ToLeftBeamFromRightBeam(faceend);
            var intersect = Intersection.LineToLine(new Line(facestart, faceend), new Line(faceStart, faceEnd));
            edgeIntersection = intersect == null ? null : new Point(intersect.Point1) { Z = 0 };
            // A crossing farther than PlateRadius from the left-beam origin is discarded, so it
            // cannot replace the facet arc.
            if (edgeIntersection != null
                && Utilities.Get2DDistance(
                    new Point(0, 0, 0), edgeIntersection)
                              > PlateRadius)
                edgeIntersection = null;
        }
    }
}
