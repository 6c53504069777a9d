// Stand-in for the host API (see stubs/README.md): bars spread from StartPoint to EndPoint.
using System.Collections;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class BaseRebarGroup : Reinforcement
    {
        public enum RebarGroupSpacingTypeEnum
        {
            SPACING_TYPE_UNDEFINED, SPACING_TYPE_TARGET_SPACE, SPACING_TYPE_EXACT_SPACINGS, SPACING_TYPE_EXACT_NUMBER,
            SPACING_TYPE_EXACT_SPACE_FLEX_AT_START, SPACING_TYPE_EXACT_SPACE_FLEX_AT_END,
            SPACING_TYPE_EXACT_SPACE_FLEX_AT_BOTH, SPACING_TYPE_EXACT_SPACE_FLEX_AT_MIDDLE
        }

        public enum ExcludeTypeEnum { EXCLUDE_TYPE_NONE, EXCLUDE_TYPE_FIRST, EXCLUDE_TYPE_LAST, EXCLUDE_TYPE_BOTH }

        public string Size { get; set; } = "";
        public Point StartPoint { get; set; } = new Point();
        public Point EndPoint { get; set; } = new Point();
        public RebarGroupSpacingTypeEnum SpacingType { get; set; }
        public ArrayList Spacings { get; set; } = new ArrayList();
        public ExcludeTypeEnum ExcludeType { get; set; }
        public RebarHookData StartHook { get; set; } = new RebarHookData();
        public RebarHookData EndHook { get; set; } = new RebarHookData();

        internal override string Describe() =>
            base.Describe() + " size=" + Size + " from=" + StartPoint + " to=" + EndPoint + " spacing=" +
            string.Join(";", Spacings.Cast<object>().Select(s => System.Convert.ToString(s, CultureInfo.InvariantCulture))) +
            " " + SpacingType + " " + ExcludeType;
    }
}
