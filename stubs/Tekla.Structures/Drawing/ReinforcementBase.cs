// Stand-in for the host API (see stubs/README.md): the drawing object of a model reinforcement:
// which of its bars it shows, how it draws them (one line, or the outline of the bar's diameter) and the
// symbol at a straight end, and the pen of its visible lines. The upper-case names are the same values
// as the others.
namespace Tekla.Structures.Drawing
{
    public abstract class ReinforcementBase : ModelObject
    {
        public enum ReinforcementVisibilityTypes { All, First, Last, FirstAndLast, OneInTheMiddle, TwoInTheMiddle, Customized }

        public enum ReinforcementRepresentationTypes
        {
            Line, SingleLine, LineFilled, LineBillFilled, ACTUAL_LINE_OUTSIDE,
            ACTUAL_SIZE = Line, CENTER_LINE = SingleLine
        }

        public enum StraightEndSymbolTypes
        {
            NO_SYMBOL, RIGHT_HOOK_UP, RIGHT_HOOK_DOWN, LEFT_HOOK_UP, LEFT_HOOK_DOWN, BOTH_SIDE_HOOK_DOWN,
            Normal = NO_SYMBOL
        }

        public class ReinforcementBaseAttributes
        {
            public ReinforcementVisibilityTypes ReinforcementVisibility { get; set; }
            public ReinforcementRepresentationTypes ReinforcementRepresentation { get; set; }
            public StraightEndSymbolTypes StraightEndSymbolType { get; set; }
            public LineTypeAttributes VisibleLines { get; set; } = new LineTypeAttributes();
        }

        public ReinforcementBaseAttributes Attributes { get; set; } = new ReinforcementBaseAttributes();

        protected ReinforcementBase() { }
        protected ReinforcementBase(ViewBase view, Identifier modelIdentifier) : base(view, modelIdentifier) { }
    }
}
