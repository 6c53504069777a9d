/*
 * Builds one spider plate of a ring plate connection. For each pair of neighbouring beams it makes
 * a Corner sector, joins the sectors' tab and facet points into one Tekla ContourPlate and inserts
 * it. After that it adds the corner plates and cuts the column hole. With SplitPlate 0 the contour
 * runs through every sector. Otherwise two rays from the joint origin, set by AngleADegrees and
 * DimEt, bound the piece, and Instance picks which of the two pieces is built. The ray search
 * fills the shapeStart/shapeEnd fields and Shape* properties, which the contour builders and
 * CreateSplitPlateCornerPlates read afterwards, so it must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Point = Tekla.Structures.Geometry3d.Point;

namespace OffshoreRingPlateConn
{
    /// <summary>
    /// Owns the sector list and the cut-ray results for one plate instance; all work happens in the
    /// constructor.
    /// </summary>
    internal class SpiderPlate
    {
        #region Enumerators

        /// <summary>
        /// Where a cutting ray crosses a sector outline: the left beam's tab, the right beam's tab
        /// or the facet chain; None is the value before any crossing is recorded.
        /// </summary>
        internal enum Location
        {
            None,
            LeftBeam,
            RightBeam,
            Facets
        }

        #endregion

        #region Fields

        /// <summary>
        /// One Corner per neighbouring beam pair, in beam order. In the split multi-sector path
        /// SetPartialPlatePoints appends the list to itself, so indices up to twice the sector
        /// count stay valid and wrap round the column.
        /// </summary>
        private readonly List<Corner> sectors;

        /// <summary>
        /// Last point actually added to the contour; AddPoint drops a new point lying within
        /// ProximityTolerance of it.
        /// </summary>
        private Point lastInnerPlatePoint;
        /// <summary>
        /// Set once the start ray has a crossing; the sector index and tab face (0, 1 or 2,
        /// numbered as in the intersection methods) are stored with it.
        /// </summary>
        private bool shapeStarted;
        private int shapeStartSector;
        private int shapeStartFace;

        /// <summary>
        /// Same as the start fields, for the end ray.
        /// </summary>
        private bool shapeEnded;
        private int shapeEndSector;
        private int shapeEndFace;

        /// <summary>
        /// Ray angles in radians, written by GetCuttingLinePoints.
        /// </summary>
        private double cutStartAngle;
        private double cutEndAngle;

        #endregion

        #region Constructor

        /// <summary>
        /// Plate's constructor. Creates the spider plate, its corner plates and cuts the column hole
        /// </summary>
        /// <param name="conn">Parent connection object</param>
        /// <param name="instance">Instance to construct</param>
        /// <param name="flangeTopOrBot">Which flange to attach the spider plate to</param>
        /// <param name="weldingLugsCreated">If welding lugs were created for weldTab corner options</param>
        internal SpiderPlate(
            RingPlateConnection conn,
            int instance,
            string flangeTopOrBot,
            out bool weldingLugsCreated)
        {
            Conn = conn;
            Instance = instance;

            sectors = new List<Corner>();
            // Only used as the length of the cutting rays drawn from the origin in
            // GetCuttingLinePoints.
            OuterRadius = 50000;
            // Stays 0 until the first corner is built and CreateCornerObject replaces it via
            // GetSegmentPointsHeight.
            Height = 0;

            InnerSpiderPlate = null;
            lastInnerPlatePoint = null;
            WeldingLugsCount = 0;
            // Distance under which AddPoint treats two contour points as the same and skips the
            // second.
            ProximityTolerance = 1.5;

            // With weld tabs enabled two lugs are expected; with them off the expected count is 0.
            var weldingLugExpectedCount = conn.Data.CreateWeldTabs ? 2 : 0;

            for (var leftBeamIndex = 0; leftBeamIndex < conn.Beams.Count; leftBeamIndex++)
            {
                // The last beam pairs with beam 0. With 3 beams the pairs are (0,1), (1,2), (2,0);
                // a single beam pairs with itself as (0,0).
                var rightBeamIndex = leftBeamIndex + 1 < conn.Beams.Count() ? leftBeamIndex + 1 : 0;

                // Reset before every corner so each one starts from the joint's plane, whatever an
                // earlier corner left set.
                Conn.SetToJointTransformationPlane();

                var sector = CreateCornerObject(leftBeamIndex, rightBeamIndex, flangeTopOrBot);

                // A corner with no valid shape stops construction: no plate is inserted, but the
                // out flag must still be assigned on this path.
                if (sector == null)
                {
                    weldingLugsCreated = WeldingLugsCount >= weldingLugExpectedCount;
                    return;
                }

                sectors.Add(sector);
            }

            Conn.SetToJointTransformationPlane();

            // Corner plates and the column hole are only made when the contour plate was inserted,
            // since the hole cut needs InnerSpiderPlate.
            if (CreateSpiderPlate())
            {
                CreateCornerPlates();

                ColumnHoleCutter.CutHole(Conn, InnerSpiderPlate);
            }

            weldingLugsCreated = WeldingLugsCount >= weldingLugExpectedCount;
        }

        #endregion

        #region Spider Plate Properties

        internal RingPlateConnection Conn { get; set; }

        internal int Instance { get; set; }

        internal double OuterRadius { get; set; }

        /// <summary>
        /// Z given to every contour point by AddPoint and AddFixedPoint.
        /// </summary>
        internal double Height { get; set; }

        /// <summary>
        /// Null until the contour plate is inserted successfully.
        /// </summary>
        internal ContourPlate InnerSpiderPlate { get; set; }

        internal int WeldingLugsCount { get; set; }

        #region Composite Plate Properties

        /// <summary>
        /// Index of the facet segment (its first point) crossed by the start ray; the 2 variants
        /// are only written when the intersection methods run with firstCut false.
        /// </summary>
        internal int ShapeStartFacet { get; set; }
        internal int ShapeStartFacet2 { get; set; }
        internal int ShapeEndFacet { get; set; }
        internal int ShapeEndFacet2 { get; set; }

        /// <summary>
        /// Crossing points of the rays with the sector outlines, added to the contour as fixed
        /// vertices.
        /// </summary>
        internal Point ShapeStartPoint { get; set; }
        internal Point ShapeStartPoint2 { get; set; }
        internal Point ShapeEndPoint { get; set; }
        internal Point ShapeEndPoint2 { get; set; }

        internal double ProximityTolerance { get; set; }

        /// <summary>
        /// Set by the intersection methods; SetPartialPlatePoints and CreateSplitPlateCornerPlates
        /// branch on them.
        /// </summary>
        internal Location ShapeStartsIn { get; set; }

        internal Location ShapeEndsIn { get; set; }

        #endregion

        #endregion

        #region Creating Plate Pieces

        /// <summary>
        /// A one-piece plate over a single sector gets the C-shaped corner plate; with more sectors
        /// each gets a full plate. Split plates delegate to CreateSplitPlateCornerPlates.
        /// </summary>
        private void CreateCornerPlates()
        {
            if (Conn.Data.SplitPlate == 0)
            {
                if (sectors.Count == 1)
                {
                    sectors[0].CreateCeeSectorPlate();
                }
                else
                {
                    foreach (var sector in sectors)
                        sector.CreateFullSectorPlate();
                }
            }
            else
            {
                CreateSplitPlateCornerPlates();
            }
        }

        /// <summary>
        /// Relies on the shape fields from AddTwoPiecePlatePoints and on sectors having been
        /// doubled by SetPartialPlatePoints.
        /// </summary>
        private void CreateSplitPlateCornerPlates()
        {
            if (Conn.Beams.Count == 1 && shapeStartSector == shapeEndSector)
            {
                sectors[0].CreateHalfSectorPlate();
                return;
            }

            //Add another sector to cover end on to start
            if (shapeEndSector < shapeStartSector || (Instance == 1 && shapeStartSector == shapeEndSector))
            {
                // sectors is already doubled here, so Count / 2 is the original count. Example: 4
                // sectors (list of 8), start 3, end 1 gives end 5, and the loop visits 3, 4, 5,
                // which are sectors 3, 0, 1.
                shapeEndSector += sectors.Count / 2;
            }

            // A start inside the right beam's tab gives the start sector no corner plate, so the
            // walk begins one sector later.
            var startFrom = ShapeStartsIn == Location.RightBeam ? shapeStartSector + 1 : shapeStartSector;
            // Likewise an end inside the left beam's tab drops the end sector; Math.Max keeps the
            // index from going below 0.
            var finishAt = ShapeEndsIn == Location.LeftBeam ? Math.Max(0, shapeEndSector - 1) : shapeEndSector;

            for (var sectorIndex = startFrom; sectorIndex <= finishAt; sectorIndex++)
            {
                var sector = sectors[sectorIndex];

                // A sector cut by the start ray through its facets gets a partial plate; when the
                // end ray also crosses its facets (only checked for Instance 2) one plate covers
                // both cuts.
                if (sectorIndex == shapeStartSector && ShapeStartsIn == Location.Facets)
                {
                    if (sectorIndex == shapeEndSector && ShapeEndsIn == Location.Facets && Instance == 2)
                        sector.CreateStartAndEndSectorPlate();
                    else
                        sector.CreateStartingSectorPlate();
                }
                else if (sectorIndex == shapeEndSector && ShapeEndsIn == Location.Facets)
                {
                    sector.CreateEndingSectorPlate();
                }
                else if (sectorIndex != shapeStartSector && sectorIndex != shapeEndSector || 
                    (sectorIndex == shapeEndSector && ShapeEndsIn == Location.RightBeam) || 
                    (sectorIndex == shapeStartSector && ShapeStartsIn == Location.LeftBeam))
                {
                    sector.CreateFullSectorPlate();
                }
            }
        }

        #endregion

        #region Creating Spider Plate Outline

        /// <summary>
        /// Returns false when the rays find no crossings or Tekla refuses the insert;
        /// InnerSpiderPlate is set only on success.
        /// </summary>
        private bool CreateSpiderPlate()
        {
            var data = Conn.Data;

            var spiderPlate = InitialiseSpiderPlate();

            if (data.SplitPlate == 0)
            {
                AddOnePiecePlatePoints(spiderPlate);
            }
            else
            {
                if (!AddTwoPiecePlatePoints(spiderPlate, data))
                {
                    return false;
                }
            }

            if (!spiderPlate.Insert()) return false;

            InnerSpiderPlate = spiderPlate;

            return true;
        }

        /// <summary>
        /// Only the flags and ray geometry are gathered here; SetPartialPlatePoints then turns them
        /// into contour points.
        /// </summary>
        private bool AddTwoPiecePlatePoints(ContourPlate spiderPlate, OffshoreRingPlateData data)
        {
            shapeStarted = false;

            Point cutStartPoint, cutEndPoint;
            GetCuttingLinePoints(data, out cutStartPoint, out cutEndPoint);

            var sectorNo = 0;
            foreach (var sector in sectors)
            {
                // Each checker returns at once after a crossing is stored, so the first sector in
                // list order with a hit wins. Within a sector, facets are tried before the left
                // and right tabs.
                if (!shapeStarted) GetShapeStart(true, cutStartPoint, sectorNo, sector);
                if (!shapeEnded) GetShapeEnd(true, cutEndPoint, sectorNo, sector);

                sectorNo++;
            }

            // A ray that crosses no sector outline leaves no valid piece, and the plate is not
            // built.
            if (!shapeStarted || !shapeEnded) return false;

            SetPartialPlatePoints(spiderPlate);

            return true;
        }

        private void AddOnePiecePlatePoints(ContourPlate spiderPlate)
        {
            foreach (var sector in sectors)
            {
                AddAllSectorPoints(spiderPlate, sector);
            }
        }

        private ContourPlate InitialiseSpiderPlate()
        {
            var data = Conn.Data;

            // Instance 1 uses Class, any other instance Class2, so the two halves of a split plate
            // can be told apart.
            var plateClass = Instance == 1 ? data.Class : data.Class2;

            // Depth MIDDLE puts the contour on the plate's mid-plane, which is why
            // GetSegmentPointsHeight subtracts half the plate thickness. The profile string is
            // name plus thickness, e.g. PL and 20 give PL20.
            var spiderPlate = new ContourPlate
            {
                PartNumber =
                {
                    Prefix = data.PlatePrefix,
                    StartNumber = data.PlateStartNo
                },
                Name = data.PlateName,
                Class = plateClass,
                AssemblyNumber =
                {
                    Prefix = data.AssemblyPrefix,
                    StartNumber = data.AssemblyStartNo
                },
                Finish = data.Finish,
                Material =
                {
                    MaterialString = data.PlateMaterial
                },
                Profile =
                {
                    ProfileString = data.PlateProfileName + data.PlateThickness
                },
                Position =
                {
                    Depth = Position.DepthEnum.MIDDLE
                }
            };

            return spiderPlate;
        }

        /// <summary>
        /// Tries the facet chain first, then the left and right beam tabs, in the same order as
        /// GetShapeStart.
        /// </summary>
        private void GetShapeEnd(bool firstCut, Point cutEndPoint, int sectorNo, Corner sector)
        {
            EndPointInFacet(firstCut, sector, sectorNo, cutEndPoint);

            EndPointInLeftBeamTab(firstCut, sector, sectorNo, cutEndPoint);

            EndPointInRightBeamTab(firstCut, sector, sectorNo, cutEndPoint);
        }

        private void GetShapeStart(bool firstCut, Point cutStartPoint, int sectorNo, Corner sector)
        {
            StartPointInFacet(firstCut, sector, sectorNo, cutStartPoint);

            StartPointInLeftBeamTab(firstCut, sector, sectorNo, cutStartPoint);

            StartPointInRightBeamTab(firstCut, sector, sectorNo, cutStartPoint);
        }

        private void GetCuttingLinePoints(OffshoreRingPlateData data, out Point startPoint, out Point endPoint)
        {
            // The two rays are roughly 180 degrees apart; Instance 1 runs from AngleA+180 to
            // AngleA, Instance 2 from AngleA to AngleA-180.
            var startAngle = Instance == 1 ? data.AngleADegrees + 180 : data.AngleADegrees;
            var endAngle = Instance == 1 ? data.AngleADegrees : data.AngleADegrees - 180;

            // DimEt over the radius turns an arc length into an angle in radians. Example: DimEt
            // 10 and radius plus DimEy 500 give 0.02 rad, by which each ray is turned toward the
            // other.
            var deltaAngle = data.DimEt / (Conn.Data.PlateRadius + Conn.Data.DimEy);
            cutStartAngle = Utilities.DegToRad(startAngle) - deltaAngle;
            cutEndAngle = Utilities.DegToRad(endAngle) + deltaAngle;

            // Each ray ends at the point OuterRadius along X rotated by its angle; its start is
            // the origin, used by the intersection methods.
            startPoint = Utilities.RotatedPoint(cutStartAngle, new Point(OuterRadius, 0, 0));
            endPoint = Utilities.RotatedPoint(cutEndAngle, new Point(OuterRadius, 0, 0));
        }

        /// <summary>
        /// Walks one sector in contour order: the left tab's end face and chamfer, all facets, then
        /// the right tab's chamfer and end face. Null chamfer points are skipped by AddPoint.
        /// </summary>
        private void AddAllSectorPoints(ContourPlate plate, Corner sector)
        {
            AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);

            AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);

            foreach (var facetPoint in sector.FacetPoints)
            {
                AddPoint(plate, sector.FromLeftBeamTM, facetPoint, null);
            }

            AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);

            AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
        }

        private void SetPartialPlatePoints(ContourPlate spiderPlate)
        {
            Corner sector;

            // A single beam has one sector holding both crossings, handled by its own builder.
            if (sectors.Count == 1)
            {
                sector = sectors[0];

                SetSingleBeamPlatePoints(spiderPlate, sector);

                return;
            }

            // Appending the list to itself lets the loop walk past the last sector and back to the
            // first without modulo arithmetic.
            sectors.AddRange(sectors);
            var finishAt = shapeEndSector;

            //Add another sector to cover end on to start
            if (shapeEndSector < shapeStartSector || (Instance == 1 && shapeStartSector == shapeEndSector))
            {
                // Same wrap as in CreateSplitPlateCornerPlates; Count / 2 is the original sector
                // count after doubling.
                finishAt = shapeEndSector + sectors.Count / 2;
            }

            var startSet = false;

            for (var sectorIndex = shapeStartSector; sectorIndex <= finishAt; sectorIndex++)
            {
                sector = sectors[sectorIndex];

                // The first sector visited holds the start crossing; if it is also the last, one
                // method handles both crossings.
                if (!startSet)
                {
                    if (sectorIndex == finishAt)
                        AddStartAndEndSectorPoints(spiderPlate, sector);
                    else
                        AddStartSectorPoints(spiderPlate, sector);
                    startSet = true;
                    continue;
                }

                if (sectorIndex < finishAt)
                    AddAllSectorPoints(spiderPlate, sector);
                else if (sectorIndex == finishAt)
                {
                    AddEndSectorPoints(spiderPlate, sector);

                    break;
                }
            }

            // With DimEt 0 the two rays are exactly opposite, so the origin already lies on the
            // straight edge from ShapeEndPoint back to ShapeStartPoint. With an offset the rays
            // meet at an angle, and the origin must become a vertex.
            if (Conn.Data.SplitPlate == 1 && Math.Abs(Conn.Data.DimEt) > 0)
            {
                AddPoint(spiderPlate, null, new Point(0, 0, 0), null);
            }
        }

        /// <summary>
        /// Handles a single sector that holds both crossings; the start point is always the first
        /// vertex.
        /// </summary>
        private void SetSingleBeamPlatePoints(ContourPlate plate, Corner sector)
        {
            AddFixedPoint(plate, null, ShapeStartPoint, null);

            // The left and right beam branches add ShapeEndPoint themselves and return, so they
            // skip the end point and origin handling at the bottom of this method.
            if (ShapeStartsIn == Location.LeftBeam)
            {
                AddPointsForSingleBeamPlateStartingInLeftBeam(plate, sector);
                return;
            }
            else if (ShapeStartsIn == Location.RightBeam)
            {
                AddPointsForSingleBeamPlateStartingInRightBeam(plate, sector);
                return;
            }
            else
            {
                if (ShapeEndsIn == Location.Facets)
                {
                    AddPointsForSingleBeamPlateEndingInFacets(plate, sector);
                }
                else
                {
                    // Start and end fall on different parts of the outline, so the facets after
                    // the start segment are all part of the piece.
                    for (var fIndex = ShapeStartFacet + 1; fIndex < sector.FacetPoints.Count; fIndex++)
                    {
                        AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                    }

                    if (ShapeEndsIn == Location.RightBeam)
                    {
                        AddPointsForSingleBeamPlateEndingInRightBeam(plate, sector);
                    }
                    else if (ShapeEndsIn == Location.LeftBeam)
                    {
                        AddPointsForSingleBeamPlateEndingInLeftBeam(plate, sector);
                    }
                }
            }

            AddFixedPoint(plate, null, ShapeEndPoint, null);

            // Same origin vertex as in SetPartialPlatePoints, but here only for an offset over
            // 0.3.
            if (Conn.Data.SplitPlate == 1 && Math.Abs(Conn.Data.DimEt) > 0.3)
            {
                AddPoint(plate, null, new Point(0, 0, 0), null);
            }
        }

        /// <summary>
        /// Adds the right tab points, then repeats them for faces 1 and 2; AddPoint's proximity
        /// check drops repeats that land on the last point.
        /// </summary>
        private void AddPointsForSingleBeamPlateEndingInLeftBeam(ContourPlate plate, Corner sector)
        {
            AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);

            AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);

            if (shapeEndFace == 1)
            {
                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
            }
            else if (shapeEndFace == 2)
            {
                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);

                AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
            }
        }

        /// <summary>
        /// Face 1 needs only the chamfer end before ShapeEndPoint; face 2 also needs the end face
        /// start.
        /// </summary>
        private void AddPointsForSingleBeamPlateEndingInRightBeam(ContourPlate plate, Corner sector)
        {
            if (shapeEndFace == 1)
            {
                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
            }
            else if (shapeEndFace == 2)
            {
                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);

                AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
            }
        }

        /// <summary>
        /// When the end facet comes after the start facet the piece is just the facets between
        /// them. Otherwise it wraps: e.g. start facet 5, end facet 2 adds facets 6 to the last,
        /// goes round both tabs, then adds facets 0 to 2.
        /// </summary>
        private void AddPointsForSingleBeamPlateEndingInFacets(ContourPlate plate, Corner sector)
        {
            if (ShapeStartFacet < ShapeEndFacet)
            {
                for (var fIndex = ShapeStartFacet + 1; fIndex <= ShapeEndFacet; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }
            }
            else
            {
                for (var fIndex = ShapeStartFacet + 1; fIndex < sector.FacetPoints.Count; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }

                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);

                for (var fIndex = 0; fIndex <= ShapeEndFacet; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }
            }
        }

        /// <summary>
        /// Face 0 crosses before the end face, so both remaining left tab points are kept; face 1
        /// keeps only the chamfer end; face 2 keeps neither.
        /// </summary>
        private void AddPointsForSingleBeamPlateStartingInLeftBeam(ContourPlate plate, Corner sector)
        {
            if (shapeStartFace == 0)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);

                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
            }
            else if (shapeStartFace == 1)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
            }

            // Facets before ShapeEndFacet only; the end crossing lies on segment ShapeEndFacet, so
            // its second point is outside the piece.
            for (var fIndex = 0; fIndex < ShapeEndFacet; fIndex++)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
            }

            AddFixedPoint(plate, null, ShapeEndPoint, null);
        }

        /// <summary>
        /// The start is on the right tab and the contour goes round the tab's far side to the left
        /// tab before reaching the facets; the face number decides how many tab points remain.
        /// </summary>
        private void AddPointsForSingleBeamPlateStartingInRightBeam(ContourPlate plate, Corner sector)
        {
            if (shapeStartFace == 0)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabLeftChamferEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceStartPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
            }
            else if (shapeStartFace == 1)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceStartPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
            }
            else if (shapeStartFace == 2)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
            }

            for (var fIndex = 0; fIndex < ShapeEndFacet; fIndex++)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
            }

            AddFixedPoint(plate, null, ShapeEndPoint, null);
        }

        /// <summary>
        /// Last sector of a multi-sector walk: adds the outline from the left tab up to the end
        /// crossing, then fixes ShapeEndPoint.
        /// </summary>
        private void AddEndSectorPoints(ContourPlate plate, Corner sector)
        {
            if (ShapeEndsIn == Location.LeftBeam)
            {
                if (shapeEndFace == 1)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                }
                else if (shapeEndFace == 2)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
                }
            }
            else if (ShapeEndsIn == Location.Facets)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);

                // Facets up to and including the segment's first point, then the crossing itself
                // closes the run.
                for (var fIndex = 0; fIndex <= ShapeEndFacet; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }
            }
            else if (ShapeEndsIn == Location.RightBeam)
            {
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);

                foreach (var facetPoint in sector.FacetPoints)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, facetPoint, null);
                }

                if (shapeEndFace == 1)
                {
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                }
                else if (shapeEndFace == 2)
                {
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                }
            }

            AddFixedPoint(plate, null, ShapeEndPoint, null);
        }

        /// <summary>
        /// First sector of a multi-sector walk. Starting in the right tab leaves only its remaining
        /// tab points, since the left tab and facets lie before the cut.
        /// </summary>
        private void AddStartSectorPoints(ContourPlate plate, Corner sector)
        {
            AddFixedPoint(plate, null, ShapeStartPoint, null);

            if (ShapeStartsIn == Location.LeftBeam)
            {
                if (shapeStartFace == 0)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
                }
                else if (shapeStartFace == 1)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
                }

                foreach (var fPoint in sector.FacetPoints)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, fPoint, null);
                }

                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
            }
            else if (ShapeStartsIn == Location.Facets)
            {
                // Skips facet points up to the start segment's first point, which lies on the cut
                // side.
                for (var fIndex = ShapeStartFacet + 1; fIndex < sector.FacetPoints.Count; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }

                AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
            }
            else if (ShapeStartsIn == Location.RightBeam)
            {
                if (shapeStartFace == 0)
                {
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                }
                else if (shapeStartFace == 1)
                {
                    AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                }
            }
        }

        /// <summary>
        /// Both crossings lie in one sector of a multi-sector plate. The facet run stops at
        /// ShapeEndFacet when the end is on the facets, otherwise it takes all facets.
        /// </summary>
        private void AddStartAndEndSectorPoints(ContourPlate plate, Corner sector)
        {
            AddFixedPoint(plate, null, ShapeStartPoint, null);

            if (ShapeStartsIn == Location.LeftBeam)
            {
                if (shapeStartFace == 0)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabEndFaceEndPoint, null);
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
                }
                else if (shapeStartFace == 1)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.TabRightChamferEndPoint, null);
                }

                var lastFacetIdx = ShapeEndsIn == Location.Facets ? ShapeEndFacet : sector.FacetPoints.Count - 1;
                for (var fIndex = 0; fIndex <= lastFacetIdx; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }

                if (ShapeEndsIn == Location.RightBeam)
                {
                    if (shapeEndFace == 1)
                    {
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                    }
                    else if (shapeEndFace == 2)
                    {
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                    }
                }
            }
            else if (ShapeStartsIn == Location.Facets)
            {
                var lastFacetIdx = ShapeEndsIn == Location.Facets ? ShapeEndFacet : sector.FacetPoints.Count - 1;
                for (var fIndex = ShapeStartFacet + 1; fIndex <= lastFacetIdx; fIndex++)
                {
                    AddPoint(plate, sector.FromLeftBeamTM, sector.FacetPoints[fIndex], null);
                }

                if (ShapeEndsIn == Location.RightBeam)
                {
                    if (shapeEndFace == 1)
                    {
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                    }
                    else if (shapeEndFace == 2)
                    {
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabLeftChamferEndPoint, null);
                        AddPoint(plate, sector.FromRightBeamTM, sector.TabEndFaceStartPoint, null);
                    }
                }
            }

            AddFixedPoint(plate, null, ShapeEndPoint, null);
        }

        #region Intersections of Start and End lines

        /// <summary>
        /// Left tab faces are numbered 0 (setout to end face end), 1 (end face end to right chamfer
        /// end, only when that chamfer exists) and 2 (last tab point to the first facet point).
        /// </summary>
        private void StartPointInLeftBeamTab(
            bool firstCut,
            Corner sector,
            int sectorNo,
            Point startLineEndPoint)
        {
            // With firstCut the first hit found in any sector is kept.
            if (firstCut && shapeStarted) return;

            var startLineStartPoint = new Point(0, 0, 0);

            var tabSetout = sector.FromLeftBeam(sector.TabSetoutPoint);
            var tabEndFaceEnd = sector.FromLeftBeam(sector.TabEndFaceEndPoint);

            Point intersection;
            if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
            {
                if (firstCut) SetShapeStartProps(sectorNo, intersection, Location.LeftBeam, 0);
                else ShapeStartPoint2 = intersection;
            }
            else
            {
                if (sector.TabRightChamferEndPoint != null)
                {
                    tabSetout = sector.FromLeftBeam(sector.TabEndFaceEndPoint);
                    tabEndFaceEnd = sector.FromLeftBeam(sector.TabRightChamferEndPoint);

                    if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                        new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
                    {
                        SetShapeStartProps(sectorNo, intersection, Location.LeftBeam, 1);
                        return;
                    }
                }

                // Without a chamfer, face 2 starts at the end face end point.
                tabSetout = sector.FromLeftBeam(sector.TabRightChamferEndPoint ?? sector.TabEndFaceEndPoint);
                tabEndFaceEnd = sector.FromLeftBeam(sector.FacetPoints[0]);

                if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                    new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
                {
                    SetShapeStartProps(sectorNo, intersection, Location.LeftBeam, 2);
                }
            }
        }

        /// <summary>
        /// Records the start crossing and marks the search done so later checks return early.
        /// </summary>
        private void SetShapeStartProps(int sectorNo, Point intersection, Location location, int startFace)
        {
            ShapeStartPoint = intersection;
            shapeStartFace = startFace;
            ShapeStartsIn = location;
            shapeStartSector = sectorNo;
            shapeStarted = true;
        }

        /// <summary>
        /// Same face numbering as StartPointInLeftBeamTab, for the end ray.
        /// </summary>
        private void EndPointInLeftBeamTab(
            bool firstCut,
            Corner sector,
            int sectorNo,
            Point endLineEndPoint)
        {
            if (firstCut && shapeEnded) return;

            Point intersection;

            var endLineEndPoint2 = new Point(0, 0, 0);
            var tabSetout = sector.FromLeftBeam(sector.TabSetoutPoint);
            var tabEndFaceEnd = sector.FromLeftBeam(sector.TabEndFaceEndPoint);

            if (Utilities.Intersection2D(new LineSegment(endLineEndPoint2, endLineEndPoint),
                new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
            {
                if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.LeftBeam, 0);
                else ShapeEndPoint2 = intersection;
            }
            else
            {
                if (sector.TabRightChamferEndPoint != null)
                {
                    tabSetout = sector.FromLeftBeam(sector.TabEndFaceEndPoint);
                    tabEndFaceEnd = sector.FromLeftBeam(sector.TabRightChamferEndPoint);

                    if (Utilities.Intersection2D(new LineSegment(endLineEndPoint2, endLineEndPoint),
                        new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
                    {
                        if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.LeftBeam, 1);
                        else ShapeEndPoint2 = intersection;
                        return;
                    }
                }

                tabSetout = sector.FromLeftBeam(sector.TabRightChamferEndPoint ?? sector.TabEndFaceEndPoint);
                tabEndFaceEnd = sector.FromLeftBeam(sector.FacetPoints[0]);

                if (Utilities.Intersection2D(new LineSegment(endLineEndPoint2, endLineEndPoint),
                    new LineSegment(tabSetout, tabEndFaceEnd), out intersection))
                {
                    if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.LeftBeam, 2);
                    else ShapeEndPoint2 = intersection;
                }
            }
        }

        private void SetShapeEndProps(int sectorNo, Point intersection, Location location, int endFace)
        {
            ShapeEndPoint = intersection;
            shapeEndFace = endFace;
            ShapeEndsIn = location;
            shapeEndSector = sectorNo;
            shapeEnded = true;
        }

        /// <summary>
        /// Right tab faces are numbered 0 (tab start to the last facet point), 1 (left chamfer end
        /// to end face start, only with a chamfer) and 2 (end face start to tab end).
        /// </summary>
        private void StartPointInRightBeamTab(bool firstCut, Corner sector, int sectorNo, Point startLineEndPoint)
        {
            if (firstCut && shapeStarted) return;

            Point intersection;

            var startLineStartPoint = new Point(0, 0, 0);
            var tabStart = sector.FromRightBeam(sector.TabLeftChamferEndPoint ?? sector.TabEndFaceStartPoint);
            // The name aside, this is the last facet point, where the right beam's tab joins the
            // facets.
            var facetPoint0 = sector.FromLeftBeam(sector.FacetPoints[sector.FacetPoints.Count - 1]);

            if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                new LineSegment(tabStart, facetPoint0), out intersection))
            {
                if (firstCut) SetShapeStartProps(sectorNo, intersection, Location.RightBeam, 0);
                else ShapeStartPoint2 = intersection;
            }
            else
            {
                if (sector.TabLeftChamferEndPoint != null)
                {
                    tabStart = sector.FromRightBeam(sector.TabLeftChamferEndPoint);
                    var tabEndFaceStart = sector.FromRightBeam(sector.TabEndFaceStartPoint);
                    if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                        new LineSegment(tabStart, tabEndFaceStart), out intersection))
                    {
                        if (firstCut) SetShapeStartProps(sectorNo, intersection, Location.RightBeam, 1);
                        else ShapeStartPoint2 = intersection;
                        return;
                    }
                }

                // Face 2 runs along the right beam from the end face to TabEndPoint.
                tabStart = sector.FromRightBeam(sector.TabEndFaceStartPoint);
                var tabEnd = sector.FromRightBeam(sector.TabEndPoint);
                if (Utilities.Intersection2D(new LineSegment(startLineStartPoint, startLineEndPoint),
                    new LineSegment(tabStart, tabEnd), out intersection))
                {
                    if (firstCut) SetShapeStartProps(sectorNo, intersection, Location.RightBeam, 2);
                    else ShapeStartPoint2 = intersection;
                }
            }
        }

        /// <summary>
        /// Same face numbering as StartPointInRightBeamTab, for the end ray.
        /// </summary>
        private void EndPointInRightBeamTab(bool firstCut, Corner sector, int sectorNo, Point endLineEndPoint)
        {
            if (firstCut && shapeEnded) return;

            Point intersection;

            var endLineStartPoint = new Point(0, 0, 0);
            var tabStart = sector.FromRightBeam(sector.TabLeftChamferEndPoint ?? sector.TabEndFaceStartPoint);
            var facetPoint0 = sector.FromLeftBeam(sector.FacetPoints[sector.FacetPoints.Count - 1]);

            if (Utilities.Intersection2D(new LineSegment(endLineStartPoint, endLineEndPoint),
                new LineSegment(tabStart, facetPoint0), out intersection))
            {
                if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.RightBeam, 0);
                else ShapeEndPoint2 = intersection;
            }
            else
            {
                if (sector.TabLeftChamferEndPoint != null)
                {
                    var tabEndFaceStart = sector.FromRightBeam(sector.TabEndFaceStartPoint);

                    if (Utilities.Intersection2D(new LineSegment(endLineStartPoint, endLineEndPoint),
                        new LineSegment(tabStart, tabEndFaceStart), out intersection))
                    {
                        if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.RightBeam, 1);
                        else ShapeEndPoint2 = intersection;
                        return;
                    }
                }

                var tabEndFaceStartPoint = sector.FromRightBeam(sector.TabEndFaceStartPoint);
                var tabEnd = sector.FromRightBeam(sector.TabEndPoint);

                if (Utilities.Intersection2D(new LineSegment(endLineStartPoint, endLineEndPoint),
                    new LineSegment(tabEndFaceStartPoint, tabEnd), out intersection))
                {
                    if (firstCut) SetShapeEndProps(sectorNo, intersection, Location.RightBeam, 2);
                    else ShapeEndPoint2 = intersection;
                }
            }
        }

        /// <summary>
        /// Walks consecutive facet point pairs and stops at the first segment the start ray
        /// crosses; fewer than two facet points means no segment to test.
        /// </summary>
        private void StartPointInFacet(bool firstCut, Corner sector, int sectorNo, Point startLineEndPoint)
        {
            if (firstCut && shapeStarted) return;

            var startLineStartPoint = new Point(0, 0, 0);
            var pointCount = sector.FacetPoints.Count;

            var pointA = sector.FromLeftBeam(sector.FacetPoints[0]);
            for (var fIndex = 1; fIndex < pointCount; fIndex++)
            {
                var pointB = sector.FromLeftBeam(sector.FacetPoints[fIndex]);
                Point intersection;
                if (!Utilities.Intersection2D(
                    new LineSegment(startLineStartPoint, startLineEndPoint),
                    new LineSegment(pointA, pointB), out intersection))
                {
                    pointA = pointB;

                    continue;
                }

                if (firstCut)
                {
                    ShapeStartPoint = intersection;
                    // The stored facet is the segment's first point, e.g. a hit between points 3
                    // and 4 stores 3.
                    ShapeStartFacet = fIndex - 1;
                    ShapeStartsIn = Location.Facets;
                    shapeStartSector = sectorNo;
                    shapeStarted = true;
                }
                else
                {
                    ShapeStartPoint2 = intersection;
                    ShapeStartFacet2 = fIndex - 1;
                }

                return;
            }
        }

        /// <summary>
        /// Mirror of StartPointInFacet for the end ray.
        /// </summary>
        private void EndPointInFacet(bool firstCut, Corner sector, int sectorNo, Point endLineEndPoint)
        {
            if (firstCut && shapeEnded) return;

            Point intersection;

            var endLineStartPoint = new Point(0, 0, 0);
            var pointCount = sector.FacetPoints.Count;

            var pointA = sector.FromLeftBeam(sector.FacetPoints[0]);
            for (var fIndex = 1; fIndex < pointCount; fIndex++)
            {
                var pointB = sector.FromLeftBeam(sector.FacetPoints[fIndex]);
                if (!Utilities.Intersection2D(
                    new LineSegment(endLineStartPoint, endLineEndPoint),
                    new LineSegment(pointA, pointB), out intersection))
                {
                    pointA = pointB;

                    continue;
                }

                if (firstCut)
                {
                    ShapeEndPoint = intersection;
                    ShapeEndFacet = fIndex - 1;
                    ShapeEndsIn = Location.Facets;
                    shapeEndSector = sectorNo;
                    shapeEnded = true;
                }
                else
                {
                    ShapeEndPoint2 = intersection;
                    ShapeEndFacet2 = fIndex - 1;
                }

                return;
            }
        }

        #endregion

        #endregion

        #region Create Corner Objects

        /// <summary>
        /// Tries corner shapes in a fixed order and returns the first one that reports Valid, or
        /// null if none does.
        /// </summary>
        private Corner CreateCornerObject(int leftBeamIndex, int rightBeamIndex, string flangeTopOrBot)
        {
            Corner sector;

            if (Conn.Beams.Count == 1)
            {
                // A single beam never tries the straight corner.
                sector = TryMakingFilletCorner(leftBeamIndex, rightBeamIndex) ??
                    TryMakingRoundCorner(leftBeamIndex, rightBeamIndex);
            }
            else
            {
                // The left beam's Shape entry picks the preferred corner: 2 round, 1 straight,
                // anything else fillet, each falling back to the others.
                switch (Conn.Data.Shape[leftBeamIndex])
                {
                    case 2:
                        sector = TryMakingRoundCorner(leftBeamIndex, rightBeamIndex) ??
                            TryMakingFilletCorner(leftBeamIndex, rightBeamIndex);
                        break;

                    case 1:
                        sector = TryMakingStraightCorner(leftBeamIndex, rightBeamIndex) ??
                            TryMakingFilletCorner(leftBeamIndex, rightBeamIndex) ??
                            TryMakingRoundCorner(leftBeamIndex, rightBeamIndex);
                        break;

                    default:
                        sector = TryMakingFilletCorner(leftBeamIndex, rightBeamIndex) ??
                            TryMakingRoundCorner(leftBeamIndex, rightBeamIndex);
                        break;
                }
            }

            if (sector == null) return null;

            Conn.SetToJointTransformationPlane();

            // Only the first sector sets Height, so every contour point shares the first corner's
            // level.
            if (leftBeamIndex == 0)
            {
                Height = GetSegmentPointsHeight(sector.TabSetoutPoint.Z, flangeTopOrBot);
            }

            return sector;
        }

        /// <summary>
        /// Builds the candidate and returns null when it is not Valid, so the ?? chains in
        /// CreateCornerObject fall through to the next shape.
        /// </summary>
        private Corner TryMakingFilletCorner(int leftBeamIndex, int rightBeamIndex)
        {
            var cornerAsFillet = new CornerAsFillet(this, leftBeamIndex, rightBeamIndex);

            if (!cornerAsFillet.Valid) return null;

            return cornerAsFillet;
        }

        private Corner TryMakingRoundCorner(int leftBeamIndex, int rightBeamIndex)
        {
            var cornerAsRound = new CornerAsRound(this, leftBeamIndex, rightBeamIndex);

            if (!cornerAsRound.Valid) return null;

            return cornerAsRound;
        }

        private Corner TryMakingStraightCorner(int leftBeamIndex, int rightBeamIndex)
        {
            var cornerAsStraight = new CornerAsStraight(this, leftBeamIndex, rightBeamIndex);

            if (!cornerAsStraight.Valid) return null;

            return cornerAsStraight;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the contour's Z from the setout Z, the offsets, the plate thickness and beam 0's
        /// flange. Example: Top, Alignment 2, offset 0, plate 20, flange 15: offset becomes 5 and
        /// the result is height - 10 + 5 = height - 5.
        /// </summary>
        private double GetSegmentPointsHeight(double height, string flangeTopOrBot)
        {
            var verticalOffset = Conn.Data.VerticalOffset;
            var plateThickness = Conn.Data.PlateThickness;

            // Profiles without separate flange and web use their plate thickness as the flange
            // thickness.
            var flangeThickness = Utilities.HasFlangeAndWebThickness(Conn.Beams[0])
                ? Utilities.GetFlangeThickness(Conn.Beams[0])
                : Utilities.GetPlateThickness(Conn.Beams[0]);

            if (flangeTopOrBot == "Top")
            {
                switch (Conn.Data.Alignment)
                {
                    case 1:
                        verticalOffset += -(flangeThickness / 2)
                            + plateThickness / 2;
                        break;
                    case 2:
                        verticalOffset += -(flangeThickness) + plateThickness;
                        break;
                }
            }
            // For Bot with a flanged profile the top offset is replaced by VerticalOffsetBot less
            // the profile height above the bottom flange; a Bot profile without flange and web
            // keeps the top offset unchanged.
            if (flangeTopOrBot == "Bot")
            {
                if (Utilities.HasFlangeAndWebThickness(Conn.Beams[0]))
                {
                    var profileHeight = Utilities.GetProfileHeight(Conn.Beams[0]);

                    verticalOffset = Conn.Data.VerticalOffsetBot - (profileHeight - flangeThickness);

                    switch (Conn.Data.AlignmentBot)
                    {
                        case 1:
                            verticalOffset += -(flangeThickness / 2)
                                + plateThickness / 2;
                            break;
                        case 2:
                            verticalOffset += -(flangeThickness) + plateThickness;
                            break;

                    }
                    
                    
                }
                
            }

            return height - plateThickness / 2 + verticalOffset;
        }

        /// <summary>
        /// Adds a contour point unless it is null or within ProximityTolerance of the last point
        /// added or of ShapeEndPoint. The second check keeps a tab or facet point that coincides
        /// with the fixed end crossing from being added twice.
        /// </summary>
        private void AddPoint(ContourPlate thePlate, Matrix matrix, Point thePoint, Chamfer theChamfer)
        {
            if (thePoint == null) return;

            // Overwrites the Z of the passed point object itself, so every contour point lies at
            // Height.
            thePoint.Z = Height;

            var platePoint = matrix == null
                ? new ContourPoint(thePoint, theChamfer)
                : new ContourPoint(matrix.Transform(thePoint), theChamfer);

            if (Utilities.TooClose(lastInnerPlatePoint, platePoint, ProximityTolerance) ||
                Utilities.TooClose(ShapeEndPoint, platePoint, ProximityTolerance))
            {
                return;
            }

            thePlate.AddContourPoint(platePoint);

            lastInnerPlatePoint = platePoint;
        }

        /// <summary>
        /// Like AddPoint but never skipped for proximity, so ray crossings always become vertices.
        /// </summary>
        private void AddFixedPoint(ContourPlate thePlate, Matrix matrix, Point thePoint, Chamfer theChamfer)
        {
            if (thePoint == null) return;

            thePoint.Z = Height;

            var platePoint = matrix == null
                ? new ContourPoint(thePoint, theChamfer)
                : new ContourPoint(matrix.Transform(thePoint), theChamfer);

            thePlate.AddContourPoint(platePoint);

            lastInnerPlatePoint = thePoint;
        }

        #endregion
    }
}
