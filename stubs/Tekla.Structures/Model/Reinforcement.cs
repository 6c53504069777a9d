// Stand-in for the host API (see stubs/README.md): a reinforcing bar object; Father is the part it
// reinforces.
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

        /// <summary>One geometry per bar in the current work plane (a stored object is read again from the model); hooks are not drawn.</summary>
        public ArrayList GetRebarGeometries(bool withHooks)
        {
            Reinforcement stored = Identifier.ID != 0 ? LoadGlobal(Identifier.ID) as Reinforcement : null;
            Matrix toLocal = stored != null ? WorkPlaneHandler.Current.TransformationMatrixToLocal : new Matrix();
            var result = new ArrayList();
            foreach (KeyValuePair<List<Point>, string> bar in (stored ?? this).Bars())
                result.Add(new RebarGeometry
                {
                    Shape = new PolyLine(new ArrayList(bar.Key.Select(toLocal.Transform).ToList())),
                    BendingRadiuses = new ArrayList(RadiusValues),
                    Diameter = Diameter(bar.Value)
                });
            return result;
        }

        internal override void BeforeStore() { if (father != null) FatherId = father.Identifier.ID; }

        internal override string Describe() =>
            base.Describe() + " name=" + Name + " grade=" + Grade + " class=" + Class + " father=" + FatherId;
    }
}
