// Stand-in for the host API (see stubs/README.md): bolts on a circle of the given diameter around
// FirstPosition, the first on the line towards SecondPosition.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class BoltCircle : BoltGroup
    {
        public double NumberOfBolts { get; set; }
        public double Diameter { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.BOLT_CIRCLE;

        internal override List<Point> Centres()
        {
            Vector[] axes = Axes();
            int n = (int)NumberOfBolts;
            return Enumerable.Range(0, n).Select(i => 2 * System.Math.PI * i / n)
                .Select(a => FirstPosition + (Point)(axes[0] * (Diameter / 2 * System.Math.Cos(a))) + (Point)(axes[1] * (Diameter / 2 * System.Math.Sin(a)))).ToList();
        }
    }
}
