/*
 * Dimensions bolt positions at both ends of a brace beam in the active view. CreateDimSet follows
 * the same sequence as the other styles: save and switch the work plane, purge earlier dimensions
 * of this style, find the segment where the forward face meets the view plane, then tag, commit
 * and restore. Bolts from every bolt group are split by whichever beam end they lie nearer. For
 * each end it creates one set from those bolts plus the beam end point and, when the end has
 * bolts, a second set from the bolts plus a reference point from GetPartHorizontalRefPoint. The
 * shared offsets grow after each run, so the next beam's dimensions sit further out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.Operations;
using Tekla.Structures.Model.UI;
using BraceDimensions.Extensions;
using BraceDimensions.Tools;
using BraceDimensions.ViewModel;
using Operation = Tekla.Structures.Model.Operations.Operation;

namespace BraceDimensions.ModelLogic.BraceDims
{
    public class BraceDimensionSet4 : BraceDimensionSetBase
    {
        /// <summary>
        /// Used to purge earlier dimensions and to tag new ones, so rerunning this style replaces
        /// its dimensions instead of stacking them.
        /// </summary>
        private const string DimStyle4UdaValue = "BraceDimStyle4";
        private List<DrawingObject> _dimensions = new List<DrawingObject>();
        public override List<DrawingObject> Dimensions
        {
            get { return _dimensions; }
            set { _dimensions = value; }
        }

        // -------------------------------------------------------------------------------

        public BraceDimensionSet4(SavedSetting handrailDimension, DimOffsets offsets) : base(handrailDimension, offsets)
        {
        }

        // -------------------------------------------------------------------------------

        protected override void CreateDimSet(Tekla.Structures.Drawing.Part dwgPart)
        {
            if (!_drawingInput.IsValidInput()) return;

            var workplane = TxModel.GetWorkPlane(new Tekla.Structures.Model.Model());
            try
            {
                var modelPart = new Tekla.Structures.Model.Model().SelectModelObject(dwgPart.ModelIdentifier) as Tekla.Structures.Model.Part;
                if (modelPart == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet4 failed, unable to get model part from drawing part.");
                    return;
                }

                var modelBeam = modelPart as Tekla.Structures.Model.Beam;
                if (modelBeam == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet4 skipped, drawing part does not represent model beam.");
                    return;
                }

                TxModel.SetWorkPlaneToGlobal(new Tekla.Structures.Model.Model());
                TxModel.SetWorkPlane(new Tekla.Structures.Model.Model(), _drawingInput.ActiveView.DisplayCoordinateSystem);

                // Style 4 reads straight dimension attributes rather than the angle attributes
                // Style 3 uses.
                var dimStyleAttributes = GetBraceDimensionAttributes(ApplicationSettings.Style4Attributes);
                //remove old dimensions for this style, leave the rest
                BraceDimensionSetBase.PurgeStyleDimensions(_drawingInput.ActiveView, modelBeam, DimStyle4UdaValue);

                modelBeam.Select();   //get access to solid center line face below
                var forwardFace = BraceDimensionSetBase.GetForwardFace(modelBeam, _drawingInput.ActiveView);
                if (forwardFace == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet4 failed, did not find forward solid face.");
                    return;
                }

                var referenceLine = TxGeometry.GetCenterLine(modelBeam, 10);
                var plane = new GeometricPlane(referenceLine.Point1, new Vector(1, 0, 0), new Vector(0, 1, 0));
                var intersectionPoints = BraceDimensionSetBase.GetFaceLineIntersectionPoints(forwardFace, referenceLine, plane);
                if (intersectionPoints == null || intersectionPoints.Count < 2)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet4 failed, did not find plane to linesegment intersections.");
                    return;
                }

                // The nearest point to the work plane origin becomes ptStart and the farthest
                // ptEnd; midLine supplies the two end candidates for the reference point lookup.
                var sortedIntersectionPoints = intersectionPoints.OrderBy(f => Distance.PointToPoint(new Point(0, 0, 0), f));
                var ptStart = sortedIntersectionPoints.First();
                var ptEnd = sortedIntersectionPoints.Last();
                var midLine = new LineSegment(ptStart, ptEnd);

                var boltListA = new List<Point>();
                var boltListB = new List<Point>();
                // Only items that are BoltGroup objects contribute positions; anything else in the
                // enumerator is skipped.
                var modelBoltGroups = modelBeam.GetBolts();
                while (modelBoltGroups.MoveNext())
                {
                    var symmetricalBoltArray = modelBoltGroups.Current as BoltGroup;
                    if (symmetricalBoltArray != null)
                    {
                        foreach (Point bp in symmetricalBoltArray.BoltPositions)
                        {
                            // A bolt farther from EndPoint than from StartPoint belongs to the
                            // start end (A), otherwise to the finish end (B); with start (0,0,0)
                            // and end (3000,0,0), a bolt at (100,0,0) gives 2900 > 100 and goes to
                            // A, while one at (1500,0,0) ties and goes to B.
                            if (Distance.PointToPoint(modelBeam.EndPoint, bp) > Distance.PointToPoint(modelBeam.StartPoint, bp))
                            {
                                // Positions repeated across bolt groups are added only once per
                                // list.
                                if (!boltListA.Contains(bp)) boltListA.Add(bp);
                            }
                            else
                            {
                                if (!boltListB.Contains(bp)) boltListB.Add(bp);
                            }
                        }
                    }
                }

                //calc vector along forward edge of solid
                var vDirection = new Vector(ptEnd - ptStart);
                // Flipping to non-negative X makes the dimension directions below independent of
                // which face point was nearest the origin.
                if (vDirection.X < 0) vDirection *= -1;

                // For vDirection (1,0,0) this gives (0,0,-1), and the direction passed to the
                // end-point sets, Cross(vDirection, vSurfaceNormal), becomes (0,1,0), a unit
                // vector perpendicular to the segment within the view plane.
                var vSurfaceNormal = Vector.Cross(new Vector(0, 1, 0), vDirection);    //y plane of vertical part

                //get bolt projections to line for each metric ruler at the beginning or end of part and create a dimension set
                var boltToXYProjections = new List<Point>(boltListA) { modelBeam.StartPoint };
                if (!BraceDimensionSetBase.CreateDimSetSafely(_drawingInput.ActiveView,
                    boltToXYProjections.ToPointList(), Vector.Cross(vDirection, vSurfaceNormal).GetNormal(),
                    DimensionOffsets.HorizontalDimOffset, dimStyleAttributes, ref _dimensions))
                {
                    Trace.WriteLine("Could not create Style4 brace start end skew bolt dimensions.");
                }

                // Finish-end bolts plus the beam end point, using the same direction and
                // horizontal offset as the start-end set.
                var boltToXYProjections2 = new List<Point>(boltListB) { modelBeam.EndPoint };
                if (!BraceDimensionSetBase.CreateDimSetSafely(_drawingInput.ActiveView,
                    boltToXYProjections2.ToPointList(), Vector.Cross(vDirection, vSurfaceNormal).GetNormal(),
                    DimensionOffsets.HorizontalDimOffset, dimStyleAttributes, ref _dimensions))
                {
                    Trace.WriteLine("Could not create Style4 brace finish end skew bolt dimensions.");
                }

                var refPoint = GetPartHorizontalRefPoint(modelBeam, boltListA, midLine);
                // Skipped when the start end has no bolts; GetPartHorizontalRefPoint returns null
                // in that case anyway.
                if (refPoint != null && boltListA.Count > 0)
                {
                    var boltToZProjections = new List<Point>(boltListA) { refPoint };
                    // dirHoriz is the reverse of the end-point direction. Crossing it with
                    // vSurfaceNormal gives vDirection normalized, so the start end uses minus
                    // vDirection when Y is non-negative and plus vDirection otherwise; for
                    // vDirection (1,0,0) that is (-1,0,0).
                    var dirHoriz = Vector.Cross(vSurfaceNormal, vDirection).GetNormal();
                    var dirMetricDim = vDirection.Y < 0 ? Vector.Cross(dirHoriz, vSurfaceNormal).GetNormal() : Vector.Cross(dirHoriz, vSurfaceNormal).GetNormal() * -1;
                    if (!BraceDimensionSetBase.CreateDimSetSafely(_drawingInput.ActiveView,
                        boltToZProjections.ToPointList(), dirMetricDim,
                        DimensionOffsets.VerticalDimOffset, dimStyleAttributes, ref _dimensions))
                    {
                        Trace.WriteLine("Could not create Style4 brace start end horizontal bolt dimensions.");
                    }
                }

                var refPoint2 = GetPartHorizontalRefPoint(modelBeam, boltListB, midLine);
                if (refPoint2 != null && boltListB.Count > 0)
                {
                    var boltToZProjections2 = new List<Point>(boltListB) { refPoint2 };
                    var dirHoriz = Vector.Cross(vSurfaceNormal, vDirection).GetNormal();
                    // The finish end takes the opposite sign from the start end, so the two sets
                    // face away from each other along the segment.
                    var dirMetricDim = vDirection.Y < 0 ? Vector.Cross(dirHoriz, vSurfaceNormal).GetNormal() * -1 : Vector.Cross(dirHoriz, vSurfaceNormal).GetNormal();
                    if (!BraceDimensionSetBase.CreateDimSetSafely(_drawingInput.ActiveView,
                        boltToZProjections2.ToPointList(), dirMetricDim,
                        DimensionOffsets.VerticalDimOffset, dimStyleAttributes, ref _dimensions))
                    {
                        Trace.WriteLine("Could not create Style4 brace start end horizontal bolt dimensions.");
                    }
                }

                // DimensionOffsets is the shared offsets object, so each call pushes later sets
                // 200 further out; with default offsets, horizontal goes from 200 to 400 and
                // vertical from 150 to 350.
                DimensionOffsets.HorizontalDimOffset += DimOffsets.DimensionGap;
                DimensionOffsets.VerticalDimOffset += DimOffsets.DimensionGap;

                TagDimensionSets(DimStyle4UdaValue, modelBeam);

                var drawingHandler = new DrawingHandler();
                drawingHandler.GetActiveDrawing().CommitChanges();
            }
            finally
            {
                TxModel.SetWorkPlane(new Tekla.Structures.Model.Model(), workplane);
            }
        }

        /// <summary>
        /// Picks the center-line endpoint nearer the first bolt. For parts matching the angle or
        /// tee filter it probes the part solid with a line through that endpoint and returns the
        /// last intersection point; other parts, and probes that hit nothing, return the endpoint
        /// itself. Returns null for a null or empty bolt list and throws only for a null part.
        /// </summary>
        private Point GetPartHorizontalRefPoint(Tekla.Structures.Model.Part modelPart, IList<Point> boltDims, LineSegment adjBeamCenterLine)
        {
            if (modelPart == null) throw new ArgumentNullException("modelPart");
            if (boltDims == null || boltDims.Count < 1) return null;

            // Only boltDims[0] decides the end; if it is equally distant from both ends, Point2 is
            // chosen.
            var nearPt = Distance.PointToPoint(adjBeamCenterLine.Point2, boltDims[0]) > Distance.PointToPoint(adjBeamCenterLine.Point1, boltDims[0])
                ?
                new Point(adjBeamCenterLine.Point1)
                :
                new Point(adjBeamCenterLine.Point2);

            // Probe length is 1.5 times the larger section size, for example 225 for a 100 by 150
            // section, so the probe reaches past the part's outline.
            var widthCompensation = Math.Max(TxPart.GetWidth(modelPart), TxPart.GetHeight(modelPart)) * 1.5;

            //                  |
            //                  |
            //    nearPt  -  -  -  (i)
            //                  |
            if (Operation.ObjectMatchesToFilter(modelPart, ApplicationSettings.AnglePartsFilter))
            {
                var leftpt = new Point(nearPt);
                var rightpt = new Point(nearPt);
                // Angle parts are first probed from nearPt along the part's negative Y axis.
                TxGeometry.Translate(rightpt, modelPart.GetCoordinateSystem().AxisY * -1 * widthCompensation);
                var intersects = modelPart.GetSolid().Intersect(new LineSegment(leftpt, rightpt));
                if (intersects == null || intersects.Count < 1)
                {
                    // When the Y probe misses, a second probe runs along the part's negative Z
                    // axis, and nearPt is returned only if both miss.
                    var zbotpt = new Point(nearPt);
                    var ztoppt = new Point(nearPt);
                    TxGeometry.Translate(ztoppt, TxGeometry.GetAxisZ(modelPart.GetCoordinateSystem()) * -1 * widthCompensation);
                    intersects = modelPart.GetSolid().Intersect(new LineSegment(zbotpt, ztoppt));

                    if (intersects == null || intersects.Count < 1)
                    {
                        Trace.WriteLine("BraceDimensions: Style4, could not find angle horizontal dim point.");
                        return nearPt;
                    }

                    // The last point in the intersection list is used as the reference point.
                    return intersects[intersects.Count - 1] as Point;
                }
                return intersects[intersects.Count - 1] as Point;
            }

            //     |
            // - - | (i)  - - -  nearPt  -  -  -  (i)
            //     |
            Trace.WriteLine(TxGeometry.GetAxisZ(modelPart.GetCoordinateSystem()));
            // Tee parts qualify only when their Z axis is parallel to global Z within a tolerance
            // of 15, as judged by IsParallel.
            if (Operation.ObjectMatchesToFilter(modelPart, ApplicationSettings.TeePartsFilter) &&
                TxGeometry.IsParallel(TxGeometry.GetAxisZ(modelPart.GetCoordinateSystem()), new Vector(0, 0, 1), 15))
            {
                var leftpt = new Point(nearPt);
                // Both probe ends are lifted 25.4 along Z and placed half the compensation to
                // either side along the part's Y axis, so the probe is centered on nearPt with
                // total length widthCompensation.
                leftpt.Translate(0, 0, 25.4);
                TxGeometry.Translate(leftpt, modelPart.GetCoordinateSystem().AxisY * -1 * widthCompensation * 0.5);
                var rightpt = new Point(nearPt);
                rightpt.Translate(0, 0, 25.4);
                TxGeometry.Translate(rightpt, modelPart.GetCoordinateSystem().AxisY * widthCompensation * 0.5);
                var intersects = modelPart.GetSolid().Intersect(new LineSegment(leftpt, rightpt));

                if (intersects == null || intersects.Count < 1)
                {
                    Trace.WriteLine("BraceDimensions: Style4, could not find tee horizontal dim point.");
                    return nearPt;
                }

                return intersects[intersects.Count - 1] as Point;
            }
            // Parts matching neither filter, or tees not aligned with global Z, use the
            // center-line endpoint directly.
            return nearPt;
        }
    }
}
