// Stand-in for Excel (see stubs/README.md): the borders of a range, by Excel's numbers.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlBordersIndex
    {
        xlInsideHorizontal = 12,
        xlInsideVertical = 11,
        xlDiagonalDown = 5,
        xlDiagonalUp = 6,
        xlEdgeBottom = 9,
        xlEdgeLeft = 7,
        xlEdgeRight = 10,
        xlEdgeTop = 8
    }
}
