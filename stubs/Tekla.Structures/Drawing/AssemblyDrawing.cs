// Stand-in for the host API (see stubs/README.md): an assembly drawing; AssemblyIdentifier is its assembly.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class AssemblyDrawing : Drawing
    {
        [JsonProperty] public Identifier AssemblyIdentifier { get; internal set; } = new Identifier();
    }
}
