/*
 * Records a cell's row and column indexes and derives a text key from them.
 */
namespace ExcelToDrawing
{
    class DrawnCell
    {
        public string Id
        {
            get
            {
                // Joins both indexes with no separator, so row 3, column 7 gives "37".
                return RowIndex.ToString() + ColumnIndex.ToString();
            }
        }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }
    }
}
