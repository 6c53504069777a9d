using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Specifies a border within an object.</summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlBordersIndex")]
    public enum XlBordersIndex
    {
        /// <summary>Specifies an inside horizontal border (applies only to range objects).</summary>
        xlInsideHorizontal = 12,
        /// <summary>Specifies an inside vertical border (applies only to range objects).</summary>
        xlInsideVertical = 11,
        /// <summary>Specifies a diagonal border from upper left to lower right.</summary>
        xlDiagonalDown = 5,
        /// <summary>Specifies a diagonal border from lower left to upper right.</summary>
        xlDiagonalUp = 6,
        /// <summary>Specifies a bottom border.</summary>
        xlEdgeBottom = 9,
        /// <summary>Specifies a left border.</summary>
        xlEdgeLeft = 7,
        /// <summary>Specifies a right border.</summary>
        xlEdgeRight = 10,
        /// <summary>Specifies a top border.</summary>
        xlEdgeTop = 8
    }
}
