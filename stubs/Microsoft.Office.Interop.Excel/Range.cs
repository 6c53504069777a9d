// Stand-in for Excel (see stubs/README.md): a block of cells of a worksheet (rows and columns
// counted from 1). A range's value, text, font, alignment, wrap and borders are those of its
// first cell; its width and height are the sum of its columns and rows, in points.
using System;
using System.Collections;
using System.Linq;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Range : IEnumerable
    {
        enum Counting { Cells, Rows, Columns }

        /// <summary>The width of a digit of the workbook's default font (Calibri 11, Arial 10), in pixels.</summary>
        const double MaxDigitWidth = 7;
        const double PointsPerPixel = 0.75;
        /// <summary>The height of a row in the default font, for a file that gives none, in points.</summary>
        const double DefaultRowHeight = 15;
        const int MaxRows = 1048576, MaxColumns = 16384;

        readonly Worksheet worksheet;
        readonly int top, left, bottom, right;
        readonly Counting counting;

        internal Range(Worksheet worksheet, int top, int left, int bottom, int right) : this(worksheet, top, left, bottom, right, Counting.Cells) { }

        Range(Worksheet worksheet, int top, int left, int bottom, int right, Counting counting)
        {
            this.worksheet = worksheet;
            this.top = top; this.left = left; this.bottom = bottom; this.right = right;
            this.counting = counting;
        }

        ISheet Sheet => worksheet.Sheet;
        ICell FirstCell => Sheet.GetRow(top - 1)?.GetCell(left - 1);

        ICellStyle Style
        {
            get
            {
                IRow row = Sheet.GetRow(top - 1);
                return row?.GetCell(left - 1)?.CellStyle ?? (row != null && row.IsFormatted ? row.RowStyle : null)
                    ?? Sheet.GetColumnStyle(left - 1) ?? Sheet.Workbook.GetCellStyleAt(0);
            }
        }

        public Range Cells => new Range(worksheet, top, left, bottom, right, Counting.Cells);
        public Range Rows => new Range(worksheet, top, left, bottom, right, Counting.Rows);
        public Range Columns => new Range(worksheet, top, left, bottom, right, Counting.Columns);

        public int Count =>
            counting == Counting.Rows ? bottom - top + 1 : counting == Counting.Columns ? right - left + 1 : (bottom - top + 1) * (right - left + 1);

        /// <summary>The cell at the row and column counted from the range's first cell.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = top + Convert.ToInt32(RowIndex) - 1, column = left + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(worksheet, row, column, row, column);
            }
        }

        public Range EntireColumn => new Range(worksheet, 1, left, MaxRows, right);
        public Range EntireRow => new Range(worksheet, top, 1, bottom, MaxColumns);

        public dynamic Width => Enumerable.Range(left, right - left + 1).Sum(ColumnWidth);
        public dynamic Height => Enumerable.Range(top, bottom - top + 1).Sum(RowHeight);

        /// <summary>Excel's width of a column in points: the stored width in characters (1/256) at the digit width, in whole
        /// pixels; the default width (characters shown) gets 5 pixels of padding and is rounded up to 8 pixels.</summary>
        double ColumnWidth(int column)
        {
            if (Sheet.IsColumnHidden(column - 1)) return 0;
            double width = Sheet.GetColumnWidth(column - 1);
            double pixels = width == Sheet.DefaultColumnWidth * 256
                ? Math.Ceiling(Math.Truncate(Sheet.DefaultColumnWidth * MaxDigitWidth + 5) / 8) * 8
                : Math.Truncate((width + Math.Truncate(128 / MaxDigitWidth)) / 256.0 * MaxDigitWidth);
            return pixels * PointsPerPixel;
        }

        double RowHeight(int row)
        {
            IRow r = Sheet.GetRow(row - 1);
            if (r != null && r.ZeroHeight) return 0;
            double height = r != null ? r.HeightInPoints : Sheet.DefaultRowHeightInPoints;
            return height > 0 ? height : DefaultRowHeight;
        }

        public Font Font => new Font(Style.GetFont(Sheet.Workbook));
        public Borders Borders => new Borders(Style);
        public dynamic WrapText => Style.WrapText;

        public dynamic HorizontalAlignment
        {
            get
            {
                switch (Style.Alignment)
                {
                    case NPOI.SS.UserModel.HorizontalAlignment.Left: return (int)XlHAlign.xlHAlignLeft;
                    case NPOI.SS.UserModel.HorizontalAlignment.Center: return (int)XlHAlign.xlHAlignCenter;
                    case NPOI.SS.UserModel.HorizontalAlignment.Right: return (int)XlHAlign.xlHAlignRight;
                    case NPOI.SS.UserModel.HorizontalAlignment.Fill: return (int)XlHAlign.xlHAlignFill;
                    case NPOI.SS.UserModel.HorizontalAlignment.Justify: return (int)XlHAlign.xlHAlignJustify;
                    case NPOI.SS.UserModel.HorizontalAlignment.CenterSelection: return (int)XlHAlign.xlHAlignCenterAcrossSelection;
                    case NPOI.SS.UserModel.HorizontalAlignment.Distributed: return (int)XlHAlign.xlHAlignDistributed;
                    default: return (int)XlHAlign.xlHAlignGeneral;
                }
            }
        }

        public dynamic VerticalAlignment
        {
            get
            {
                switch (Style.VerticalAlignment)
                {
                    case NPOI.SS.UserModel.VerticalAlignment.Top: return (int)XlVAlign.xlVAlignTop;
                    case NPOI.SS.UserModel.VerticalAlignment.Center: return (int)XlVAlign.xlVAlignCenter;
                    case NPOI.SS.UserModel.VerticalAlignment.Justify: return (int)XlVAlign.xlVAlignJustify;
                    case NPOI.SS.UserModel.VerticalAlignment.Distributed: return (int)XlVAlign.xlVAlignDistributed;
                    default: return (int)XlVAlign.xlVAlignBottom;
                }
            }
        }

        CellRangeAddress MergedAreaAt(int row, int column) =>
            Sheet.MergedRegions.FirstOrDefault(a => a.IsInRange(row - 1, column - 1));

        /// <summary>The merged area that holds the first cell; the cell itself when it is not merged.</summary>
        public Range MergeArea
        {
            get
            {
                CellRangeAddress area = MergedAreaAt(top, left);
                return area == null ? new Range(worksheet, top, left, top, left)
                    : new Range(worksheet, area.FirstRow + 1, area.FirstColumn + 1, area.LastRow + 1, area.LastColumn + 1);
            }
        }

        /// <summary>True when every cell is merged, false when none is, DBNull when some are.</summary>
        public dynamic MergeCells
        {
            get
            {
                int merged = 0;
                for (int row = top; row <= bottom; row++)
                    for (int column = left; column <= right; column++)
                        if (MergedAreaAt(row, column) != null) merged++;
                return merged == 0 ? false : merged == (bottom - top + 1) * (right - left + 1) ? (object)true : DBNull.Value;
            }
        }

        /// <summary>The value without its format: a number, a text, a truth value, an error code; null when empty.</summary>
        public dynamic Value2
        {
            get
            {
                ICell cell = FirstCell;
                if (cell == null) return null;
                switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
                {
                    case CellType.Numeric: return cell.NumericCellValue;
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue;
                    case CellType.Error: return (int)cell.ErrorCellValue;
                    default: return null;
                }
            }
        }

        /// <summary>The value as Excel shows it, number format applied.</summary>
        public dynamic Text
        {
            get
            {
                ICell cell = FirstCell;
                if (cell == null) return "";
                return new DataFormatter().FormatCellValue(cell, Sheet.Workbook.GetCreationHelper().CreateFormulaEvaluator());
            }
        }

        public IEnumerator GetEnumerator()
        {
            for (int row = top; row <= bottom; row++)
                for (int column = left; column <= right; column++)
                    yield return new Range(worksheet, row, column, row, column);
        }
    }
}
