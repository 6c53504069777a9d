// Stand-in for Excel (see stubs/README.md): one border of a cell.
namespace Microsoft.Office.Interop.Excel
{
    public class Border
    {
        internal Border(int lineStyle) { LineStyle = lineStyle; }

        /// <summary>Excel's line style code: -4142 none, 1 continuous, -4115 dashed, -4118 dotted, -4119 double, 4 dash-dot, 5 dash-dot-dot, 13 slanted dash-dot.</summary>
        public dynamic LineStyle { get; }
    }
}
