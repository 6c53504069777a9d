// Stand-in for Excel (see stubs/README.md): the worksheets of a workbook, by number (from 1) or name.
namespace Microsoft.Office.Interop.Excel
{
    public class Sheets
    {
        readonly Workbook workbook;

        internal Sheets(Workbook workbook) { this.workbook = workbook; }

        public int Count => workbook.Book.NumberOfSheets;

        public dynamic this[object Index] =>
            new Worksheet(Index is string name ? workbook.Book.GetSheet(name) : workbook.Book.GetSheetAt(System.Convert.ToInt32(Index) - 1));
    }
}
