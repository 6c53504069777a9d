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
