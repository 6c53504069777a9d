// Stand-in for the host API (see stubs/README.md): a flat mesh. Its outline Polygon gives the
// longitudinal direction (first side) and the width (towards the other corners); longitudinal bars
// run the full length, cross bars the full width, laid on or under them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public class RebarMesh : Reinforcement
    {
        public enum RebarMeshCrossBarLocationEnum { RP_ABOVE, RP_BELOW }

        public Polygon Polygon { get; set; } = new Polygon();
        public string LongitudinalSize { get; set; } = "";
        public string CrossSize { get; set; } = "";
        public ArrayList LongitudinalDistances { get; set; } = new ArrayList();
        public ArrayList CrossDistances { get; set; } = new ArrayList();
        public double LeftOverhangLongitudinal { get; set; }
        public double LeftOverhangCross { get; set; }
        public RebarMeshCrossBarLocationEnum CrossBarLocation { get; set; }
        public RebarHookData StartHook { get; set; } = new RebarHookData();
        public RebarHookData EndHook { get; set; } = new RebarHookData();

        internal override ModelObjectEnum Kind => ModelObjectEnum.REBARMESH;

        internal override IEnumerable<KeyValuePair<List<Point>, string>> Bars()
        {
            List<Point> corners = Polygon.Points.Cast<Point>().ToList();
            Vector x = (corners[1] - corners[0]).GetNormal();
            Vector normal = corners.Skip(2).Select(c => x.Cross(c - corners[0])).FirstOrDefault(c => c.GetLength() > 1e-9)?.GetNormal() ?? new Vector(0, 0, 1);
            Vector y = normal.Cross(x);
            double length = corners.Max(c => Vector.Dot(c - corners[0], x)), width = corners.Max(c => Vector.Dot(c - corners[0], y));
            double lift = (Diameter(LongitudinalSize) + Diameter(CrossSize)) / 2 * (CrossBarLocation == RebarMeshCrossBarLocationEnum.RP_ABOVE ? 1 : -1);
            foreach (double v in Positions(LeftOverhangLongitudinal, LongitudinalDistances, width))
                yield return new KeyValuePair<List<Point>, string>(new List<Point> { corners[0] + y * v, corners[0] + y * v + x * length }, LongitudinalSize);
            foreach (double u in Positions(LeftOverhangCross, CrossDistances, length))
                yield return new KeyValuePair<List<Point>, string>(new List<Point> { corners[0] + x * u + normal * lift, corners[0] + x * u + y * width + normal * lift }, CrossSize);
        }

        /// <summary>From the first position on, each spacing in turn (the last one repeated) while within the extent.</summary>
        static IEnumerable<double> Positions(double first, ArrayList spacings, double extent)
        {
            double position = first;
            for (int i = 0; position <= extent + 1e-6; i++)
            {
                yield return position;
                if (spacings.Count == 0) yield break;
                double step = Convert.ToDouble(spacings[Math.Min(i, spacings.Count - 1)]);
                if (step <= 0) yield break;
                position += step;
            }
        }
    }
}
