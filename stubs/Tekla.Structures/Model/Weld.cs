// Stand-in for the host API (see stubs/README.md): a weld joining a secondary part to a main part
// (its father, so it goes when the main part is deleted).
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class Weld : ModelObject
    {
        [JsonProperty] internal int SecondaryId;
        ModelObject mainObject, secondaryObject;

        public bool ShopWeld { get; set; }

        internal override ModelObjectEnum Kind => ModelObjectEnum.WELD;

        [JsonIgnore]
        public ModelObject MainObject { get => mainObject ?? Load(FatherId); set => mainObject = value; }

        [JsonIgnore]
        public ModelObject SecondaryObject { get => secondaryObject ?? Load(SecondaryId); set => secondaryObject = value; }

        internal override void BeforeStore()
        {
            if (mainObject != null) FatherId = mainObject.Identifier.ID;
            if (secondaryObject != null) SecondaryId = secondaryObject.Identifier.ID;
        }

        internal override string Describe() => base.Describe() + " main=" + FatherId + " secondary=" + SecondaryId;
    }
}
