/*
 * Orders IndexedPointItem objects by how far their points lie along an axis, found as the dot
 * product of the point, taken as a vector from the origin, with the axis's unit vector. Compare
 * also stores that value in ProjectedValue on both items, so a sort leaves each compared item
 * holding its position along the axis.
 */
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Tekla.Structures.Model;
using TSM = Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Dialog;

namespace CrankingOfOverlappingRebars
{
    /// <summary>
    /// Compare two indexed item list item . 
    /// Reinitialize projected point values
    /// </summary>
    public class IndexedPointItemComparer : IComparer<IndexedPointItem>
    {
        private Tekla.Structures.Geometry3d.Vector axis;

        public IndexedPointItemComparer(Tekla.Structures.Geometry3d.Vector axis)
        {
            this.axis = axis;
        }

        public int Compare(IndexedPointItem itemA, IndexedPointItem itemB)
        {

            if (axis != null)
            {

                // For example, axis (0,0,2) normalizes to (0,0,1), so point (1,2,5) projects to 5.
                double valueA = axis.GetNormal().Dot(new Tekla.Structures.Geometry3d.Vector(itemA.Point));
                double valueB = axis.GetNormal().Dot(new Tekla.Structures.Geometry3d.Vector(itemB.Point));
                itemA.ProjectedValue = valueA;
                itemB.ProjectedValue = valueB;
                if (valueA > valueB)
                {
                    return 1;
                }
                else if (valueB > valueA)
                {
                    return -1;
                }
                else
                {
                    // Only exactly equal doubles tie here.
                    return 0;
                }
            }

            // With a null axis all items tie and ProjectedValue is left unchanged.
            return 0;

        }
    }
}
