// Stand-in for the host API (see stubs/README.md): a group of bars of one shape.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class RebarGroup : BaseRebarGroup
    {
        public enum RebarGroupStirrupTypeEnum { STIRRUP_TYPE_POLYGONAL, STIRRUP_TYPE_TAPERED, STIRRUP_TYPE_SPIRAL, STIRRUP_TYPE_TAPERED_CURVED, STIRRUP_TYPE_TAPERED_N, GENERAL_TYPE }

        public ArrayList Polygons { get; set; } = new ArrayList();
        /// <summary>A group whose model gives no stirrup type is a normal group (GENERAL_TYPE).</summary>
        public RebarGroupStirrupTypeEnum StirrupType { get; set; } = RebarGroupStirrupTypeEnum.GENERAL_TYPE;

        internal override ModelObjectEnum Kind => ModelObjectEnum.REBARGROUP;

        /// <summary>The shape of the first polygon moved along StartPoint-EndPoint to each bar's place.</summary>
        internal override IEnumerable<KeyValuePair<List<Point>, string>> Bars()
        {
            if (Polygons.Count == 0) yield break;
            List<Point> shape = ((Polygon)Polygons[0]).Points.Cast<Point>().ToList();
            Vector axis = (EndPoint - StartPoint).GetNormal();
            double own = Vector.Dot(shape[0] - StartPoint, axis);
            foreach (double position in Positions())
                yield return new KeyValuePair<List<Point>, string>(shape.Select(p => p + axis * (position - own)).ToList(), Size);
        }

        internal override string Describe() =>
            base.Describe() + " shape=" + string.Join(" ", Polygons.Cast<Polygon>().SelectMany(p => p.Points.Cast<object>()));
    }
}
