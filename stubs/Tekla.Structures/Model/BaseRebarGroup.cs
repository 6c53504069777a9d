// Stand-in for the host API (see stubs/README.md): bars spread from StartPoint to EndPoint.
using System;
using System.Collections;
using System.Collections.Generic;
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
        public double StartFromPlaneOffset { get; set; }
        public double EndFromPlaneOffset { get; set; }

        /// <summary>The geometry of the bar at the index, as GetRebarGeometries gives it.</summary>
        public RebarGeometry GetSingleRebar(int index, bool withHooks) => GetRebarGeometries(withHooks)[index] as RebarGeometry;

        /// <summary>The number of bars the spacing places along the group.</summary>
        public override int GetNumberOfRebars() => Positions().Count;

        /// <summary>
        /// The places of the bars along StartPoint-EndPoint, from StartPoint, by the spacing type:
        /// exact spacings in turn; an exact number (Spacings[0]) spread evenly; a target space
        /// rounded down to fit; an exact space with the rest at the start, end, both ends or middle.
        /// The excluded ends are left out.
        /// </summary>
        internal List<double> Positions()
        {
            double length = Distance.PointToPoint(StartPoint, EndPoint);
            double s = Spacings.Count > 0 ? System.Convert.ToDouble(Spacings[0]) : length;
            var result = new List<double> { 0 };
            if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS)
                foreach (object spacing in Spacings) result.Add(result[result.Count - 1] + System.Convert.ToDouble(spacing));
            else if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER || SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_TARGET_SPACE || SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_UNDEFINED)
            {
                int n = SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_NUMBER ? (int)s - 1 : (int)Math.Ceiling(length / s - 1e-9);
                for (int i = 1; i <= n; i++) result.Add(length * i / n);
            }
            else
            {
                int n = (int)Math.Floor(length / s + 1e-9);
                double rest = length - n * s;
                double before = SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_START ? rest
                    : SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_BOTH ? rest / 2 : 0;
                var steps = new List<double>();
                for (int i = 0; i < n; i++) steps.Add(s);
                if (rest > 1e-6)
                    if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_BOTH) { steps.Insert(0, before); steps.Add(rest - before); }
                    else if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_START) steps.Insert(0, rest);
                    else if (SpacingType == RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACE_FLEX_AT_MIDDLE) steps.Insert(steps.Count / 2, rest);
                    else steps.Add(rest);
                foreach (double step in steps) result.Add(result[result.Count - 1] + step);
            }
            if (ExcludeType == ExcludeTypeEnum.EXCLUDE_TYPE_FIRST || ExcludeType == ExcludeTypeEnum.EXCLUDE_TYPE_BOTH) result.RemoveAt(0);
            if ((ExcludeType == ExcludeTypeEnum.EXCLUDE_TYPE_LAST || ExcludeType == ExcludeTypeEnum.EXCLUDE_TYPE_BOTH) && result.Count > 0) result.RemoveAt(result.Count - 1);
            return result;
        }

        internal override string Describe() =>
            base.Describe() + " size=" + Size + " from=" + StartPoint + " to=" + EndPoint + " spacing=" +
            string.Join(";", Spacings.Cast<object>().Select(s => System.Convert.ToString(s, CultureInfo.InvariantCulture))) +
            " " + SpacingType + " " + ExcludeType;
    }
}
