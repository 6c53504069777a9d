// Stand-in for Excel (see stubs/README.md): an open workbook.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        internal readonly NPOI.SS.UserModel.IWorkbook Book;

        internal Workbook(NPOI.SS.UserModel.IWorkbook book) { Book = book; }

        public Sheets Worksheets => new Sheets(this);

        /// <summary>Closes the workbook; the stand-in never saves, whatever SaveChanges says.</summary>
        public void Close(object SaveChanges = null, object Filename = null, object RouteWorkbook = null) => Book.Close();
    }
}
