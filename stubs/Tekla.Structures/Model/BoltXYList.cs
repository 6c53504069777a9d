// Stand-in for the host API (see stubs/README.md): bolts at listed X and Y distances, X along the
// line from FirstPosition to SecondPosition.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class BoltXYList : BoltGroup
    {
        [JsonProperty] internal List<double> DistX = new List<double>();
        [JsonProperty] internal List<double> DistY = new List<double>();

        internal override ModelObjectEnum Kind => ModelObjectEnum.BOLT_XYLIST;

        public void AddBoltDistX(double x) => DistX.Add(x);
        public int GetBoltDistXCount() => DistX.Count;
        public int GetBoltDistYCount() => DistY.Count;
        public double GetBoltDistX(int index) => DistX[index];
        public double GetBoltDistY(int index) => DistY[index];

        /// <summary>Bolt i at DistX[i] along the line and DistY[i] across it.</summary>
        internal override List<Tekla.Structures.Geometry3d.Point> Centres()
        {
            var axes = Axes();
            return Enumerable.Range(0, System.Math.Min(DistX.Count, DistY.Count))
                .Select(i => FirstPosition + (Tekla.Structures.Geometry3d.Point)(axes[0] * DistX[i]) + (Tekla.Structures.Geometry3d.Point)(axes[1] * DistY[i])).ToList();
        }
        public void AddBoltDistY(double y) => DistY.Add(y);

        internal override string Describe() => base.Describe()
            + " x=" + string.Join(" ", DistX.Select(d => d.ToString(CultureInfo.InvariantCulture)))
            + " y=" + string.Join(" ", DistY.Select(d => d.ToString(CultureInfo.InvariantCulture)));
    }
}
