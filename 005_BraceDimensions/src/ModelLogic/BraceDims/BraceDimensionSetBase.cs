/*
 * Abstract base for brace dimension styles. Run stores the drawing input, then for each selected
 * drawing part sets the active view and picked part, resets Dimensions and calls the subclass's
 * CreateDimSet; with no selection it runs once on the picked part. Subclasses chain the helpers
 * here: loading attributes with fixed or free placing, finding the highest upward face and
 * intersecting its edges with a center line, and guarded creation of straight and angle dimensions
 * that append to a caller-owned list. Two user properties, style value and parent GUID, tie each
 * dimension to its style and part for later purging. The purge methods delete matching dimensions
 * and commit the active drawing.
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
using Tekla.Structures.Solid;
using Point = Tekla.Structures.Geometry3d.Point;

namespace BraceDimensions.ModelLogic.BraceDims
{
    using View = Tekla.Structures.Drawing.View;

    public abstract class BraceDimensionSetBase : IBraceDimensionSet
    {
        /// <summary>
        /// Set by Run before any CreateDimSet call; subclasses read ActiveView and
        /// PickedDrawingPart from it.
        /// </summary>
        internal DrawingInput _drawingInput;

        /// <summary>
        /// Together with ParentGuidName, this names the two user properties that record which style
        /// and which model object produced a dimension.
        /// </summary>
        private const string DimStyleUdaName = "BraceDimStyle";
        private const string ParentGuidName = "ParentGuid";

        public abstract List<DrawingObject> Dimensions { get; set; }

        protected abstract void CreateDimSet(Tekla.Structures.Drawing.Part dwgPart);
 
        internal DimOffsets DimensionOffsets { get; set; }

        internal SavedSetting ApplicationSettings { get; set; }

        /// <summary>
        /// Both arguments are required; a null for either throws at construction rather than later
        /// inside CreateDimSet.
        /// </summary>
        public BraceDimensionSetBase(SavedSetting appSettings, DimOffsets offsets)
        {
            if (appSettings == null)
            {
                throw new ArgumentNullException("appSettings");
            }

            if (offsets == null)
            {
                throw new ArgumentNullException("offsets");
            }
            ApplicationSettings = appSettings;
            DimensionOffsets = offsets;
        }

 
        public void Run(DrawingInput dwgInput)
        {
            if (dwgInput == null)
            {
                throw new ArgumentNullException("dwgInput");
            }
            _drawingInput = dwgInput;

            // The null-conditional with == true treats a null selection and an empty one alike, so
            // both fall back to the single picked part.
            if (_drawingInput.SelectedDrawingParts?.Any() == true)
            {
                // loop through all parts build dimensions for each part.
                foreach (var dwgPart in _drawingInput.SelectedDrawingParts)
                {
                    //set the view to drawing parts view.
                    _drawingInput.ActiveView = dwgPart.GetView() as View;
                    // The view and picked part are reassigned per part, so subclasses always see
                    // the view that owns the part being processed.
                    _drawingInput.PickedDrawingPart = dwgPart;
                    // Each part tags only its own dimensions with its GUID.
                    Dimensions = new List<DrawingObject>();
                    // Because Dimensions was replaced just before this call, TagDimensionSets at
                    // the end of CreateDimSet tags only this part's sets.
                    CreateDimSet(dwgPart);
                }
            }
            else
            {
                // We assume the supplied part is valid since this is wrapped in an '.IsValidInput' check
                CreateDimSet(_drawingInput.PickedDrawingPart);          
            }
        }


        /// <summary>
        /// Take the parts, clean up the points and create the dimsets.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="ptList"></param>
        /// <param name="dimDir"></param>
        /// <param name="dimSpace"></param>
        /// <param name="dimAttributes"></param>
        /// <param name="dimSet"></param>
        /// <returns></returns>
        protected static bool CreateDimSetSafely(ViewBase view, PointList ptList, Vector dimDir, double dimSpace, StraightDimensionSet.StraightDimensionSetAttributes dimAttributes, ref List<DrawingObject> dimSet)
        {
            // Null arguments throw, while unusable points only make the method return false.
            if (view == null || dimDir == null || dimAttributes == null)
            {
                throw new ApplicationException("CreateDimSetSafely failed, invalid input, null arguments.");
            }

            // Filtering can drop points; with fewer than two left, no set is created and false is
            // returned.
            ptList = ptList.GetFilteredPointList();
            if (ptList.Count < 2)
            {
                return false;
            }

            try
            {
                // The first-to-last direction stands for the whole point row; a dimension
                // direction parallel to it is rejected.
                var ptDir = new LineSegment(ptList[0], ptList[ptList.Count - 1]).GetDirectionVector();

                if (ptDir.GetNormal().IsParallel(dimDir))
                {
                    return false;
                }
                var dimFactory = new StraightDimensionSetHandler();
                // Only a non-null set is added to the caller's list, so dimSet holds just the sets
                // that were actually created.
                var newDimSet = dimFactory.CreateDimensionSet(view, ptList, dimDir, dimSpace, dimAttributes);
                if (newDimSet == null)
                {
                    return false;
                }
                dimSet.Add(newDimSet);
                return true;
            }
            catch (Exception)
            {
                // Any exception during creation becomes false, leaving callers to log and carry
                // on.
                return false;
            }
        }


        /// <summary>
        /// Angle overload: a null view, list or attribute set throws, while a null point or any two
        /// points equal under == return false without inserting.
        /// </summary>
        protected static bool CreateDimSetSafely(View view, Point p1, Point p2, Point p3, double offset, AngleDimensionAttributes dimAttributes, ref List<DrawingObject> dimSet)
        {
            if (view == null || dimSet == null || dimAttributes == null)
            {
                throw new ApplicationException("CreateDimSetSafely failed, invalid input, null arguments.");
            }

            if (p1 == null || p2 == null || p3 == null)
            {
                return false;
            }

            if (p1 == p2 || p2 == p3 || p1 == p3)
            {
                return false;
            }

            // Created with a distance of 0 and then given the offset through Distance before
            // Insert; a failed insert returns false and is not added to the list.
            var angDim = new AngleDimension(view, p1, p2, p3, 0.0, dimAttributes)
            {
                Distance = offset
            };
            if (!angDim.Insert())
            {
                return false;
            }
            dimSet.Add(angDim);
            return true;
        }

        public StraightDimensionSet.StraightDimensionSetAttributes GetBraceDimensionAttributes(string attributeFileName)
        {
            if (string.IsNullOrEmpty(attributeFileName))
            {
                // An empty or null file name falls back to the "standard" attribute file.
                attributeFileName = "standard";
            }
            var dimAttributes = new StraightDimensionSet.StraightDimensionSetAttributes(null, attributeFileName);

            // Placing comes from the application settings and overrides whatever the attribute
            // file holds.
            dimAttributes.Placing.Placing = ApplicationSettings.FixedPlacement ? DimensionSetBaseAttributes.Placings.Fixed : DimensionSetBaseAttributes.Placings.Free;

            return dimAttributes;
        }

        protected AngleDimensionAttributes GetAngleDimensionAttributes(string attributeFileName)
        {
            if (string.IsNullOrEmpty(attributeFileName))
            {
                attributeFileName = "standard";
            }

            var dimAttributes = new AngleDimensionAttributes(attributeFileName);

            dimAttributes.Placing.Placing = ApplicationSettings.FixedPlacement ? DimensionSetBaseAttributes.Placings.Fixed : DimensionSetBaseAttributes.Placings.Free;
            return dimAttributes;
        }

        /// <summary>
        /// place some user properties on the dimest so we can clear them out later.
        /// </summary>
        /// <param name="tagInfo"></param>
        /// <param name="modelObj"></param>
        internal void TagDimensionSets(string tagInfo, Tekla.Structures.Model.ModelObject modelObj)
        {
            // Every dimension in the current list gets both properties; the parent is stored as
            // its GUID string.
            if (Dimensions == null)
            {
                throw new ArgumentNullException();
            }
            foreach (var dim in Dimensions)
            {
                dim.SetUserProperty(DimStyleUdaName, tagInfo);
                dim.SetUserProperty(ParentGuidName, modelObj.Identifier.GUID.ToString());
            }
        }

        /// <summary>
        /// delete dims that have this info tag attached.
        /// </summary>
        /// <param name="dimensionTagValue"></param>
        protected static void PurgeStyleDimensions(View drawingView, Tekla.Structures.Model.ModelObject parentModelObject, string dimensionTagValue)
        {
            if (drawingView == null)
            {
                throw new ArgumentNullException();
            }

            // Enumerates straight dimension sets (DimensionSetBase) and angle dimensions in this
            // view only.
            var objs = drawingView.GetAllObjects(typeof(DimensionSetBase), typeof(AngleDimension));          
            
            var cnt = 0;
            while (objs.MoveNext())
            {
                var dObj = objs.Current;
                var propVal1 = string.Empty;
                var propVal2 = string.Empty;
                
                dObj.GetUserProperty(DimStyleUdaName, ref propVal1);
                dObj.GetUserProperty(ParentGuidName, ref propVal2);
                


                // Both the style value and the parent GUID must match exactly, so other styles and
                // other beams' dimensions are kept.
                if (propVal1 != dimensionTagValue)
                {
                    continue;
                }

                if (propVal2 != parentModelObject.Identifier.GUID.ToString())
                {
                    continue;
                }
                
                
                dObj.Delete();
                cnt++;
            }
            // One commit after the loop saves all deletions at once.
            new DrawingHandler().GetActiveDrawing().CommitChanges();
        }

        private static void PurgeAllDimensions(View drawingView)
        {
            if (drawingView == null)
            {
                throw new ArgumentNullException();
            }

            var objs = drawingView.GetAllObjects(typeof(DimensionSetBase), typeof(AngleDimension));
            var cnt = 0;
            while (objs.MoveNext())
            {
                var dObj = objs.Current;
                var propVal1 = string.Empty;

                dObj.GetUserProperty(DimStyleUdaName, ref propVal1);

                // Matches by substring of the property name, so tag values such as
                // "BraceDimStyle1" contain "BraceDimStyle" and are deleted for every style and
                // every parent.
                if (!propVal1.Contains(DimStyleUdaName))
                    continue;

                dObj.Delete();
                cnt++;
            }
            new DrawingHandler().GetActiveDrawing().CommitChanges();
        }

        /// <summary>
        /// Walks every view on the active drawing's sheet and returns quietly when no drawing is
        /// active.
        /// </summary>
        public static void PurgeAllDimensions()
        {
            if (DrawingInput.ActiveDrawing == null)
            {
                return;
            }

            var rootView = DrawingInput.ActiveDrawing.GetSheet();

            foreach (var rootObject in rootView.GetViews())
            {
                var v = rootObject as View;
                if (v == null)
                {
                    continue;
                }
                PurgeAllDimensions(v);
            }
        }


        internal static List<Point> GetFaceLineIntersectionPoints(Face beamTopFace, LineSegment beamCenterLine, GeometricPlane projectionPlane)
        {
            if (beamTopFace == null)
            {
                throw new ArgumentNullException("beamTopFace");
            }

            if (beamCenterLine == null)
            {
                throw new ArgumentNullException("beamCenterLine");
            }

            var pts = new List<Point>();

            // Each outer edge is projected onto the plane first; edges that shrink below 0.0001,
            // such as edges running along the plane normal, are skipped.
            var segments = beamTopFace.GetFaceOuterSegments();
            foreach (var ls in segments)
            {
                var projectedSegment = Projection.LineSegmentToPlane(ls, projectionPlane);                
                if (projectedSegment == null || projectedSegment.Length() < 0.0001)
                {
                    continue;
                }
                // Points from every edge are appended with no removal of repeats; callers filter
                // and sort later.
                var intPts = beamCenterLine.IntersectElongated(projectedSegment);
                if (intPts != null)
                {
                    pts.AddRange(intPts);
                }
            }

            return pts;
        }


        internal static Face GetForwardFace(Tekla.Structures.Model.Part mdlBeam, View activeView, SolidCreationTypeEnum solidType = SolidCreationTypeEnum.HIGH_ACCURACY)
        {
            if (mdlBeam == null)
            {
                throw new ArgumentNullException("mdlBeam");
            }

            if (activeView == null)
            {
                throw new ArgumentNullException("activeView");
            }

            // The 15.0 tolerance admits faces tilted slightly from +Z; ordering by face origin Z
            // and taking the last picks the highest, and null is returned when none qualify.
            var faces = mdlBeam.GetPartFaces(solidType).Where(fc => fc.Normal.IsSameDirection(new Vector(0, 0, 1), 15.0)).OrderBy(fc => fc.GetFaceOrigin().Z).ToList();
            if (faces.Any())
            {
                return faces.Last();
            }
            return null;
        }

        /// <summary>
        /// Compares all the points and validates any two point lists are the same.
        /// </summary>
        /// <param name="pts1"></param>
        /// <param name="pts2"></param>
        /// <returns></returns>
        internal static bool IsDuplicateDimSet(List<Point> pts1, List<Point> pts2)
        {
            if (pts1 == null)
            {
                throw new ArgumentException("pts1");
            }

            if (pts2 == null)
            {
                throw new ArgumentException("pts2");
            }

            // filter out nullpoints and sort as X increase.
            // sort now so comparisons are easier.
            pts1 = pts1.GetFilteredPoints();
            pts2 = pts2.GetFilteredPoints();

            // Lists of different lengths after filtering are never duplicates.
            if (pts1.Count != pts2.Count)
            {
                return false;
            }

            // Both lists are sorted X then Y so points compare by position in the list. For
            // example, {(5,0),(0,0)} and {(0,0),(5,0.005)} match, since each pair is at most 0.01
            // apart.
            var ptOrderedSet1 = pts1.OrderBy(f => f.X).ThenBy(f => f.Y).ToList(); ;
            var ptOrderedSet2 = pts2.OrderBy(f => f.X).ThenBy(f => f.Y).ToList();

            for (var i = 0; i < ptOrderedSet1.Count; i++)
            {
                if (Distance.PointToPoint(ptOrderedSet1[i], ptOrderedSet2[i]) > 0.01)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Compares all the points and validates any two point lists are the same.
        /// </summary>
        /// <param name="pts1"></param>
        /// <param name="pts2"></param>
        /// <returns></returns>
        internal static bool ContainsDuplicateDimension(List<Point> pts1, List<Point> pts2)
        {
            if (pts1 == null)
            {
                throw new ArgumentException("pts1");
            }

            if (pts2 == null)
            {
                throw new ArgumentException("pts2");
            }

            // filter out nullpoints and sort as X increase.
            // sort now so comparisons are easier.
            var ptOrderedSet1 = pts1.GetFilteredPoints().OrderBy(f => f.X).ThenBy(f => f.Y).ToList();
            var ptOrderedSet2 = pts2.GetFilteredPoints().OrderBy(f => f.X).ThenBy(f => f.Y).ToList();
            // Unlike IsDuplicateDimSet, lengths need not agree: it is true when every consecutive
            // segment of the first list is found in the second within 0.01, so the test is not
            // symmetric. With pts1 {A,B} and pts2 {A,B,C}, segment AB is in {AB,BC}, giving true;
            // swapping the lists gives false.
            pts1 = ptOrderedSet1.GetFilteredPoints();
            pts2 = ptOrderedSet2.GetFilteredPoints();

            // ok..compare line seg set vs line seg set.
            // if we walk thru each line and find that all the day points are within the
            // reference points then is safe to assume it is a duplicate.
            var seg1 = GetLineSegmentsFromPoints(pts1).ToList();
            var seg2 = GetLineSegmentsFromPoints(pts2).ToList();
            foreach (var ls in seg1)
            {
                if (!seg2.ContainsSegment(ls, 0.01))
                {
                    return false;
                }
            }
            return true;
        }


        private static List<LineSegment> GetLineSegmentsFromPoints(IList<Point> pts1)
        {
            if (pts1 == null)
            {
                throw new ArgumentNullException();
            }

            var lsSegs = new List<LineSegment>();
            // Fewer than two points gives an empty list; n points give n-1 segments joining
            // neighbours in list order.
            if (pts1.Count < 2)
            {
                return lsSegs;
            }

            var lastPt = pts1[0];
            for (var i = 1; i < pts1.Count; i++)
            {

                lsSegs.Add(new LineSegment(lastPt, pts1[i]));
                lastPt = pts1[i];
            }
            return lsSegs;
        }


        /// <summary>
        /// Insert a RED test beam into the model to use for visiual inspections of line segments.
        /// </summary>
        /// <param name="ls"></param>
        [Conditional("DEBUG")]
        internal static void InsertDummyBeam(LineSegment ls)
        {
            // The Conditional("DEBUG") attribute drops calls to this method unless DEBUG is
            // defined; it inserts a thin beam along the segment with fixed profile, material and
            // class "999" for visual checking.
            var dummyBm = new Beam(ls.Point1, ls.Point2);
            dummyBm.Profile.ProfileString = "D6.35";
            dummyBm.Name = "DUMMY";
            dummyBm.Material.MaterialString = "Steel_Undefined";
            dummyBm.Class = "999";
            dummyBm.Position.Depth = Position.DepthEnum.MIDDLE;
            dummyBm.Position.Plane = Position.PlaneEnum.MIDDLE;
            dummyBm.Insert();
        }
    }
}
