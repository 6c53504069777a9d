/*
 * Fits the visible model views to the parts just created. It finds the lowest and highest global Z
 * over the parts' solids, widens each visible view's depth to cover that range with a 10% margin,
 * and then runs the FitWorkArea action.
 */
using System;
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using System.Windows.Forms;
using Tekla.Structures.ModelInternal;

namespace BravoLia.TsIsmCore.Util
{
    public static class TeklaInteractionUtils
    {
        public static void FitViewToModel(Tekla.Structures.Model.Model tsModel, List<ModelObject> createdModelObjects)
        {
            double minVecPoint = double.PositiveInfinity;
            double maxVecPoint = 0;
            foreach (ModelObject modelObject in createdModelObjects)
            {
                // Objects that are not parts become null through the cast and are skipped by
                // FindModelExtents.
                FindModelExtents(modelObject as Part, ref minVecPoint, ref maxVecPoint);
            }

            // Both bounds are scaled by 1.1. For example, Z from -200 to 3000 becomes -220 to
            // 3300.
            minVecPoint = minVecPoint * 1.1;
            maxVecPoint = maxVecPoint * 1.1;

            Tekla.Structures.Model.UI.ModelViewEnumerator viewEnum = Tekla.Structures.Model.UI.ViewHandler.GetVisibleViews();
            bool viewChanged = false;
            while (viewEnum.MoveNext())
            {
                Tekla.Structures.Model.UI.View view = viewEnum.Current;
                // View depths are only enlarged, never reduced. ViewDepthDown is compared with the
                // negated minimum, so a depth of 100 becomes 220 in the example above.
                if (view.ViewDepthDown < -minVecPoint) 
                {
                    viewChanged = true; 
                    view.ViewDepthDown = -minVecPoint; 
                }
                if (view.ViewDepthUp < maxVecPoint) 
                {
                    viewChanged = true; 
                    view.ViewDepthUp = maxVecPoint; 
                }
                if (viewChanged) view.Modify();
            }

            Operation.dotStartAction("FitWorkArea", null);
        }

        /// <summary>
        /// Updates the running minimum and maximum with the Z extent of the part's solid. A part
        /// without a solid leaves both bounds unchanged.
        /// </summary>
        private static void FindModelExtents(Part modelObject, ref double minVecPoint, ref double maxVecPoint)
        {
            if (modelObject == null) return;

            Solid solid = modelObject.GetSolid();
            if (solid != null)
            {
                double minPointZ = solid.MinimumPoint.Z;
                minVecPoint = Math.Min(minPointZ, minVecPoint);
                double maxPointZ = solid.MaximumPoint.Z;
                maxVecPoint = Math.Max(maxPointZ, maxVecPoint);
            }
        }
    }
}
