/*
 * Builds one straight dimension set for a picked drawing beam. It looks up the model beam and
 * aligns the model work plane with the active view's display coordinate system. It then deletes
 * this style's earlier dimensions for that beam and intersects the highest upward-facing solid
 * face with the beam's center line. Those intersection points, together with the beam's start and
 * end points, become the dimension points. The new set is tagged with the style value and the beam
 * GUID so the next run can purge it, the shared offset is advanced, and the drawing is committed;
 * the saved work plane is restored in finally, even after an early return.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BraceDimensions.Extensions;
using BraceDimensions.Tools;
using BraceDimensions.ViewModel;
using Tekla.Structures;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using static Tekla.Structures.Model.Solid;
using Point = Tekla.Structures.Geometry3d.Point;
namespace BraceDimensions.ModelLogic.BraceDims
{
public class BraceDimensionSet1 : BraceDimensionSetBase
    {
        /// <summary>
        /// Tag value written into each dimension's style user property, so PurgeStyleDimensions
        /// removes only Style1 dimensions of the same beam.
        /// </summary>
        private const string DimStyle1UdaValue = "BraceDimStyle1";

        public override List<DrawingObject> Dimensions { get { return _dimensions; } set { _dimensions = value; } }
        private List<DrawingObject> _dimensions = new List<DrawingObject>();

        public BraceDimensionSet1(SavedSetting handrailDimension, DimOffsets offsets) : base(handrailDimension, offsets)
        {

        }

        protected override void CreateDimSet(Tekla.Structures.Drawing.Part dwgPart)
        {
            if (!_drawingInput.IsValidInput())
            {
                return;
            }

            // Captured before any work plane change so the finally block can put it back.
            var workPlane = new Model().GetWorkPlane();
            try
            {
                var model1 = new Model();
                var modelPart = model1.SelectModelObject(dwgPart.ModelIdentifier) as Tekla.Structures.Model.Part;
                if (modelPart == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet1 failed, unable to get model part from drawing part.");
                    return;
                } 
                
                var beam1 = modelPart as Beam;
                if (beam1 == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet1 skipped, drawing part does not represent model beam.");
                    return;
                }

                // set model plane to the the viewplane
                var model = new Model();                
                model.SetWorkPlaneToGlobal();
                // From here on, the face, center line and start/end coordinates are read in the
                // view's display system, which is the system the dimension points are handed to
                // the view in.
                model.SetWorkPlane(_drawingInput.ActiveView.DisplayCoordinateSystem);

                // needed a unique attrib file for these dims..
                var dimAttsFile = GetBraceDimensionAttributes(ApplicationSettings.Style1Attributes);

                // remove all previously created dim that exist.
                PurgeStyleDimensions(_drawingInput.ActiveView, beam1, DimStyle1UdaValue);

                modelPart.Select();

               var origin = new Point(0.0, 0.0, 0.0);

                // Returns the highest part face whose normal lies within the tolerance of +Z in
                // the current work plane, or null when no face qualifies.
                var forwardBeamFace = GetForwardFace(beam1, _drawingInput.ActiveView, SolidCreationTypeEnum.HIGH_ACCURACY);
                if (forwardBeamFace == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet1 failed, did not find forward solid face.");
                    return;
                }

                var beamCenterLine = beam1.GetCenterLine(10.0);
                // Plane through the center line's start point, spanned by X and Y, so face edges
                // are flattened onto the view's XY plane before they are intersected with the
                // center line.
                var projectionPlane = new GeometricPlane(beamCenterLine.Point1, new Vector(1.0,0.0,0.0), new Vector(0.0,1.0,0.0));

                var beamIntPoints = GetFaceLineIntersectionPoints(forwardBeamFace, beamCenterLine, projectionPlane);
                if (beamIntPoints == null || beamIntPoints.Count < 2)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet1 failed, did not find plane to linesegment intersections.");
                    return;
                }

                // Sorted by distance from the work plane origin; the nearest and farthest points
                // become the two bottom references. For example, distances 120, 480 and 900 keep
                // the points at 120 and 900.
                var farthestIntPoints = beamIntPoints.OrderBy(f => Distance.PointToPoint(origin, f)).ToList();
                var firstIntPoint = farthestIntPoints.First();
                var lastIntPoint = farthestIntPoints.Last();

                var bottomRefPts = new List<Point>();
                bottomRefPts.Add(firstIntPoint);
                bottomRefPts.Add(lastIntPoint);

                var topRefPts = new List<Point> { beam1.StartPoint, beam1.EndPoint };

                // Union keeps one copy of points that are equal under Point's equality, and the X
                // sort gives the points in left-to-right order.
                var faceIntersectionPoints = bottomRefPts.Union(topRefPts).OrderBy(f => f.X).ToList();
                
                var v1FarthestIntPoints = new Vector(lastIntPoint - firstIntPoint);
                // Crossing Y with the reference vector and then crossing the vector with that
                // result gives an in-plane perpendicular. For v=(1,0,0): Y×v=(0,0,-1), then
                // v×(0,0,-1)=(0,1,0), so a horizontal reference dimensions along +Y.
                var dimDir = Vector.Cross(new Vector(0.0, 1.0, 0.0), v1FarthestIntPoints);

                if (!CreateDimSetSafely(_drawingInput.ActiveView, faceIntersectionPoints.ToPointList(), Vector.Cross(v1FarthestIntPoints,dimDir).GetNormal(), DimensionOffsets.HorizontalDimOffset, dimAttsFile, ref _dimensions))
                {
                    Trace.WriteLine("Could not create Style1 brace dimensions.");
                }

                // The offset grows even when creation failed, so any later set sharing this
                // DimOffsets is placed one gap further out.
                DimensionOffsets.HorizontalDimOffset += DimOffsets.DimensionGap;

                // tag dims and commit
                TagDimensionSets(DimStyle1UdaValue, beam1);
                // Tagging has just written user properties to the new sets; the commit saves them
                // together with the sets.
                var drawingHandler = new DrawingHandler();
                var drawing = drawingHandler.GetActiveDrawing();
                drawing.CommitChanges();

            }
            finally
            {
                // reset modelplane
                new Model().SetWorkPlane(workPlane);
            }
        }
    }
}
