/*
 * Builds the outer contour of a plate corner between two adjacent beams, where the edge running
 * from each beam turns through a fillet onto an outer arc of radius PlateRadius. All methods are
 * private and are run from the constructor. The constructor first sets the two fillet point
 * triples in each beam's local coordinates. It returns early if the fillets fold back or the arc
 * between them is shorter than one unit; otherwise it widens the facet radius and fills the
 * contour lists inherited from Corner. When SplitPlate is 1 it also tries one or two cuts across
 * the arc, with optional weld tabs, and the outer-arc points left non-null decide how the contour
 * is divided among the plate lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace OffshoreRingPlateConn
{
    class CornerAsFillet : Corner
    {
        /// <summary>
        /// Left fillet: start on the beam edge, mid on the fillet arc, end on the outer radius.
        /// These points are held in left-beam local coordinates and mapped with FromLeftBeamTM when
        /// added to a contour.
        /// </summary>
        Point firstChamferStartPoint;
        Point firstChamferMidPoint;
        Point firstChamferEndPoint;
        /// <summary>
        /// Right fillet, in right-beam local coordinates: start on the outer radius, mid on the
        /// fillet arc, end on the beam edge.
        /// </summary>
        Point lastChamferStartPoint;
        Point lastChamferMidPoint;
        Point lastChamferEndPoint;
        /// <summary>
        /// Points the outer arc, or each of its pieces between cuts, is drawn through; they are
        /// built from FromLeftBeam/FromRightBeam results. Which of them are null selects the layout
        /// in SetSplitOuterPlatePoints.
        /// </summary>
        Point firstPointOnOuterArc;
        Point secondPointOnOuterArc;
        Point thirdPointOnOuterArc;
        /// <summary>
        /// At each cut, the Before list closes the plate ahead of the cut and the After list opens
        /// the plate after it; both are filled by SetFilletTabPoints.
        /// </summary>
        List<ContourPoint> tabBeforeCut1Points;
        List<ContourPoint> tabAfterCut1Points;
        List<ContourPoint> tabBeforeCut2Points;
        List<ContourPoint> tabAfterCut2Points;

        internal CornerAsFillet(SpiderPlate parent, int leftBeamIndex, int rightBeamIndex) : base(parent, leftBeamIndex, rightBeamIndex)
        {
            InitialisePointLists();
            // Fillets that fold back end construction here, before Valid is set and before any
            // contour point is added.
            if (!SetPrincipalPoints(leftBeamIndex, rightBeamIndex)) return;
            // The threshold 1 / PlateRadius radians is an arc one unit long, e.g. 0.002 rad for
            // PlateRadius 500.
            double angle = AngleSubtendedByOuterArc(leftBeamIndex);
            if (angle < 1 / PlateRadius) return;  // Quit case where top of one plate overlaps bottom of next
            // Starts from the no-cut layout; GetSplitPlatePoints may overwrite these points later.
            SetPointsOnRadiusPointsForNoTab(angle);
            MaximiseFacetRadius();
            Valid = true;
            // Split lists are filled before the full contour, so a first arc point moved by
            // GetSplitPlatePoints is also used by the full plate.
            if (Data.SplitPlate == 1) //2 plates saved as 1 item on SplitPlate
            {
                GetSplitPlatePoints();
                SetSplitOuterPlatePoints();
            }
            SetFullPlateOuterPoints();
        }

        void MaximiseFacetRadius()
        {
            // Crosses the radial line through the left fillet's end with the left beam edge, which
            // runs to the tab chamfer end or, without a chamfer, to the tab end face.
            Point minEdgeIntersection = Intersection.LineToLine(new Line(firstChamferEndPoint, ColumnOrigin1), new Line(firstChamferStartPoint, TabRightChamferEndPoint ?? TabEndFaceEndPoint)).Point1;
            Point maxEdgeIntersection = Intersection.LineToLine(new Line(lastChamferStartPoint, ColumnOrigin2), new Line(lastChamferEndPoint, TabLeftChamferEndPoint ?? TabEndFaceStartPoint)).Point1;
            // Brought into left-beam coordinates so both crossings are measured from
            // ColumnOrigin1.
            maxEdgeIntersection = ToLeftBeamFromRightBeam(maxEdgeIntersection);
            double maxDistFromCenter = minEdgeIntersection != null ? Utilities.Get2DDistance(minEdgeIntersection, ColumnOrigin1) : 0;
            double minDistFromCenter = maxEdgeIntersection != null ? Utilities.Get2DDistance(maxEdgeIntersection, ColumnOrigin1) : 0;
            // The larger candidate lying strictly between FacetMinRadius and PlateRadius - 10
            // wins; e.g. FacetMinRadius 200, PlateRadius 500, candidates 300 then 350 gives 350. A
            // missing crossing counts as 0.
            double max = maxDistFromCenter > this.FacetMinRadius && maxDistFromCenter < PlateRadius - 10 ? maxDistFromCenter : this.FacetMinRadius; // 10: allow for clearance between plates
            max = minDistFromCenter > max && minDistFromCenter < PlateRadius - 10 ? minDistFromCenter : max;
            // No candidate beat the current minimum, so the facet is left as it is.
            if (this.FacetMinRadius >= max) return;
            Point facetEdgeIntersection, facetCenter = GetFacetSetoutPoints(max, out facetEdgeIntersection);
            // FacetMinRadius changes only once the set-out points pass the size check.
            if (FacetRadiusTooSmall(facetEdgeIntersection, facetCenter)) return;
            FacetMinRadius = max;
            SetFacetPoints(facetCenter, facetEdgeIntersection);
        }

        void SetPointsOnRadiusPointsForNoTab(double angle)
        {
            // Rotating the left fillet end through half the subtended angle puts this point midway
            // along the outer arc, between the left fillet end and the right fillet start.
            firstPointOnOuterArc = Utilities.RotatedPoint((angle / 2), FromLeftBeam(firstChamferEndPoint));
            secondPointOnOuterArc = null;
            thirdPointOnOuterArc = null;
        }

        bool SetPrincipalPoints(int leftBeamIndex, int rightBeamIndex)
        {
            // The left beam edge lies at Y = B1 + DimE. The fillet centre (tempPoint) sits DimFr
            // further out in Y, and X comes from Utilities.Side using radius PlateRadius + DimFr.
            firstChamferStartPoint = new Point { Y = B1 + Data.DimE[leftBeamIndex], Z = 0 };
            firstChamferStartPoint.X = Utilities.Side(PlateRadius + Data.DimFr[leftBeamIndex], Math.Abs(firstChamferStartPoint.Y + Data.DimFr[leftBeamIndex] - ColumnOrigin1.Y));
            Point tempPoint = new Point { X = firstChamferStartPoint.X, Y = firstChamferStartPoint.Y + Data.DimFr[leftBeamIndex], Z = 0 };
            // Scales the centre's offset toward ColumnOrigin1 to get the tangent point on the
            // outer arc; e.g. PlateRadius 500 and DimFr 50 give a factor of 500/550 ≈ 0.909.
            double positionAlongLine = PlateRadius / (PlateRadius + Data.DimFr[leftBeamIndex]);
            firstChamferEndPoint = new Point { X = (tempPoint.X * positionAlongLine), Y = (tempPoint.Y - ColumnOrigin1.Y) * positionAlongLine + ColumnOrigin1.Y, Z = 0 };
            // Half the fillet's turning angle. The mid point is the start point's offset from the
            // centre, (0, -DimFr), rotated by this half-angle.
            double chamferArcAngle = 0.5 * Utilities.GetPositiveAngleBetweenArcPoints(firstChamferEndPoint, firstChamferStartPoint, tempPoint);
            firstChamferMidPoint = new Point(firstChamferStartPoint.X - Data.DimFr[leftBeamIndex] * Math.Sin(chamferArcAngle), tempPoint.Y - (Data.DimFr[leftBeamIndex] * Math.Cos(chamferArcAngle)), 0);

            // Mirror of the left fillet on the right beam's negative-Y edge, with the centre DimFl
            // below it.
            lastChamferEndPoint = new Point { Y = -(B2 + Data.DimE[rightBeamIndex]), Z = 0 }; // Outside face of 2nd beam
            lastChamferEndPoint.X = Utilities.Side(PlateRadius + Data.DimFl[rightBeamIndex], Math.Abs(lastChamferEndPoint.Y - Data.DimFl[rightBeamIndex] - ColumnOrigin2.Y));
            tempPoint = new Point { X = lastChamferEndPoint.X, Y = lastChamferEndPoint.Y - Data.DimFl[rightBeamIndex] };
            positionAlongLine = PlateRadius / (PlateRadius + Data.DimFl[rightBeamIndex]);
            lastChamferStartPoint = new Point { X = (tempPoint.X * positionAlongLine), Y = (tempPoint.Y - ColumnOrigin2.Y) * positionAlongLine + ColumnOrigin2.Y, Z = 0 };
            chamferArcAngle = 0.5 * Utilities.GetPositiveAngleBetweenArcPoints(lastChamferEndPoint, lastChamferStartPoint, tempPoint);
            lastChamferMidPoint = new Point(lastChamferEndPoint.X - Data.DimFl[rightBeamIndex] * Math.Sin(chamferArcAngle), tempPoint.Y + Data.DimFl[rightBeamIndex] * Math.Cos(chamferArcAngle), 0);
            // Fails when a mid or end point falls on the wrong side of its start or end point in
            // Y, i.e. the fillet would turn back.
            return (!(firstChamferMidPoint.Y < firstChamferStartPoint.Y || firstChamferEndPoint.Y < firstChamferStartPoint.Y ||
                      lastChamferStartPoint.Y > lastChamferEndPoint.Y || lastChamferMidPoint.Y > lastChamferEndPoint.Y));
        }

        void InitialisePointLists()
        {
            tabBeforeCut1Points = new List<ContourPoint>();
            tabAfterCut1Points = new List<ContourPoint>();
            tabBeforeCut1Points = new List<ContourPoint>();
            tabAfterCut1Points = new List<ContourPoint>();
        }

        void SetSplitOuterPlatePoints()
        {
            // Only the first and second points set means only cut 1 fitted; only the first and
            // third set means only cut 2 fitted; all three set means both cuts fitted. With
            // neither cut fitted, no split list is filled.
            if (firstPointOnOuterArc != null && secondPointOnOuterArc != null && thirdPointOnOuterArc == null) SetPlateWithTab1Points();
            if (firstPointOnOuterArc != null && secondPointOnOuterArc == null && thirdPointOnOuterArc != null) SetPlateWithTab2Points();
            if (firstPointOnOuterArc != null && secondPointOnOuterArc != null && thirdPointOnOuterArc != null) SetPlateWithBothTabsPoints();
        }

        private double AngleSubtendedByOuterArc(int leftBeamIndex)
        {
            // Common reference point on the left beam's negative-Y side. Both angles are measured
            // from it about the origin, so it cancels out in their difference.
            Point tempPoint = new Point { Y = -B1, X = Utilities.Side(PlateRadius + Data.DimFl[leftBeamIndex], Math.Abs(lastChamferEndPoint.Y - Data.DimFl[leftBeamIndex] - ColumnOrigin1.Y)), Z = 0 };
            double angle1 = Utilities.GetPositiveAngleBetweenArcPoints(FromLeftBeam(tempPoint), FromLeftBeam(firstChamferEndPoint), new Point(0.0, 0.0, 0.0));
            double angle2 = Utilities.GetPositiveAngleBetweenArcPoints(FromLeftBeam(tempPoint), FromRightBeam(lastChamferStartPoint), new Point(0.0, 0.0, 0.0));
            double angle = angle2 - angle1;
            return angle;
        }

        /// <summary>
        /// Both cuts: plate 1 runs from the left fillet to cut 1, plate 3 lies between the cuts,
        /// and plate 2 runs from cut 2 to the right fillet.
        /// </summary>
        void SetPlateWithBothTabsPoints()
        {
            // A zero-size arc-point chamfer makes the contour pass through that point on an arc
            // between its neighbours; this is how each fillet mid point and each outer-arc point
            // becomes a curve.
            Chamfer normalChamfer = new Chamfer(0.0, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
            AddContourPoint(FromLeftBeamTM, firstChamferStartPoint, null, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferMidPoint, normalChamfer, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferEndPoint, null, OuterPlate1Points);
            // Passed with a null transform because the point was already built from
            // FromLeftBeam/FromRightBeam results.
            AddContourPoint(null, firstPointOnOuterArc, normalChamfer, OuterPlate1Points);
            OuterPlate1Points.AddRange(tabBeforeCut1Points);
            OuterPlate3Points.AddRange(tabAfterCut1Points);
            AddContourPoint(null, secondPointOnOuterArc, normalChamfer, OuterPlate3Points);
            OuterPlate3Points.AddRange(tabBeforeCut2Points);
            OuterPlate2Points.AddRange(tabAfterCut2Points);
            AddContourPoint(null, thirdPointOnOuterArc, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferStartPoint, null, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferMidPoint, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferEndPoint, null, OuterPlate2Points);
        }

        /// <summary>
        /// Only cut 2 fitted: two plates, and the right plate's arc passes through
        /// thirdPointOnOuterArc.
        /// </summary>
        void SetPlateWithTab2Points()
        {
            Chamfer normalChamfer = new Chamfer(0.0, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
            AddContourPoint(FromLeftBeamTM, firstChamferStartPoint, null, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferMidPoint, normalChamfer, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferEndPoint, null, OuterPlate1Points);
            AddContourPoint(null, firstPointOnOuterArc, normalChamfer, OuterPlate1Points);
            OuterPlate1Points.AddRange(tabBeforeCut2Points);
            OuterPlate2Points.AddRange(tabAfterCut2Points);
            AddContourPoint(null, thirdPointOnOuterArc, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferStartPoint, null, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferMidPoint, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferEndPoint, null, OuterPlate2Points);
        }

        /// <summary>
        /// Only cut 1 fitted: two plates, and the right plate's arc passes through
        /// secondPointOnOuterArc.
        /// </summary>
        void SetPlateWithTab1Points()
        {
            Chamfer normalChamfer = new Chamfer(0.0, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
            AddContourPoint(FromLeftBeamTM, firstChamferStartPoint, null, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferMidPoint, normalChamfer, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, firstChamferEndPoint, null, OuterPlate1Points);
            AddContourPoint(null, firstPointOnOuterArc, normalChamfer, OuterPlate1Points);
            OuterPlate1Points.AddRange(tabBeforeCut1Points);
            OuterPlate2Points.AddRange(tabAfterCut1Points);
            AddContourPoint(null, secondPointOnOuterArc, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferStartPoint, null, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferMidPoint, normalChamfer, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, lastChamferEndPoint, null, OuterPlate2Points);
        }

        /// <summary>
        /// Unsplit contour with one arc from the left fillet end through firstPointOnOuterArc to
        /// the right fillet start. If a split moved that point, it is still a rotation of the same
        /// fillet end point about the origin, so the arc keeps its circle.
        /// </summary>
        void SetFullPlateOuterPoints()
        {
            Chamfer normalChamfer = new Chamfer(0.0, 0.0, Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT);
            AddContourPoint(FromLeftBeamTM, firstChamferStartPoint, null, FullPlateOuterPoints);
            AddContourPoint(FromLeftBeamTM, firstChamferMidPoint, normalChamfer, FullPlateOuterPoints);
            AddContourPoint(FromLeftBeamTM, firstChamferEndPoint, null, FullPlateOuterPoints);
            AddContourPoint(null, firstPointOnOuterArc, normalChamfer, FullPlateOuterPoints);

            AddContourPoint(FromRightBeamTM, lastChamferStartPoint, null, FullPlateOuterPoints);
            AddContourPoint(FromRightBeamTM, lastChamferMidPoint, normalChamfer, FullPlateOuterPoints);
            AddContourPoint(FromRightBeamTM, lastChamferEndPoint, null, FullPlateOuterPoints);
        }

        /// <summary>
        /// Tries a cut at AngleADegrees and a second cut half a turn away. Each cut is kept only if
        /// it, together with its tab clearance, lies between the two fillet ends. Each kept cut
        /// gets tab outlines and moves the outer-arc points to the middle of the remaining arc
        /// pieces.
        /// </summary>
        void GetSplitPlatePoints()
        {
            OffshoreRingPlateData data = Data;
            double centralAngle = Utilities.DegToRad(data.AngleADegrees); // Line midway between effective edges of beam outer flanges
            // Arc length turned into an angle, e.g. DimEr 10, DimEy 60 and DimEt 5 on PlateRadius
            // 500 give 75/500 = 0.15 rad.
            double tabAngle = data.CreateWeldTabs ? (2 * data.DimEr + data.DimEy - data.DimEt) / PlateRadius : 0;   // Use rotation about centre from cut to tab edge
            double cut1Angle = centralAngle - tabAngle;
            double cut2Angle = centralAngle + tabAngle;
            double firstChamferAngle = Utilities.GetPositiveAngleOfArcPoint(FromLeftBeam(firstChamferEndPoint), new Point(0.0, 0.0, 0.0));
            double lastChamferAngle = Utilities.GetPositiveAngleOfArcPoint(FromRightBeam(lastChamferStartPoint), new Point(0.0, 0.0, 0.0));
            double tab1StartAngle;
            double tab1EndAngle;
            double tab2StartAngle;
            double tab2EndAngle;
            if (!(cut1Angle < firstChamferAngle) && !(cut2Angle > lastChamferAngle)) //Normal Case: 1 tab is not in conflict with chamfer from other beam
            {
                //First Plate
                SetFilletTabPoints(1, centralAngle, out tab1StartAngle, out tab1EndAngle, out tab2StartAngle, out tab2EndAngle);
                // Halfway between the fillet end and the nearer tab edge; e.g. fillet at 0.2 rad
                // and tab at 0.6 rad gives a 0.2 rad rotation.
                firstPointOnOuterArc = Utilities.RotatedPoint((tab1StartAngle - firstChamferAngle) / 2, FromLeftBeam(firstChamferEndPoint));
                secondPointOnOuterArc = Utilities.RotatedPoint(-(lastChamferAngle - tab2EndAngle) / 2, FromRightBeam(lastChamferStartPoint));
                // LugsInCorner counts kept cuts only when weld tabs are made.
                LugsInCorner = data.CreateWeldTabs ? 1 : 0;
            }
            //Second Plate
            centralAngle = Math.PI + centralAngle;
            cut1Angle = centralAngle - tabAngle;
            cut2Angle = centralAngle + tabAngle;
            if (!(cut1Angle < firstChamferAngle) && !(cut2Angle > lastChamferAngle))   // Normal Case:, 2 tabs not in conflict with chamfer from other beam
            {
                SetFilletTabPoints(2, centralAngle, out tab1StartAngle, out tab1EndAngle, out tab2StartAngle, out tab2EndAngle);
                // If cut 1 was not kept, this cut is the only one, so the first arc point moves to
                // the middle of the arc before its tab. Otherwise the arc between the cuts gets a
                // point on the PlateRadius circle, a quarter turn back from this cut.
                if (secondPointOnOuterArc == null) firstPointOnOuterArc = Utilities.RotatedPoint((tab2StartAngle - firstChamferAngle) / 2, FromLeftBeam(firstChamferEndPoint));
                else secondPointOnOuterArc = Utilities.RotatedPoint((centralAngle - Math.PI / 2), new Point(PlateRadius, 0.0, 0.0));
                thirdPointOnOuterArc = Utilities.RotatedPoint(-(lastChamferAngle - tab2EndAngle) / 2, FromRightBeam(lastChamferStartPoint));
                LugsInCorner = data.CreateWeldTabs ? LugsInCorner + 1 : LugsInCorner;
            }
        }

        /// <summary>
        /// With weld tabs, each tab spans tabAngle at radius PlateRadius + DimEx, and its far side
        /// sits cornerAngle from the cut. The out angles are returned so the caller can centre the
        /// arc points between fillets and tabs.
        /// </summary>
        void SetFilletTabPoints(int cutInstance, double cutAngle, out double tab1StartAngle, out double tab1EndAngle, out double tab2StartAngle, out double tab2EndAngle)
        {
            OffshoreRingPlateData data = Data;
            // Angles are arc lengths at the tab's outer radius, e.g. DimEy 60, PlateRadius 490 and
            // DimEx 10 give 0.12 rad.
            double tabAngle = data.CreateWeldTabs ? data.DimEy / (PlateRadius + data.DimEx) : 0;
            double cornerAngle = data.CreateWeldTabs ? data.DimEt / (PlateRadius + data.DimEx) : data.DimEt / PlateRadius;
            tab1StartAngle = cutAngle + cornerAngle - tabAngle;
            tab1EndAngle = cutAngle + cornerAngle;
            tab2StartAngle = cutAngle - cornerAngle;
            tab2EndAngle = cutAngle - cornerAngle + tabAngle;
            List<ContourPoint> tempCutPoints = new List<ContourPoint>();
            List<ContourPoint> tempLastPoints = new List<ContourPoint>();
            if (data.CreateWeldTabs)
            {
                // Tab 1 goes out from the plate radius, rounded by DimEr when it is positive, then
                // runs along the tab radius to its edge beside the cut.
                Point tempPointNormalRadius = Utilities.RotatedPoint(tab1StartAngle, new Point(PlateRadius, 0.0, 0.0));
                Chamfer tabChamfer = data.DimEr > 0 ? new Chamfer(data.DimEr, 0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING) : null;
                tempCutPoints.Add(new ContourPoint(tempPointNormalRadius, tabChamfer));
                Point tempPointPlusTabWeld = Utilities.RotatedPoint(tab1StartAngle, new Point(PlateRadius + data.DimEx, 0.0, 0.0));
                tempCutPoints.Add(new ContourPoint(tempPointPlusTabWeld, null));
                Point tempPointPlusTab = Utilities.RotatedPoint(tab1EndAngle, new Point(PlateRadius + data.DimEx, 0.0, 0.0));
                tempCutPoints.Add(new ContourPoint(tempPointPlusTab, null));
                // Tab 2 mirrors tab 1 on the other side of the cut and ends back on the plate
                // radius with the same rounding.
                Point tempPointPlusTab2 = Utilities.RotatedPoint(tab2StartAngle, new Point(PlateRadius + data.DimEx, 0.0, 0.0));
                tempLastPoints.Add(new ContourPoint(tempPointPlusTab2, null));
                Point tempPointPlusTab2End = Utilities.RotatedPoint(tab2EndAngle, new Point(PlateRadius + data.DimEx, 0.0, 0.0));
                tempLastPoints.Add(new ContourPoint(tempPointPlusTab2End, null));
                Point tempPointNormalRadius2 = Utilities.RotatedPoint(tab2EndAngle, new Point(PlateRadius, 0.0, 0.0));
                tempLastPoints.Add(new ContourPoint(tempPointNormalRadius2, tabChamfer));
            }
            else
            {
                // Without tabs each angle pair collapses to one value, leaving a single point on
                // PlateRadius on each side of the cut; e.g. DimEt 5 on PlateRadius 500 puts them
                // 0.01 rad either side.
                tab1StartAngle = tab1EndAngle;
                tab2StartAngle = tab2EndAngle;
                Point tempPoint = Utilities.RotatedPoint(tab1EndAngle, new Point(PlateRadius, 0.0, 0.0));
                tempCutPoints.Add(new ContourPoint(tempPoint, null));
                Point tempPoint2 = Utilities.RotatedPoint(tab2StartAngle, new Point(PlateRadius, 0.0, 0.0));
                tempLastPoints.Add(new ContourPoint(tempPoint2, null));
            }
            // A cutInstance of 1 fills the cut-1 fields; any other value fills the cut-2 fields.
            if (cutInstance == 1)
            {
                tabBeforeCut1Points = tempCutPoints;
                tabAfterCut1Points = tempLastPoints;
            }
            else
            {
                tabBeforeCut2Points = tempCutPoints;
                tabAfterCut2Points = tempLastPoints;
            }
        }



    }
}
