// Stand-in for the host API (see stubs/README.md): the drawing object that shows a model part in a
// view, drawn with the colour and type of its visible lines.
using Newtonsoft.Json;

namespace Tekla.Structures.Drawing
{
    public class Part : ModelObject
    {
        public class PartAttributes
        {
            public LineTypeAttributes VisibleLines { get; set; } = new LineTypeAttributes();
        }

        [JsonConstructor] Part() { }

        public Part(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }

        public PartAttributes Attributes { get; set; } = new PartAttributes();
    }
}
