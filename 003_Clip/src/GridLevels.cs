using System;
using System.Data;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace Clip
{
    /// <summary>
    /// The levels of the model's grids: one row per horizontal grid plane.
    /// </summary>
    class GridLevels
    {
        /// <summary>
        /// Fills a copy of the table (its columns added when it has none) with the columns Levels (the label and the level as the level
        /// box shows it), Point, AxisX, AxisY (the plane in global coordinates) and Order (its Z).
        /// </summary>
        public static void ReadGridLevels(DataTable table, ref DataTable levels)
        {
            levels = table.Clone();
            if (levels.Columns.Count == 0)
            {
                levels.Columns.Add("Levels", typeof(string));
                levels.Columns.Add("Point", typeof(Point));
                levels.Columns.Add("AxisX", typeof(Vector));
                levels.Columns.Add("AxisY", typeof(Vector));
                levels.Columns.Add("Order", typeof(double));
            }

            Model model = new Model();
            WorkPlaneHandler workPlaneHandler = model.GetWorkPlaneHandler();
            TransformationPlane current = workPlaneHandler.GetCurrentTransformationPlane();
            workPlaneHandler.SetCurrentTransformationPlane(new TransformationPlane());

            ModelObjectEnumerator grids = model.GetModelObjectSelector().GetAllObjectsWithType(ModelObject.ModelObjectEnum.GRID);
            while (grids.MoveNext())
            {
                ModelObjectEnumerator planes = grids.Current.GetChildren();
                while (planes.MoveNext())
                {
                    GridPlane gridPlane = planes.Current as GridPlane;
                    if (gridPlane == null || Math.Abs(gridPlane.Plane.AxisX.Z) > 0.001 || Math.Abs(gridPlane.Plane.AxisY.Z) > 0.001)
                        continue;
                    Point origin = gridPlane.Plane.Origin;
                    string level = "";
                    if (lEnvironment.Imp)
                        new ConversionTool.UnitConverter(true).TryConvertFromMmToCurrentUnits(origin.Z, out level);
                    else
                        level = (Math.Round((origin.Z / 1000), 3)).ToString();
                    levels.Rows.Add(gridPlane.Label + " " + level, origin, gridPlane.Plane.AxisX, gridPlane.Plane.AxisY, origin.Z);
                }
            }

            workPlaneHandler.SetCurrentTransformationPlane(current);
        }
    }
}
