/*
 * Plain data holder for one hook to be drawn: the segments of the hooked and unhooked bars with a
 * flag for each, the two bar diameters, the spacing between bars, a segment for text placement, a
 * position number, an index and two polygons. Apart from the extend method, every member only
 * stores and returns what it is given; nothing is validated or derived, so the reference members
 * default to null, the numbers to 0 and the flags to false. The object is filled by callers and
 * read back by them.
 */
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace CrankingOfOverlappingRebars
{
    public class HookInfo
    {
        private Tekla.Structures.Model.Polygon gumArea;
        private double hookedRebarDiameter;
        private double hookLength;
        private bool inverseOrientation;
        private bool isSymbolAtRebarStraight;
        private LineSegment lineSegmentHooked;
        private bool lineSegmentHookedAtStart;
        private LineSegment lineSegmentNotHooked;
        private bool lineSegmentNotHookedAtStart;
        private LineSegment linesegmentToPlaceText;
        private double notHookedRebarDiameter;
        private Tekla.Structures.Model.Polygon placeArea;
        private int rebarPositionNumber;
        private int rebarWithoutHookIndex;
        private double spaceBetweenRebars;

        /// <summary>
        /// GumArea and PlaceArea are separate polygons; only PlaceArea is changed by the extend
        /// method.
        /// </summary>
        public Polygon GumArea {
            get {
                return gumArea;
            }
            set {
                gumArea = value;
            }
        }

        public double HookedRebarDiameter {
            get {
                return hookedRebarDiameter;
            }
            set {
                hookedRebarDiameter = value;
            }
        }

        public double HookLength {
            get {
                return hookLength;
            }
            set {
                hookLength = value;
            }
        }

        public bool InverseOrientation {
            get {
                return inverseOrientation;
            }
            set {
                inverseOrientation = value;
            }
        }

        public bool IsSymbolAtRebarStraight {
            get {
                return isSymbolAtRebarStraight;
            }
            set {
                isSymbolAtRebarStraight = value;
            }
        }

        public bool LineSegmentHookedAtStart {
            get {
                return lineSegmentHookedAtStart;
            }
            set {
                lineSegmentHookedAtStart = value;
            }
        }

        public bool LineSegmentNotHookedAtStart {
            get {
                return lineSegmentNotHookedAtStart;
            }
            set {
                lineSegmentNotHookedAtStart = value;
            }
        }

        public LineSegment LinesegmentToPlaceText {
            get {
                return linesegmentToPlaceText;
            }
            set {
                linesegmentToPlaceText = value;
            }
        }

        public double NotHookedRebarDiameter {
            get {
                return notHookedRebarDiameter;
            }
            set {
                notHookedRebarDiameter = value;
            }
        }

        public Tekla.Structures.Model.Polygon PlaceArea {
            get {
                return placeArea;
            }
            set {
                placeArea = value;
            }
        }

        public int RebarPositionNumber {
            get {
                return rebarPositionNumber;
            }
            set {
                rebarPositionNumber = value;
            }
        }

        public int RebarWithoutHookIndex {
            get {
                return rebarWithoutHookIndex;
            }
            set {
                rebarWithoutHookIndex = value;
            }
        }

        /// <summary>
        /// Backed by the lineSegmentHooked field; the property and field names differ, as they do
        /// for SegmentLineNotHooked.
        /// </summary>
        public LineSegment SegmentLineHooked {
            get {
                return lineSegmentHooked;
            }
            set {
                lineSegmentHooked = value;
            }
        }

        public LineSegment SegmentLineNotHooked {
            get {
                return lineSegmentNotHooked;
            }
            set {
                lineSegmentNotHooked = value;
            }
        }

        public double SpaceBetweenRebars {
            get {
                return spaceBetweenRebars;
            }
            set {
                spaceBetweenRebars = value;
            }
        }

        /// <summary>
        /// Passes the placeArea field by reference, so the Tools helper may replace the stored
        /// polygon object itself and not only its points. A Polygon a caller read from PlaceArea
        /// before this call may therefore no longer be the one stored here.
        /// </summary>
        public void ExtendPlaceAreaByYDirrectionValueBothSides(double extendValue) {
            Tools.ExtendPolygonByYDirrectionValueBothSides(ref placeArea, extendValue);
        }
    }
}
