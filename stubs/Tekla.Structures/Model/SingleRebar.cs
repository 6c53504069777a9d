// Stand-in for the host API (see stubs/README.md): one bar along its polygon.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class SingleRebar : Reinforcement
    {
        public Polygon Polygon { get; set; } = new Polygon();
        public string Size { get; set; } = "";
        public RebarHookData StartHook { get; set; } = new RebarHookData();
        public RebarHookData EndHook { get; set; } = new RebarHookData();

        /// <summary>The id of the rebar set the bar belongs to (0 when none).</summary>
        [Newtonsoft.Json.JsonProperty] internal int RebarSetId;

        public RebarSet GetRebarSet() => RebarSetId != 0 ? Load(RebarSetId) as RebarSet : null;

        internal override ModelObjectEnum Kind => ModelObjectEnum.SINGLEREBAR;

        /// <summary>The geometry of the bar (index 0), as GetRebarGeometries gives it.</summary>
        public RebarGeometry GetSingleRebar(int index, bool withHooks) => GetRebarGeometries(withHooks)[index] as RebarGeometry;

        internal override string Describe() =>
            base.Describe() + " size=" + Size + " shape=" + string.Join(" ", Polygon.Points.Cast<object>());

        internal override IEnumerable<KeyValuePair<List<Point>, string>> Bars()
        {
            yield return new KeyValuePair<List<Point>, string>(Polygon.Points.Cast<Point>().ToList(), Size);
        }
    }
}
