// Stand-in for the host API (see stubs/README.md): a cast unit drawing; CastUnitIdentifier is its cast unit (an assembly).
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class CastUnitDrawing : Drawing
    {
        [JsonProperty] public Identifier CastUnitIdentifier { get; internal set; } = new Identifier();

        /// <summary>The cast unit's assembly: CastUnitIdentifier.</summary>
        [JsonIgnore] public Identifier AssemblyIdentifier => CastUnitIdentifier;
    }
}
