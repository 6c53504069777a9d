using System;
using Excel = Microsoft.Office.Interop.Excel;
using XLT = Tekla.India.ExcelTable;
using System.Runtime.InteropServices;

namespace Tekla.India.ExcelTable
{
  /// <summary>
  /// Helper method for handling excel files.
  /// </summary>
  public static class ExcelTools
  {
    /// <summary>
    /// Open excel work book.
    /// </summary>
    /// <param name="excelInstance">The instance of Excel Application.</param>
    /// <param name="fileName">The file to be opened.</param>
    /// <param name="readOnly">If book has to be opened in readonly mode.</param>
    /// <param name="editable">If the book has to be editable.</param>
    /// <param name="updateLinks">If the links has to be updated.</param>
    /// <returns>The Excel Book.</returns>
    public static Excel.Workbook OpenBook(Excel.Application excelInstance, string fileName, bool readOnly, bool editable, bool updateLinks)
    {
      // The arguments are positional: UpdateLinks is second, ReadOnly third and Editable tenth.
      // Type.Missing leaves the rest at Excel's defaults.
      Excel.Workbook workBook = excelInstance.Workbooks.Open(fileName, updateLinks, readOnly, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, editable, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
              
      return workBook;
    }

    /// <summary>
    /// Reads the used range of the workbook's first worksheet into a list of cells.
    /// </summary>
    /// <param name="path">The workbook file.</param>
    /// <returns>One cell per cell of the used range (its text, row and column from 0, its column's
    /// width and row's height in points, its alignment), the column widths, the row heights and the
    /// rows that hold a value.</returns>
    public static XLT.CellList ProcessWorkbook(string path)
    {
      XLT.CellList cellList = new XLT.CellList();
      Excel.Application excelInstance = new Excel.Application();
      Excel.Workbook workBook = null;
      Excel.Worksheet workSheet = null;
      Excel.Range range = null;
      try
      {
        workBook = OpenBook(excelInstance, path, true, false, false);
        workSheet = workBook.Worksheets[1];
        range = workSheet.UsedRange;
        int rowCount = range.Rows.Count;
        int columnCount = range.Columns.Count;
        for (int row = 0; row < rowCount; row++)
        {
          cellList.RowHasCellValue.Add(false);
          for (int column = 0; column < columnCount; column++)
          {
            Excel.Range cellRange = range[row + 1, column + 1];
            XLT.Cell cell = new XLT.Cell((string)cellRange.Text);
            cell.RowIndex = row;
            cell.ColumnIndex = column;
            cell.Width = cellRange.Width;
            cell.Height = cellRange.Height;
            int horizontal = cellRange.HorizontalAlignment;
            cell.HorAlignment = horizontal == (int)Excel.XlHAlign.xlHAlignRight ? XLT.Cell.HorizontalAlignment.Right
              : horizontal == (int)Excel.XlHAlign.xlHAlignCenter ? XLT.Cell.HorizontalAlignment.Middle : XLT.Cell.HorizontalAlignment.Left;
            int vertical = cellRange.VerticalAlignment;
            cell.VerAlignment = vertical == (int)Excel.XlVAlign.xlVAlignTop ? XLT.Cell.VerticalAlignment.Top
              : vertical == (int)Excel.XlVAlign.xlVAlignCenter ? XLT.Cell.VerticalAlignment.Middle : XLT.Cell.VerticalAlignment.Bottom;
            cellList.Add(cell);
            if (!string.IsNullOrEmpty(cell.Value))
            {
              cellList.RowHasCellValue[row] = true;
            }

            if (row == 0)
            {
              cellList.ColumnWidthList.Add(cell.Width);
            }

            if (column == 0)
            {
              cellList.RowHeightList.Add(cell.Height);
            }

            ReleaseRCM(cellRange);
          }
        }
      }
      finally
      {
        if (workBook != null)
        {
          workBook.Close(false);
        }

        excelInstance.Quit();
        ReleaseRCM(range);
        ReleaseRCM(workSheet);
        ReleaseRCM(workBook);
        ReleaseRCM(excelInstance);
      }

      return cellList;
    }

    /// <summary>
    /// Release all the resources held by an object.
    /// </summary>
    /// <param name="o">The object.</param>
    /// <remarks>Failures while releasing are ignored; the reference is set to null afterwards.</remarks>
    public static void ReleaseRCM(object o)
    {
      try
      {
        // Decrements the reference count of the runtime callable wrapper. An argument that is not
        // a COM object throws, and that error is ignored.
        Marshal.ReleaseComObject(o);
      }
      catch
      {
      }
      finally
      {
        o = null;
      }
    }
  }
}
