// Stand-in for the host API (see stubs/README.md): a single-part drawing; PartIdentifier is its part.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class SinglePartDrawing : Drawing
    {
        [JsonProperty] public Identifier PartIdentifier { get; internal set; } = new Identifier();
    }
}
