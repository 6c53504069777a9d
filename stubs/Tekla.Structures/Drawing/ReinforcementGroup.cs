// Stand-in for the host API (see stubs/README.md): the drawing object of a model rebar group; it
// shows the bars its visibility names (Customized: the bar at ReinforcementCustomPosition, a part of
// the way from the first bar to the last).
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class ReinforcementGroup : ReinforcementBase
    {
        [JsonConstructor] ReinforcementGroup() { }

        public ReinforcementGroup(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }

        public double ReinforcementCustomPosition { get; set; }

        internal override string Describe() => base.Describe() + " visibility=" + Attributes.ReinforcementVisibility;
    }
}
