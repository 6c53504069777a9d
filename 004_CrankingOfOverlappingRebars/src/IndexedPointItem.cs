/*
 * Pairs a point with an integer index and a projected value, and sorts lists of such items along
 * an axis through IndexedPointItemComparer. ProjectedValue starts at 0 and is only changed by
 * callers.
 */
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace CrankingOfOverlappingRebars {
    public class IndexedPointItem {
        private int index;
        private Point point;
        private double projectedValue; //Can be current recognized value as projected value depending on axis orientation

        public IndexedPointItem(int index, Point point) {
            this.index = index;
            this.point = point;
            this.projectedValue = 0;
        }

        public int Index {
            get {
                return index;
            }
            set {
                index = value;
            }
        }

        public Point Point {
            get {
                return point;
            }
            set {
                point = value;
            }
        }

        public double ProjectedValue {
            get {
                return projectedValue;
            }
            set {
                projectedValue = value;
            }
        }

        /// <summary>
        /// The axis is cast to Point only for the null test, so a null axis leaves the list
        /// unsorted. The list is sorted in place and List.Sort is not stable, so items that compare
        /// equal may change order.
        /// </summary>
        public static void SortIndexedPoints(ref List<IndexedPointItem> pointList, Vector axis) {
            if ((Point)axis != null) {
                IndexedPointItemComparer comp = new IndexedPointItemComparer(axis);
                pointList.Sort(comp);
            }
        }
    }
}
