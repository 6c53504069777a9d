// Stand-in for the host API (see stubs/README.md): a weld joining a secondary part to a main part
// along the line where their solids meet: the longest side of the box the two parts' boxes share
// (1 mm apart still counts), run through that box's middle.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model.Welding;

namespace Tekla.Structures.Model
{
    public class Weld : BaseWeld
    {
        public enum WeldPositionEnum { WELD_POSITION_PLUS_X, WELD_POSITION_MINUS_X, WELD_POSITION_PLUS_Y, WELD_POSITION_MINUS_Y, WELD_POSITION_PLUS_Z, WELD_POSITION_MINUS_Z }

        public WeldPositionEnum Position { get; set; } = WeldPositionEnum.WELD_POSITION_PLUS_Z;

        /// <summary>The global system, in the current work plane: the weld's geometry is given in global coordinates.</summary>
        public override CoordinateSystem GetCoordinateSystem()
        {
            Matrix toLocal = WorkPlaneHandler.Current.TransformationMatrixToLocal;
            return new CoordinateSystem(toLocal.Transform(new Point()), toLocal.TransformVector(new Vector(1, 0, 0)), toLocal.TransformVector(new Vector(0, 1, 0)));
        }

        /// <summary>One geometry with one polygon: the weld line (global), none when the parts don't meet.</summary>
        public override ArrayList GetWeldGeometries()
        {
            var result = new ArrayList();
            var main = LoadGlobal(FatherId) as Part;
            var secondary = LoadGlobal(SecondaryId) as Part;
            if (main == null || secondary == null) return result;
            double[] lo = new double[3], hi = new double[3];
            List<Point> a = main.Body().SelectMany(p => p.Vertices()).ToList(), b = secondary.Body().SelectMany(p => p.Vertices()).ToList();
            for (int i = 0; i < 3; i++)
            {
                lo[i] = System.Math.Max(a.Min(p => Axis(p, i)), b.Min(p => Axis(p, i)));
                hi[i] = System.Math.Min(a.Max(p => Axis(p, i)), b.Max(p => Axis(p, i)));
                if (hi[i] < lo[i] - 1) return result;
            }
            int along = Enumerable.Range(0, 3).OrderByDescending(i => hi[i] - lo[i]).First();
            double[] mid = Enumerable.Range(0, 3).Select(i => (lo[i] + hi[i]) / 2).ToArray();
            double[] start = (double[])mid.Clone(), end = (double[])mid.Clone();
            start[along] = lo[along];
            end[along] = hi[along];
            var polygon = new Polygon();
            polygon.Points.Add(new Point(start[0], start[1], start[2]));
            polygon.Points.Add(new Point(end[0], end[1], end[2]));
            result.Add(new WeldGeometry { Polygons = new ArrayList { polygon } });
            return result;
        }

        static double Axis(Point p, int i) => i == 0 ? p.X : i == 1 ? p.Y : p.Z;
    }
}
