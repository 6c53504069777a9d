// Stand-in for the host API (see stubs/README.md): a part used as a cut (or an addition) of its
// father; the operative part is kept inside the cut.
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class BooleanPart : Boolean
    {
        public enum BooleanTypeEnum { BOOLEAN_ADD = 1, BOOLEAN_CUT, BOOLEAN_WELDPREP }

        public const string BooleanOperativeClassName = "BlOpCl";

        [JsonProperty] public Part OperativePart { get; set; }
        public BooleanTypeEnum Type { get; set; } = BooleanTypeEnum.BOOLEAN_CUT;

        internal override ModelObjectEnum Kind => ModelObjectEnum.BOOLEANPART;

        public bool SetOperativePart(Part part)
        {
            OperativePart = part;
            return true;
        }

        internal override string Describe() => base.Describe() + " father=" + FatherId + " type=" + Type + " operative=" + OperativePart?.Identifier.ID;
    }
}
