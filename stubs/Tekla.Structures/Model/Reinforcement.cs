// Stand-in for the host API (see stubs/README.md): a reinforcing bar object; Father is the part it
// reinforces.
using System.Collections;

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

        internal override void BeforeStore() { if (father != null) FatherId = father.Identifier.ID; }

        internal override string Describe() =>
            base.Describe() + " name=" + Name + " grade=" + Grade + " class=" + Class + " father=" + FatherId;
    }
}
