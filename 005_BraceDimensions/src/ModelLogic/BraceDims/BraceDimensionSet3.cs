/*
 * Builds one angle dimension for a brace beam in the active drawing view. CreateDimSet checks that
 * there is input, saves the model work plane and switches it to the view's display coordinate
 * system. It then removes dimensions tagged earlier with this style. Next it intersects the beam's
 * forward solid face with a view-plane through the beam's center line and dimensions the angle
 * between the view's X axis and that segment, measured at the segment midpoint. New dimensions
 * collect in _dimensions and are tagged with the style value before the drawing is committed, and
 * the saved work plane is restored in finally on every exit path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using BraceDimensions.Extensions;
using BraceDimensions.Tools;
using BraceDimensions.ViewModel;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Operations;
using static Tekla.Structures.Model.Solid;
using Tekla.Structures.Model.UI;

namespace BraceDimensions.ModelLogic.BraceDims
{
    public class BraceDimensionSet3 : BraceDimensionSetBase
    {
        /// <summary>
        /// The same value is used to purge earlier dimensions and to tag new ones, so running the
        /// style again replaces its dimensions instead of stacking copies.
        /// </summary>
        private const string DimStyle3UdaValue = "BraceDimStyle3";
        public const double AngleTolerance = 1.05;
        /// <summary>
        /// Filled by CreateDimSetSafely through ref, so the list grows with each dimension actually
        /// created and is what TagDimensionSets works from.
        /// </summary>
        private List<DrawingObject> _dimensions = new List<DrawingObject>();
        public override List<DrawingObject> Dimensions
        {
            get { return _dimensions; }
            set { _dimensions = value; }
        }

        // -------------------------------------------------------------------------------

        public BraceDimensionSet3(SavedSetting handrailDimension, DimOffsets offsets) : base(handrailDimension, offsets)
        {
        }

        // -------------------------------------------------------------------------------

        protected override void CreateDimSet(Part dwgPart)
        {
            // With no selected or picked part the method ends before touching the work plane, so
            // nothing needs restoring.
            if (!_drawingInput.IsValidInput()) return;

            // Captured outside the try so the finally block can put it back even after an early
            // return or exception.
            var workplane = TxModel.GetWorkPlane(new Tekla.Structures.Model.Model());
            try
            {
                var modelPart = new Tekla.Structures.Model.Model().SelectModelObject(dwgPart.ModelIdentifier) as Tekla.Structures.Model.Part;
                if (modelPart == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet3 failed, unable to get model part from drawing part.");
                    return;
                }

                var modelBeam = modelPart as Tekla.Structures.Model.Beam;
                if (modelBeam == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet3 skipped, drawing part does not represent model beam.");
                    return;
                }

                TxModel.SetWorkPlaneToGlobal(new Tekla.Structures.Model.Model());
                // From here on, X, Y and the plane built below are the view's display axes, which
                // is what the sign tests on the direction vector rely on.
                TxModel.SetWorkPlane(new Tekla.Structures.Model.Model(), _drawingInput.ActiveView.DisplayCoordinateSystem);

                var dimStyleAttributes = GetAngleDimensionAttributes(ApplicationSettings.Style3Attributes);
                //remove old dimensions for this style, leave the rest
                BraceDimensionSetBase.PurgeStyleDimensions(_drawingInput.ActiveView, modelBeam, DimStyle3UdaValue);

                modelBeam.Select();   //get access to solid center line face below

                var origin = new Point(0, 0, 0);
                var forwardFace = BraceDimensionSetBase.GetForwardFace(modelBeam, _drawingInput.ActiveView);
                if (forwardFace == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet3 failed, did not find forward solid face.");
                    return;
                }

                var referenceLine = TxGeometry.GetCenterLine(modelBeam, 10);
                // Plane through the first center line point, spanned by the work plane X and Y
                // axes, which is the view plane.
                var plane = new GeometricPlane(referenceLine.Point1, new Vector(1, 0, 0), new Vector(0, 1, 0));
                var intersectionPoints = BraceDimensionSetBase.GetFaceLineIntersectionPoints(forwardFace, referenceLine, plane);
                if (intersectionPoints == null || intersectionPoints.Count < 2)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet3 failed, did not find plane to linesegment intersections.");
                    return;
                }

                // Sorting by distance from the work plane origin makes First the nearest and Last
                // the farthest intersection point.
                var sortedIntersectionPoints = intersectionPoints.OrderBy(f => Distance.PointToPoint(origin, f));

                var beginning = new LineSegment(sortedIntersectionPoints.First(), sortedIntersectionPoints.Last());
                // The segment is flipped so its direction has non-negative X, which keeps the
                // angle measured from the positive X axis; for example, points (300,100) and
                // (100,-50) give direction (-200,-150), which is reversed to (200,150).
                if (beginning.GetDirectionVector().X < 0)
                {
                    beginning = new LineSegment(sortedIntersectionPoints.Last(), sortedIntersectionPoints.First());
                }
                var p1 = new Point(TxGeometry.GetMidPoint(beginning));

                var p2 = new Point(p1);
                var p3 = new Point(p1);
                // A descending segment (negative Y) puts both arm points 500 toward negative X and
                // back along the segment; otherwise both go 500 forward. This keeps the two arms
                // on the same side of the midpoint, so the dimension shows the acute angle.
                if (beginning.GetDirectionVector().Y < 0)
                {
                    TxGeometry.Translate(p2, new Vector(1, 0, 0) * -500);
                    TxGeometry.Translate(p3, new Vector(beginning.GetDirectionVector() * -500));
                }
                else
                {
                    TxGeometry.Translate(p2, new Vector(1, 0, 0) * 500);
                    TxGeometry.Translate(p3, new Vector(beginning.GetDirectionVector() * 500));
                }

                var pointList = new List<Point> { p1, p2, p3 };

                var l1 = new LineSegment(pointList[0], pointList[2]);
                var vAxis = new Vector(1, 0, 0);
                vAxis.GetAngleBetween(l1.GetDirectionVector());

                // Passes the midpoint as the vertex, the point along the segment and the point
                // along X as the two arm ends. A failure is only traced, and tagging and
                // committing still run for whatever was created.
                if (!BraceDimensionSetBase.CreateDimSetSafely(_drawingInput.ActiveView, pointList[0], pointList[2], pointList[1], 5, dimStyleAttributes, ref _dimensions))
                {
                    Trace.WriteLine("Could not create Style3 angle dimension.");
                }

                TagDimensionSets(DimStyle3UdaValue, modelBeam);

                var drawingHandler = new DrawingHandler();
                drawingHandler.GetActiveDrawing().CommitChanges();
            }
            finally
            {
                // Runs after every exit from the try, including the early returns for a missing
                // part, beam, face or intersection.
                TxModel.SetWorkPlane(new Tekla.Structures.Model.Model(), workplane);
            }
        }
    }
}
