// Stand-in for Excel (see stubs/README.md): a worksheet.
using System;
using System.Linq;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal readonly ISheet Sheet;

        internal Worksheet(ISheet sheet) { Sheet = sheet; }

        public string Name => Sheet.SheetName;

        /// <summary>The smallest range that holds every cell with a value or a format, and every merged area.</summary>
        public Range UsedRange
        {
            get
            {
                int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
                void Take(int row, int column, int lastRow, int lastColumn)
                {
                    top = Math.Min(top, row); left = Math.Min(left, column);
                    bottom = Math.Max(bottom, lastRow); right = Math.Max(right, lastColumn);
                }
                foreach (IRow row in Sheet.Cast<IRow>())
                    foreach (ICell cell in row.Cells)
                        Take(cell.RowIndex + 1, cell.ColumnIndex + 1, cell.RowIndex + 1, cell.ColumnIndex + 1);
                foreach (var area in Sheet.MergedRegions)
                    Take(area.FirstRow + 1, area.FirstColumn + 1, area.LastRow + 1, area.LastColumn + 1);
                return bottom == 0 ? new Range(this, 1, 1, 1, 1) : new Range(this, top, left, bottom, right);
            }
        }
    }
}
