// Stand-in for the host API (see stubs/README.md): bolts in rows and columns: X spacings along the
// line from FirstPosition to SecondPosition, Y spacings across it (horizontally; across global X
// for a vertical line), the first bolt at FirstPosition.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class BoltArray : BoltGroup
    {
        [JsonProperty] internal List<double> DistX = new List<double>();
        [JsonProperty] internal List<double> DistY = new List<double>();

        internal override ModelObjectEnum Kind => ModelObjectEnum.BOLT_ARRAY;

        public void AddBoltDistX(double x) => DistX.Add(x);
        public int GetBoltDistXCount() => DistX.Count;
        public int GetBoltDistYCount() => DistY.Count;
        public double GetBoltDistX(int index) => DistX[index];
        public double GetBoltDistY(int index) => DistY[index];

        internal override List<Point> Centres() => BoltPositions.Cast<Point>().ToList();
        public void AddBoltDistY(double y) => DistY.Add(y);

        /// <summary>The bolt centres (Point), in the current work plane.</summary>
        public ArrayList BoltPositions
        {
            get
            {
                Vector x = new Vector(SecondPosition - FirstPosition).GetNormal();
                Vector y = new Vector(0, 0, 1).Cross(x);
                y = y.GetLength() < 1e-9 ? new Vector(1, 0, 0) : y.GetNormal();
                var positions = new ArrayList();
                foreach (double dy in Offsets(DistY))
                    foreach (double dx in Offsets(DistX))
                        positions.Add(new Point(FirstPosition + (Point)(x * dx) + (Point)(y * dy)));
                return positions;
            }
        }

        static IEnumerable<double> Offsets(List<double> spacings)
        {
            double at = 0;
            yield return at;
            foreach (double s in spacings) yield return at += s;
        }

        internal override string Describe() => base.Describe()
            + " x=" + string.Join(" ", DistX.Select(d => d.ToString(CultureInfo.InvariantCulture)))
            + " y=" + string.Join(" ", DistY.Select(d => d.ToString(CultureInfo.InvariantCulture)));
    }
}
