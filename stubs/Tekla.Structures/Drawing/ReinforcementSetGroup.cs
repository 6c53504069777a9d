// Stand-in for the host API (see stubs/README.md): the drawing object of a set of single bars; it
// keeps the ids of its bars ("ModelIdentifiers" in model.json).
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class ReinforcementSetGroup : ReinforcementBase
    {
        [JsonProperty] internal List<int> ModelIdentifiers = new List<int>();

        [JsonConstructor] ReinforcementSetGroup() { }

        public ReinforcementSetGroup(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }

        public double ReinforcementCustomPosition { get; set; }

        public List<Identifier> GetModelIdentifiers() => ModelIdentifiers.Select(id => new Identifier(id)).ToList();
    }
}
