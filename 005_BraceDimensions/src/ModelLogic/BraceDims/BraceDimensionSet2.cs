using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

// ReSharper disable once UseStringInterpolation
// ReSharper disable once RedundantNameQualifier
namespace BraceDimensions.ModelLogic.BraceDims
{

    using BraceDimensions.Extensions;

    using Tekla.Structures.Drawing;
    using Tools;
    using global::BraceDimensions.ViewModel;

    using Model = Tekla.Structures.Model.Model;
    using Point = Tekla.Structures.Geometry3d.Point;
    using Vector = Tekla.Structures.Geometry3d.Vector;

    /// <summary>
    /// Dimensions one brace beam between its two end points in the active view. It replaces earlier
    /// style 2 dimensions on that beam and tags the new ones.
    /// </summary>
    public class BraceDimensionSet2 : BraceDimensionSetBase
    {
        /// <summary>
        /// Tag written on new dimensions and used to find old ones to purge. Changing it leaves
        /// dimensions made earlier unpurged.
        /// </summary>
        private const string DimStyle2UdaValue = "BraceDimStyle2";

        private List<DrawingObject> _dimensions = new List<DrawingObject>();

        public override List<DrawingObject> Dimensions
        {
            get
            {
                return _dimensions;
            }

            set
            {
                _dimensions = value;
            }
        }

        public BraceDimensionSet2(SavedSetting handrailDimension, DimOffsets offsets) : base(handrailDimension, offsets)
        {
        }

        protected override void CreateDimSet(Part dwgPart)
        {
            if (!_drawingInput.IsValidInput())
            {
                return;
            }

            // Saved here and restored in finally, so the user's work plane survives every exit
            // path.
            var cwp = new Model().GetWorkPlane();

            try
            {
                // The drawing part carries only an identifier; the end points come from the model
                // beam.
                var modelObject = new Model().SelectModelObject(dwgPart.ModelIdentifier) as Tekla.Structures.Model.Part;
                if (modelObject == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet2 failed, unable to get model part from drawing part.");
                    return;
                }

                var mPart = modelObject as Tekla.Structures.Model.Beam;
                if (mPart == null)
                {
                    Trace.WriteLine("BraceDimensions: CreateDimSet2 skipped, drawing part does not represent model beam.");
                    return;
                }

                // switch the model coordinate to the view coordinate
                new Model().SetWorkPlaneToGlobal();
                // From here the end points are in view coordinates, so ordering by X sorts them
                // left to right in the view.
                new Model().SetWorkPlane(_drawingInput.ActiveView.DisplayCoordinateSystem);

                // get the dimension attributes from the settings class in the model
                var dimSetAttr = GetBraceDimensionAttributes(ApplicationSettings.Style2Attributes);

                // purge any existing dimension of the second style
                PurgeStyleDimensions(_drawingInput.ActiveView, mPart, DimStyle2UdaValue);

                // select the model part
                mPart.Select();

                // get the list of points for the wwp
                var wwpPoints = new List<Point> { mPart.StartPoint, mPart.EndPoint }.OrderBy(f => f.X).ToList();

                // create an offset for the text depending of the orientation in the view; this prevents the text from
                // overlapping the model point
                var baseVector = new Vector(mPart.EndPoint - mPart.StartPoint); // long direction
                // Crossing view Y with the brace, and then the brace with that result, gives an
                // in-plane normal to the brace. Example: brace (1,1,0) gives Y×b = (0,0,-1), then
                // b×(0,0,-1) = (-1,1,0), normalised to about (-0.71,0.71,0). A brace parallel to
                // view Y makes both products zero.
                var cxVector = Vector.Cross(new Vector(0, 1, 0), baseVector); // construction vector
                var crossVector = Vector.Cross(baseVector, cxVector).GetNormal();

                if (!CreateDimSetSafely(_drawingInput.ActiveView,
                                       wwpPoints.ToPointList(),
                                       crossVector,
                                       DimensionOffsets.HorizontalDimOffset,
                                       dimSetAttr,
                                       ref _dimensions))
                {
                    Trace.WriteLine("Could not create Style2 brace dimensions.");
                }

                // Raised by 200 after every attempt, including failed ones, so the next set is
                // placed further out.
                DimensionOffsets.HorizontalDimOffset += DimOffsets.DimensionGap;

                // update user defined attributes
                TagDimensionSets(DimStyle2UdaValue, mPart);

                var drawingHandler = new DrawingHandler();
                var activeDrawing = drawingHandler.GetActiveDrawing();
                // Saves the purge, the new dimensions and their tags to the drawing.
                activeDrawing.CommitChanges();
            }
            finally
            {
                // Runs even when the method returns early or throws.
                new Model().SetWorkPlane(cwp);    
            }
        }
    }
}
