// Stand-in for the host API (see stubs/README.md): the drawing object of a model rebar group; it
// shows the bars its visibility names (Customized: the bar nearest ReinforcementCustomPosition).
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Drawing
{
    public class ReinforcementGroup : ReinforcementBase
    {
        public class ReinforcementGroupAttributes
        {
            public ReinforcementVisibilityTypes ReinforcementVisibility { get; set; }
        }

        [JsonConstructor] ReinforcementGroup() { }

        public ReinforcementGroup(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }

        public ReinforcementGroupAttributes Attributes { get; set; } = new ReinforcementGroupAttributes();
        public Point ReinforcementCustomPosition { get; set; } = new Point();

        internal override string Describe() => base.Describe() + " visibility=" + Attributes.ReinforcementVisibility;
    }
}
