// Stand-in for the host API (see stubs/README.md): a reinforcing bar object; Father is the part it
// reinforces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Reinforcement : ModelObject
    {
        public enum RebarOffsetTypeEnum { OFFSET_TYPE_COVER_THICKNESS, OFFSET_TYPE_LEG_LENGTH }

        ModelObject father;

        public ModelObject Father
        {
            get => father ?? (FatherId != 0 ? Load(FatherId) : null);
            set { father = value; FatherId = value?.Identifier.ID ?? 0; }
        }

        public string Name { get; set; } = "";
        public int Class { get; set; }
        public string Grade { get; set; } = "";
        public NumberingSeries NumberingSeries { get; set; } = new NumberingSeries();
        public ArrayList RadiusValues { get; set; } = new ArrayList();
        public ArrayList OnPlaneOffsets { get; set; } = new ArrayList();
        public double FromPlaneOffset { get; set; }
        public RebarOffsetTypeEnum StartPointOffsetType { get; set; }
        public double StartPointOffsetValue { get; set; }
        public RebarOffsetTypeEnum EndPointOffsetType { get; set; }
        public double EndPointOffsetValue { get; set; }

        /// <summary>The points of each bar with its size, in the coordinates the object holds.</summary>
        internal abstract IEnumerable<KeyValuePair<List<Point>, string>> Bars();

        /// <summary>The leading number of a size such as "12" or "16B500".</summary>
        internal static double Diameter(string size)
        {
            Match m = Regex.Match(size ?? "", @"\d+(\.\d+)?");
            return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0;
        }

        /// <summary>The number of bars the object holds.</summary>
        public virtual int GetNumberOfRebars() => Bars().Count();

        /// <summary>The radius of bend i (a RadiusValues entry, the last one for later bends; 0 when none is given).</summary>
        double BendingRadius(int i) => RadiusValues.Count == 0 ? 0.0 : System.Convert.ToDouble(RadiusValues[Math.Min(i, RadiusValues.Count - 1)], CultureInfo.InvariantCulture);

        /// <summary>One geometry per bar in the current work plane (a stored object is read again from the model), a bending radius for each of its bends; hooks are not drawn.</summary>
        public ArrayList GetRebarGeometries(bool withHooks)
        {
            Reinforcement stored = Identifier.ID != 0 ? LoadGlobal(Identifier.ID) as Reinforcement : null;
            Matrix toLocal = stored != null ? WorkPlaneHandler.Current.TransformationMatrixToLocal : new Matrix();
            var result = new ArrayList();
            foreach (KeyValuePair<List<Point>, string> bar in (stored ?? this).Bars())
                result.Add(new RebarGeometry
                {
                    Shape = new PolyLine(new ArrayList(bar.Key.Select(toLocal.Transform).ToList())),
                    BendingRadiuses = new ArrayList(Enumerable.Range(0, Math.Max(0, bar.Key.Count - 2)).Select(i => BendingRadius(i)).ToList()),
                    Diameter = Diameter(bar.Value)
                });
            return result;
        }

        /// <summary>
        /// The bars as square prisms of the bar's diameter along each leg (global coordinates; the
        /// solid gives them in the current work plane).
        /// </summary>
        public Solid GetSolid()
        {
            Reinforcement stored = Identifier.ID != 0 ? LoadGlobal(Identifier.ID) as Reinforcement : null;
            var body = new List<Internal.Prism>();
            foreach (KeyValuePair<List<Point>, string> bar in (stored ?? this).Bars())
            {
                double r = Diameter(bar.Value) / 2;
                for (int i = 0; i + 1 < bar.Key.Count; i++)
                {
                    Vector along = bar.Key[i + 1] - bar.Key[i];
                    if (along.GetLength() == 0) continue;
                    Vector across = along.Cross(Math.Abs(along.GetNormal().Z) < 0.9 ? new Vector(0, 0, 1) : new Vector(1, 0, 0)).GetNormal();
                    body.Add(new Internal.Prism(bar.Key[i], across, along.Cross(across), Internal.Prism.Rectangle(-r, -r, r, r), 0, along.GetLength()));
                }
            }
            return new Solid(body, new List<Internal.Prism>());
        }

        /// <summary>The numeric report properties of the names that have one: the legs of the first bar DIM_A, DIM_B, ... (point to point).</summary>
        public bool GetDoubleReportProperties(ArrayList names, ref Hashtable values)
        {
            foreach (string name in names)
            {
                object v = ReportProperty(name);
                if (v != null && !(v is string)) values[name] = System.Convert.ToDouble(v);
            }
            return true;
        }

        internal override object ReportProperty(string name)
        {
            Match leg = Regex.Match(name, "^DIM_([A-G])$");
            if (!leg.Success) return base.ReportProperty(name);
            Reinforcement stored = Identifier.ID != 0 ? LoadGlobal(Identifier.ID) as Reinforcement : null;
            List<Point> points = (stored ?? this).Bars().Select(b => b.Key).FirstOrDefault() ?? new List<Point>();
            int i = leg.Groups[1].Value[0] - 'A';
            return i + 1 < points.Count ? (object)Distance.PointToPoint(points[i], points[i + 1]) : null;
        }

        internal override void BeforeStore() { if (father != null) FatherId = father.Identifier.ID; }

        internal override string Describe() =>
            base.Describe() + " name=" + Name + " grade=" + Grade + " class=" + Class + " father=" + FatherId;
    }
}
