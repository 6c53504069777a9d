// Stand-in for the host API (see stubs/README.md): a prestressing strand along its polygon.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class RebarStrand : Reinforcement
    {
        public Polygon Polygon { get; set; } = new Polygon();
        public string Size { get; set; } = "";

        internal override ModelObjectEnum Kind => ModelObjectEnum.REBARSTRAND;

        internal override IEnumerable<KeyValuePair<List<Point>, string>> Bars()
        {
            yield return new KeyValuePair<List<Point>, string>(Polygon.Points.Cast<Point>().ToList(), Size);
        }
    }
}
