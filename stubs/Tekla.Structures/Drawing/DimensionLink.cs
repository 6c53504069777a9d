// Stand-in for the host API (see stubs/README.md): a link that joins two dimension sets at their
// meeting corner; it is placed in the view of the first set.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class DimensionLink : DrawingObject
    {
        [JsonProperty] internal int FirstId, SecondId;

        [JsonConstructor] DimensionLink() { }

        public DimensionLink(DrawingObject first, DrawingObject second) : base(first.GetView())
        {
            FirstId = first.GetIdentifier().ID;
            SecondId = second.GetIdentifier().ID;
        }

        internal override string Describe() => base.Describe() + " sets=" + FirstId + "," + SecondId;
    }
}
