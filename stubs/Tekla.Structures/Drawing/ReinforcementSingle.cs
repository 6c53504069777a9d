// Stand-in for the host API (see stubs/README.md): the drawing object of a model single bar.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class ReinforcementSingle : ReinforcementBase
    {
        [JsonConstructor] ReinforcementSingle() { }

        public ReinforcementSingle(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }
    }
}
