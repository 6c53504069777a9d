// Stand-in for the host API (see stubs/README.md): a group of round bars (stirrups or a spiral);
// the polygon's points lie on the circle of the first bar.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class CircleRebarGroup : BaseRebarGroup
    {
        public enum CircleRebarGroupStirrupTypeEnum { STIRRUP, SPIRAL, STIRRUP_TYPE_SPIRAL = SPIRAL }

        public Polygon Polygon { get; set; } = new Polygon();
        public CircleRebarGroupStirrupTypeEnum StirrupType { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.CIRCLEREBAR;

        /// <summary>The polygon moved along StartPoint-EndPoint to each bar's place.</summary>
        internal override IEnumerable<KeyValuePair<List<Point>, string>> Bars()
        {
            List<Point> shape = Polygon.Points.Cast<Point>().ToList();
            if (shape.Count == 0) yield break;
            Vector axis = (EndPoint - StartPoint).GetNormal();
            double own = Vector.Dot(shape[0] - StartPoint, axis);
            foreach (double position in Positions())
                yield return new KeyValuePair<List<Point>, string>(shape.Select(p => p + axis * (position - own)).ToList(), Size);
        }
    }
}
