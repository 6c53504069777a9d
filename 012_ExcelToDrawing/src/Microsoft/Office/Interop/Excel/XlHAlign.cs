using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Specifies the horizontal alignment of the specified object.</summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlHAlign")]
    public enum XlHAlign
    {
        /// <summary>Center</summary>
        xlHAlignCenter = -4108,
        /// <summary>Center values across a group of selected cells</summary>
        xlHAlignCenterAcrossSelection = 7,
        /// <summary>Space out value evenly across the cell width</summary>
        xlHAlignDistributed = -4117,
        /// <summary>Repeat the cell's value until it fills the cell's width</summary>
        xlHAlignFill = 5,
        /// <summary>Standard</summary>
        xlHAlignGeneral = 1,
        /// <summary>Justify</summary>
        xlHAlignJustify = -4130,
        /// <summary>Left</summary>
        xlHAlignLeft = -4131,
        /// <summary>Right</summary>
        xlHAlignRight = -4152
    }
}
