/*
 * Builds the outline of one ring-plate corner between two adjacent beams, replacing the circular
 * arc with a straight edge tangent to the plate circle at the arc's midpoint. The constructor runs
 * a fixed chain: it finds the arc end points on the plate circle, then the tangent line, then
 * moves the end points onto that line, then finds the fillet tangent points, the facet points, the
 * optional split-line weld tabs and finally the contour point lists. Left-side points are held in
 * left-beam local coordinates and right-side points in right-beam coordinates, and the base
 * transforms convert between them. A failing step returns early, so the later points stay unset.
 */
using System;
using Tekla.Structures.Geometry3d;
using T3D = Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace OffshoreRingPlateConn
{
    class CornerAsStraight : Corner
    {
        #region Private members
        /// <summary>
        /// Used alongside the base LeftBeamIndex and RightBeamIndex properties to index the
        /// per-beam Data arrays such as DimFr and DimFl.
        /// </summary>
        private readonly int leftBeamIndex;
        private readonly int rightBeamIndex;

        /// <summary>
        /// arcStartPoint and filletStart are in left-beam coordinates and arcEndPoint and filletEnd
        /// in right-beam coordinates; midArcPoint and tangentEndPoint define the straight edge and
        /// are overwritten by the fillet steps.
        /// </summary>
        private Point arcStartPoint = null;
        private Point midArcPoint = null;
        private Point tangentEndPoint = null;
        private Point arcEndPoint = null;
        private Point filletStart = null;
        private Point filletEnd = null;

        /// <summary>
        /// Weld-tab outline points in the shared frame of the edge system, assigned only when
        /// GetWeldTabPoints finds room for both tabs.
        /// </summary>
        private Point tab1InnerStartPoint = null;
        private Point tab1OuterStartPoint = null;
        private Point tab1OuterEndPoint = null;
        private Point tab2OuterStartPoint = null;
        private Point tab2OuterEndPoint = null;
        private Point tab2InnerEndPoint = null;

        /// <summary>
        /// Set only when the split line crosses the straight edge with room for tabs; lugsDefined
        /// starts at zero and is raised only in GetWeldTabPoints.
        /// </summary>
        private bool plateIsCut = false;
        private int lugsDefined;

        /// <summary>
        /// Edge system with its origin at the edge start and X along the edge; fromEdgeCS maps
        /// edge-local points into the shared frame and toEdgeCS maps them back.
        /// </summary>
        Matrix toEdgeCS;
        Matrix fromEdgeCS;

        /// <summary>
        /// Roundings at the two edge end points; null gives a sharp corner.
        /// </summary>
        private Chamfer chamferFr = null;
        private Chamfer chamferFl = null;
        #endregion

        #region Interface
        /// <summary>
        /// Order matters: MoveArcPoints needs the first tangent line, and the fillet steps then
        /// overwrite midArcPoint and tangentEndPoint, so they must run after it. An early return
        /// skips SetPlatePointLists, so Valid and LugsInCorner are not assigned here.
        /// </summary>
        internal CornerAsStraight(SpiderPlate parent, int leftBeamIndex, int rightBeamIndex)
            : base(parent, leftBeamIndex, rightBeamIndex)
        {
            this.leftBeamIndex = leftBeamIndex;
            this.rightBeamIndex = rightBeamIndex;

            if (!SetArcStartPoint()) return;
            if (!SetArcEndPoint())   return;

            var pMid = SetMidArcPoint();
            SetTangentEndPoint();

            if (!MoveArcPoints()) return;
            if (!SetFilletStart(pMid)) return;
            if (!SetFilletEnd(pMid)) return;

            MaximiseFacetRadius();
            GetWeldTabPoints();
            SetPlatePointLists();
            LugsInCorner = lugsDefined;
        }

        private void SetPlatePointLists()
        {
            // The full single-plate outline is built in every case that reaches this point; the
            // split lists are added on top of it.
            SetFullPlateOuterPoints();
            Valid = true;

            // Without tabs, the two halves end at the tab outer points, which lie DimEx off the
            // edge.
            if (Data.SplitPlate == 1 && !Data.CreateWeldTabs && plateIsCut)
            {
                SetSplitPlateWithNoTabPoints();
                return;
            }

            // lugsDefined > 0 implies plateIsCut, because GetWeldTabPoints raises it only on the
            // same path that sets plateIsCut.
            if (Data.SplitPlate == 1 && Data.CreateWeldTabs && lugsDefined > 0)
            {
                SetSplitPlateWithTabPoints();
            }
        }

        private void MaximiseFacetRadius()
        {
            // Facets are set out ten units inside the plate radius; when the radius check fails,
            // the facet points are left unset.
            var radius = PlateRadius - 10;
            Point pCtr;
            var facetPointPlus = GetFacetSetoutPoints(radius, out pCtr);
            if (FacetRadiusTooSmall(pCtr, facetPointPlus)) return;

            SetFacetPoints(facetPointPlus, pCtr);
        }

        private bool SetFilletEnd(Point pMid)
        {
            // Mirrors SetFilletStart on the right beam: the mid point is projected onto a circle
            // grown by DimFl about ColumnOrigin2, and the tangent there is cut by the edge line
            // shifted by -DimFl. The X of that point, placed on the unshifted edge, is the fillet
            // end.
            var pTanTo1 = new Point(ToRightBeamFromLeftBeam(pMid));
            var ratio = (PlateRadius + Data.DimFl[RightBeamIndex]) / Utilities.Get2DDistance(pTanTo1.X, pTanTo1.Y, ColumnOrigin2.X, ColumnOrigin2.Y);
            midArcPoint.X = ratio * pTanTo1.X;
            midArcPoint.Y = ColumnOrigin2.Y + ratio * (pTanTo1.Y - ColumnOrigin2.Y);
            midArcPoint.Z = 0;
            var dx = midArcPoint.X;
            var dy = midArcPoint.Y - ColumnOrigin2.Y;
            Utilities.Rotate90(dx, dy, out dx, out dy);
            tangentEndPoint = new Point(midArcPoint.X + dx, midArcPoint.Y + dy, midArcPoint.Z);

            var arcEnd = new Point(arcEndPoint.X, arcEndPoint.Y - Data.DimFl[RightBeamIndex], 0d);
            var intersectPoint1 = new Point(TabLeftChamferEndPoint ?? TabEndFaceStartPoint) {Y = arcEnd.Y};

            var pI = Intersection.LineToLine(new Line(midArcPoint, tangentEndPoint), new Line(arcEnd, intersectPoint1));
            if (pI == null) return false;

            filletEnd = new Point(pI.Point1.X, arcEndPoint.Y, arcEndPoint.Z);
            return true;
        }

        private bool SetFilletStart(Point pMid)
        {
            // Scales the chord midpoint from the centre (0, ColumnOrigin1.Y) onto a circle of
            // radius PlateRadius + DimFr, so the tangent there is the straight edge shifted by
            // DimFr; e.g. R 400 and DimFr 20 with the midpoint 380 from the centre give a ratio of
            // 420/380.
            var ratio = (PlateRadius + Data.DimFr[LeftBeamIndex]) / Utilities.Get2DDistance(pMid.X, pMid.Y, ColumnOrigin1.X, ColumnOrigin1.Y);
            midArcPoint = new Point(ratio * pMid.X, ColumnOrigin1.Y + ratio * (pMid.Y - ColumnOrigin1.Y), 0d);
            var dx = midArcPoint.X;
            var dy = midArcPoint.Y - ColumnOrigin1.Y;
            Utilities.Rotate90(dx, dy, out dx, out dy);
            tangentEndPoint = new Point(midArcPoint.X + dx, midArcPoint.Y + dy, midArcPoint.Z);

            // The edge line is shifted by DimFr; where it meets the shifted tangent lies a point
            // DimFr from both real lines, and its X on the real edge is where the fillet starts.
            var arcStart = new Point(arcStartPoint.X, arcStartPoint.Y + Data.DimFr[LeftBeamIndex], 0d);
            var intersectPoint1 = new Point(TabRightChamferEndPoint ?? TabEndFaceEndPoint) {Y = arcStart.Y};

            var pI = Intersection.LineToLine(new Line(midArcPoint, tangentEndPoint), new Line(arcStart, intersectPoint1));
            // Parallel lines give null and the corner is abandoned.
            if (pI == null) return false;
            filletStart = new Point(pI.Point1.X, arcStartPoint.Y, arcStartPoint.Z);
            return true;
        }

        private bool MoveArcPoints()
        {
            // Slides each arc end point along its edge line, from the point towards the chamfer
            // end (or the tab end-face point when there is no chamfer), until it meets the
            // tangent, so the straight edge meets each beam-side edge exactly.
            var weldLine = new Line(midArcPoint, tangentEndPoint);

            var chamferDetail = TabRightChamferEndPoint ?? TabEndFaceEndPoint;
            var splitLine = new Line(arcStartPoint, chamferDetail);
            var pI = Intersection.LineToLine(weldLine, splitLine);
            if (pI == null) return false;
            arcStartPoint = pI.Point1;

            chamferDetail = TabLeftChamferEndPoint ?? TabEndFaceStartPoint;
            // The right end is worked in left-beam coordinates so that both lines share one frame,
            // and it is mapped back to right-beam coordinates afterwards.
            var point = ToLeftBeam(FromRightBeamTM.Transform(chamferDetail));

            var arcEndOnRight = FromRightBeamTM.Transform(arcEndPoint);
            var arcEndOnLeft = ToLeftBeam(arcEndOnRight);
            
            splitLine = new Line(arcEndOnLeft, point);
            pI = Intersection.LineToLine(weldLine, splitLine);
            if (pI == null) return false;
            arcEndPoint = ToRightBeam(FromLeftBeamTM.Transform(pI.Point1));
            return true;
        }

        private void SetTangentEndPoint()
        {
            // Rotating the radius vector from (0, ColumnOrigin1.Y) to midArcPoint by 90 degrees
            // gives the tangent direction, so midArcPoint and tangentEndPoint define the tangent
            // line.
            var dx = midArcPoint.X;
            var dy = midArcPoint.Y - ColumnOrigin1.Y;
            Utilities.Rotate90(dx, dy, out dx, out dy);
            tangentEndPoint = new Point( midArcPoint.X + dx, midArcPoint.Y + dy, midArcPoint.Z);
        }

        private Point SetMidArcPoint()
        {
            // The chord midpoint, with the end point brought into left-beam coordinates, is scaled
            // from the centre onto the circle. E.g. with centre (0,0) and R 500, the midpoint
            // (240,320) lies 400 away, so it is scaled by 1.25 to (300,400). The unprojected
            // midpoint is returned for the fillet steps.
            var pMidArc = Utilities.MidPoint(arcStartPoint, ToLeftBeamFromRightBeam(arcEndPoint));
            var ratio = PlateRadius / Utilities.Get2DDistance(pMidArc.X, pMidArc.Y, ColumnOrigin1.X, ColumnOrigin1.Y);
            midArcPoint = new Point( ratio * pMidArc.X, ColumnOrigin1.Y + ratio * (pMidArc.Y - ColumnOrigin1.Y), 0d);
            return pMidArc;
        }

        private bool SetArcEndPoint()
        {
            // The end edge lies at -(B2 + DimE). It must cut the circle with a unit to spare above
            // the circle's lowest point, otherwise the square root below has no real result.
            var y = -(B2 + Data.DimE[RightBeamIndex]);
            if (y - 1 < -PlateRadius + ColumnOrigin2.Y) return false;
            var dy = y - ColumnOrigin2.Y;
            arcEndPoint = new Point(Math.Sqrt(PlateRadius * PlateRadius - dy * dy), y, 0d);

            // Rejects the corner when the end point, taken into left-beam coordinates, has a Y at
            // least one unit below the Y of the chamfer end (or tab end-face) point.
            var point1 = ToLeftBeam(FromRightBeamTM.Transform(arcEndPoint));
            if (point1.Y + 1 <= (TabRightChamferEndPoint == null ? TabEndFaceEndPoint.Y : TabRightChamferEndPoint.Y))
                return false;
            return true;
        }

        private bool SetArcStartPoint()
        {
            // The start edge lies at B1 + DimE, with the same one-unit margin against the top of
            // the circle. x takes the positive root, so the point lies on the +X side of the
            // centre.
            var y = B1 + Data.DimE[LeftBeamIndex];
            if (y + 1 > ColumnOrigin1.Y + PlateRadius) return false;
            var dy = y - ColumnOrigin1.Y;
            arcStartPoint = new Point(Math.Sqrt(PlateRadius * PlateRadius - dy * dy), y, 0d);
            return true;
        }

        private void GetWeldTabPoints()
        {
            if (Data.SplitPlate != 1) return;

            // The split direction runs from the origin at AngleA degrees and is made 100 plate
            // radii long so that it reaches the edge.
            var angle = Utilities.DegToRad(Data.AngleADegrees);
            var point12000 = Utilities.RotatedPoint(angle, new Point(100 * PlateRadius, 0, 0));
            var lineA = new Line(new Point(0, 0, 0), point12000);

            // Extend splitting lines to intersect at pInt
            var arcStart = new Point(FromLeftBeam(arcStartPoint).X, FromLeftBeam(arcStartPoint).Y, 0);
            var arcEnd = new Point(FromRightBeam(arcEndPoint).X, FromRightBeam(arcEndPoint).Y, 0);

            var split = new Line(new LineSegment(arcStart,arcEnd));
            var pInt = Intersection.LineToLine(lineA, split);
            // LineToLine returns the shortest segment between the lines. A null result, or a
            // length of 0.001 or more, means the lines do not meet, and no tabs are made.
            if (pInt == null || pInt.Length() >= 0.001) return;

            var InterXd = Distance.PointToPoint(pInt.Point1, arcStart);

            // Calculate key distances
            var ddA = InterXd - Data.DimEy + Data.DimEt;
            // Example: InterXd 500, DimEy 100 and DimEt 5 give ddA 405, ddB 505, ddC 495 and ddD
            // 595, so each tab is DimEy long and the two overlap by 2·DimEt across the split.
            var ddB = InterXd + Data.DimEt;
            var ddC = InterXd - Data.DimEt;
            var ddD = InterXd + Data.DimEy - Data.DimEt;
            // Both tabs must lie more than one unit inside the edge length.
            if (ddA <= 1 || ddD + 1 >= Distance.PointToPoint(arcStart, arcEnd)) return;

            // Create the edge coordinate system
            CreateEdgeSystem(arcEnd, arcStart);

            // Left end: the line through the chamfer (or end-face) point and the arc start, both
            // shifted by DimFr, is cut by the edge-parallel line at local y = DimFr, and its local
            // X becomes WcLsx.
            var detailPoint = TabRightChamferEndPoint == null
                    ? FromLeftBeam(new Point(TabEndFaceEndPoint.X, TabEndFaceEndPoint.Y + Data.DimFr[leftBeamIndex], TabEndFaceEndPoint.Z))
                    : FromLeftBeam(new Point(TabRightChamferEndPoint.X, TabRightChamferEndPoint.Y + Data.DimFr[leftBeamIndex], TabRightChamferEndPoint.Z));
            detailPoint.Z = 0;
            var arcStart2 = FromLeftBeam(new Point(arcStartPoint.X, arcStartPoint.Y + Data.DimFr[leftBeamIndex], arcStartPoint.Z));
            arcStart2.Z = 0;
            var oCRLine = new Line(detailPoint, arcStart2);

            var log = new Line(fromEdgeCS.Transform(new Point(0, Data.DimFr[leftBeamIndex], 0)), fromEdgeCS.Transform(new Point(1000, Data.DimFr[leftBeamIndex], 0)));
            var pI = Intersection.LineToLine(oCRLine, log);            
            var WcLsx = toEdgeCS.Transform(pI.Point1).X;

            // Same for the right end with a shift of -DimFl, giving WcRsx.
            detailPoint = TabLeftChamferEndPoint == null
                    ? FromRightBeam(new Point(TabEndFaceStartPoint.X, TabEndFaceStartPoint.Y - Data.DimFl[rightBeamIndex], TabEndFaceStartPoint.Z))
                    : FromRightBeam(new Point(TabLeftChamferEndPoint.X, TabLeftChamferEndPoint.Y - Data.DimFl[rightBeamIndex], TabLeftChamferEndPoint.Z));
            detailPoint.Z = 0;
            var arcEnd2 = FromRightBeam(new Point(arcEndPoint.X, arcEndPoint.Y - Data.DimFl[rightBeamIndex], arcEndPoint.Z));
            arcEnd2.Z = 0;
            oCRLine = new Line(detailPoint, arcEnd2);

            log = new Line(fromEdgeCS.Transform(new Point(0, Data.DimFl[rightBeamIndex], 0)), fromEdgeCS.Transform(new Point(1000, Data.DimFl[rightBeamIndex], 0)));
            pI = Intersection.LineToLine(oCRLine, log);
            var WcRsx = toEdgeCS.Transform(pI.Point1).X;

            // Check if tabs are toward the end of the split lines and avoid column
            if (ddA - Data.DimEr <= WcLsx + 1 || ddD + Data.DimEr >= WcRsx - 1) return;

            // Define the weld tab points
            tab1InnerStartPoint = fromEdgeCS.Transform(new Point(ddA, 0.0, 0));
            // Inner points lie on the edge (local y 0) and outer points lie DimEx off it; tab1
            // spans ddA to ddB and tab2 spans ddC to ddD.
            tab1OuterStartPoint = fromEdgeCS.Transform(new Point(ddA, Data.DimEx, 0));
            tab1OuterEndPoint = fromEdgeCS.Transform(new Point(ddB, Data.DimEx, 0));
            tab2OuterStartPoint = fromEdgeCS.Transform(new Point(ddC, Data.DimEx, 0));
            tab2OuterEndPoint = fromEdgeCS.Transform(new Point(ddD, Data.DimEx, 0));
            tab2InnerEndPoint = fromEdgeCS.Transform(new Point(ddD, 0.0, 0));                                  

            // A cut edge counts as one lug only when tabs are requested; plateIsCut is set either
            // way.
            lugsDefined = Data.CreateWeldTabs ? lugsDefined + 1 : lugsDefined;
            plateIsCut = true;
        }

        private void CreateEdgeSystem(Point pStart, Point pEnd)
        {
            // The origin is pEnd and X points from pEnd to pStart, so the call (arcEnd, arcStart)
            // puts the origin at the arc start. Y is X crossed with the vertical, so it lies in
            // the plate plane.
            var X = new Vector(pStart.X - pEnd.X, pStart.Y - pEnd.Y, pStart.Z - pEnd.Z);
            var Y = Vector.Cross(X, new Vector(0.0, 0.0, 1000.0));
            var logtcs = new CoordinateSystem(pEnd, X, Y);
            fromEdgeCS = MatrixFactory.FromCoordinateSystem(logtcs);
            toEdgeCS = MatrixFactory.ToCoordinateSystem(logtcs);
        }

        private void SetFullPlateOuterPoints()
        {
            // Outline order is fillet start, rounded arc start, rounded arc end, fillet end; left
            // points go through the left-beam transform and right points through the right-beam
            // one.
            SetChamfers();
            AddContourPoint(FromLeftBeamTM, filletStart, null, FullPlateOuterPoints);
            AddContourPoint(FromLeftBeamTM, arcStartPoint, chamferFr, FullPlateOuterPoints);
            AddContourPoint(FromRightBeamTM, arcEndPoint, chamferFl, FullPlateOuterPoints);
            AddContourPoint(FromRightBeamTM, filletEnd, null, FullPlateOuterPoints);
        }

        private void SetSplitPlateWithNoTabPoints()
        {
            SetChamfers();

            // Plate 1 keeps the left side and stops at tab1's outer end, while plate 2 starts at
            // tab2's outer start. Tab points are already in the shared frame, so no transform is
            // passed.
            AddContourPoint(FromLeftBeamTM, filletStart, null, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, arcStartPoint, chamferFr, OuterPlate1Points);
            AddContourPoint(null, tab1OuterEndPoint, null, OuterPlate1Points);

            AddContourPoint(null, tab2OuterStartPoint, null, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, arcEndPoint, chamferFl, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, filletEnd, null, OuterPlate2Points);
        }

        private void SetSplitPlateWithTabPoints()
        {
            // The inner tab corners get a rounding of DimEr when it is positive and stay sharp
            // otherwise.
            var chamferTab = Data.DimEr > 0 ? new Chamfer(Data.DimEr, 0d, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING) : null;

            SetChamfers();

            AddContourPoint(FromLeftBeamTM, filletStart, null, OuterPlate1Points);
            AddContourPoint(FromLeftBeamTM, arcStartPoint, chamferFr, OuterPlate1Points);
            AddContourPoint(null,           tab1InnerStartPoint, chamferTab, OuterPlate1Points);
            AddContourPoint(null,           tab1OuterStartPoint, null, OuterPlate1Points);
            AddContourPoint(null,           tab1OuterEndPoint, null, OuterPlate1Points);

            AddContourPoint(null,           tab2OuterStartPoint, null, OuterPlate2Points);
            AddContourPoint(null,           tab2OuterEndPoint, null, OuterPlate2Points);
            AddContourPoint(null,           tab2InnerEndPoint, chamferTab, OuterPlate2Points);            
            AddContourPoint(FromRightBeamTM, arcEndPoint, chamferFl, OuterPlate2Points);
            AddContourPoint(FromRightBeamTM, filletEnd, null, OuterPlate2Points);
        }

        private void SetChamfers()
        {
            // A zero or negative fillet dimension gives no rounding, leaving a sharp corner.
            chamferFr = Data.DimFr[leftBeamIndex] > 0 ? new Chamfer(Data.DimFr[leftBeamIndex], 0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING) : null;
            chamferFl = Data.DimFl[rightBeamIndex] > 0 ? new Chamfer(Data.DimFl[rightBeamIndex], 0, Chamfer.ChamferTypeEnum.CHAMFER_ROUNDING) : null;
        }       
        #endregion
   }
}
