// Stand-in for Excel (see stubs/README.md): the four edge borders of a cell (of a range's first cell).
using System.Collections;
using System.Collections.Generic;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Borders : IEnumerable
    {
        readonly ICellStyle style;

        internal Borders(ICellStyle style) { this.style = style; }

        public Border this[XlBordersIndex Index]
        {
            get
            {
                if (style == null) return new Border(LineStyle(BorderStyle.None));
                switch (Index)
                {
                    case XlBordersIndex.xlEdgeTop: return new Border(LineStyle(style.BorderTop));
                    case XlBordersIndex.xlEdgeBottom: return new Border(LineStyle(style.BorderBottom));
                    case XlBordersIndex.xlEdgeLeft: return new Border(LineStyle(style.BorderLeft));
                    case XlBordersIndex.xlEdgeRight: return new Border(LineStyle(style.BorderRight));
                    default: return new Border(LineStyle(BorderStyle.None));
                }
            }
        }

        static int LineStyle(BorderStyle border)
        {
            switch (border)
            {
                case BorderStyle.None: return -4142;
                case BorderStyle.Dashed: case BorderStyle.MediumDashed: return -4115;
                case BorderStyle.Dotted: return -4118;
                case BorderStyle.Double: return -4119;
                case BorderStyle.DashDot: case BorderStyle.MediumDashDot: return 4;
                case BorderStyle.DashDotDot: case BorderStyle.MediumDashDotDot: return 5;
                case BorderStyle.SlantedDashDot: return 13;
                default: return 1;
            }
        }

        public IEnumerator GetEnumerator()
        {
            var edges = new List<Border>();
            foreach (XlBordersIndex index in new[] { XlBordersIndex.xlEdgeLeft, XlBordersIndex.xlEdgeTop, XlBordersIndex.xlEdgeBottom, XlBordersIndex.xlEdgeRight })
                edges.Add(this[index]);
            return edges.GetEnumerator();
        }
    }
}
