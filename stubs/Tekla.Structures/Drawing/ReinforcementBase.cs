// Stand-in for the host API (see stubs/README.md): the drawing object of a model reinforcement.
namespace Tekla.Structures.Drawing
{
    public abstract class ReinforcementBase : ModelObject
    {
        public enum ReinforcementVisibilityTypes { All, First, Last, FirstAndLast, OneInTheMiddle, TwoInTheMiddle, Customized }

        protected ReinforcementBase() { }
        protected ReinforcementBase(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }
    }
}
