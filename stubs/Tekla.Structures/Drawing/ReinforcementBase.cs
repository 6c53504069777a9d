// Stand-in for the host API (see stubs/README.md): the drawing object of a model reinforcement:
// which of its bars it shows and the pen of its visible lines.
namespace Tekla.Structures.Drawing
{
    public abstract class ReinforcementBase : ModelObject
    {
        public enum ReinforcementVisibilityTypes { All, First, Last, FirstAndLast, OneInTheMiddle, TwoInTheMiddle, Customized }

        public class ReinforcementBaseAttributes
        {
            public ReinforcementVisibilityTypes ReinforcementVisibility { get; set; }
            public LineTypeAttributes VisibleLines { get; set; } = new LineTypeAttributes();
        }

        public ReinforcementBaseAttributes Attributes { get; set; } = new ReinforcementBaseAttributes();

        protected ReinforcementBase() { }
        protected ReinforcementBase(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }
    }
}
