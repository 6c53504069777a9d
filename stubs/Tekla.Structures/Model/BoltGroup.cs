// Stand-in for the host API (see stubs/README.md): bolts that join a part to another; the bolt
// positions are measured from FirstPosition towards SecondPosition. The parts are kept by id.
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class BoltGroup : ModelObject
    {
        public enum BoltTypeEnum { BOLT_TYPE_SITE, BOLT_TYPE_WORKSHOP }
        public enum BoltThreadInMaterialEnum { BOLT_THREAD_IN_MATERIAL_YES, BOLT_THREAD_IN_MATERIAL_NO }

        [JsonProperty] internal int PartToBeBoltedId, PartToBoltToId;
        Part partToBeBolted, partToBoltTo;

        public Part PartToBeBolted
        {
            get => partToBeBolted ?? (PartToBeBoltedId != 0 ? Load(PartToBeBoltedId) as Part : null);
            set { partToBeBolted = value; PartToBeBoltedId = value?.Identifier.ID ?? 0; }
        }

        public Part PartToBoltTo
        {
            get => partToBoltTo ?? (PartToBoltToId != 0 ? Load(PartToBoltToId) as Part : null);
            set { partToBoltTo = value; PartToBoltToId = value?.Identifier.ID ?? 0; }
        }

        public Point FirstPosition { get; set; } = new Point();
        public Point SecondPosition { get; set; } = new Point();
        public double BoltSize { get; set; }
        public double Tolerance { get; set; }
        public string BoltStandard { get; set; } = "";
        public BoltTypeEnum BoltType { get; set; } = BoltTypeEnum.BOLT_TYPE_WORKSHOP;
        public double CutLength { get; set; }
        public double Length { get; set; }
        public double ExtraLength { get; set; }
        public BoltThreadInMaterialEnum ThreadInMaterial { get; set; }
        public Position Position { get; set; } = new Position();
        public bool Bolt { get; set; } = true;
        public bool Washer1 { get; set; } = true;
        public bool Washer2 { get; set; } = true;
        public bool Washer3 { get; set; } = true;
        public bool Nut1 { get; set; } = true;
        public bool Nut2 { get; set; } = true;
        public bool Hole1 { get; set; } = true;
        public bool Hole2 { get; set; } = true;
        public bool Hole3 { get; set; } = true;
        public bool Hole4 { get; set; } = true;
        public bool Hole5 { get; set; } = true;

        internal override void BeforeStore()
        {
            if (partToBeBolted != null) PartToBeBoltedId = partToBeBolted.Identifier.ID;
            if (partToBoltTo != null) PartToBoltToId = partToBoltTo.Identifier.ID;
        }

        /// <summary>A bolt group joins two stored parts.</summary>
        public override bool Insert() => PartToBeBolted != null && PartToBoltTo != null && base.Insert();

        internal override string Describe() => base.Describe() + " size=" + BoltSize.ToString(System.Globalization.CultureInfo.InvariantCulture)
            + " standard=" + BoltStandard + " type=" + BoltType + " parts=" + PartToBeBoltedId + "," + PartToBoltToId
            + " from=" + FirstPosition + " to=" + SecondPosition;
    }
}
