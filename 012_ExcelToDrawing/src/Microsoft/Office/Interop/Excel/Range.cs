using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Represents an Excel Range object.</summary>
    [Guid("00020846-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range : IEnumerable
    {
        /// <summary>Gets a Borders object that represents the border styles for the range.</summary>
        /// <returns>Returns a Borders object that represents the border styles for the range.</returns>
        Borders Borders { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(435)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Returns a Range object that represents the cells in the specified range.</summary>
        /// <returns>Returns a Range object that represents the cells in the specified range.</returns>
        Range Cells { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(238)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Returns a Range object that represents the columns that are specified.</summary>
        /// <returns>Returns a Range object that represents the columns that are specified.</returns>
        Range Columns { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(241)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets the count of objects in the collection.</summary>
        /// <returns>Returns the count of objects in the collection.</returns>
        int Count { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(118)] get; }

        /// <summary>Returns a Range object that represents a cell or a range of cells.</summary>
        /// <returns>Returns a Range object that represents a cell or a range of cells.</returns>
        /// <param name="RowIndex">The index of the row that contains the cell.</param>
        /// <param name="ColumnIndex">The index or the letter of the column that contains the cell.</param>
        [IndexerName("_Default")]
        object this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RowIndex, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(0)] [param: In][param: Optional][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets a Range object that represents the entire column (or columns) that contain the specified range.</summary>
        /// <returns>Returns a Range object that represents the entire column (or columns containing the specified range).</returns>
        Range EntireColumn { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(246)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets a Range object that represents the entire row (or rows) that contain the specified range.</summary>
        /// <returns>Returns a Range object that represents the entire row (or rows the specified range).</returns>
        Range EntireRow { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(247)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets a Font object that represents the font of the specified object.</summary>
        /// <returns>Returns a Font object that represents the font of the specified object.</returns>
        Font Font { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(146)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets the height, in points, of the range.</summary>
        /// <returns>Returns the height, in points, of the range.</returns>
        object Height { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(123)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>Gets or sets the horizontal alignment for the object.</summary>
        /// <returns>Possible values are XlHAlign enumeration constants.</returns>
        object HorizontalAlignment { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(136)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(136)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Returns a Range object that represents the merged Range object containing the specified cell.</summary>
        /// <returns>Returns a Range object that represents the merged range that contains this cell. If the cell isn't in a merged range, this 
        /// property returns the same cell.</returns>
        Range MergeArea { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(1385)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets or sets a value that indicates whether Microsoft Excel merges cells. When a range of merged cells is displayed, the 
        /// properties of the upper-left cell are used for the entire range.</summary>
        /// <returns>True if the object merges cells, false otherwise.</returns>
        object MergeCells { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(208)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(208)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Returns a Range object that represents the rows that are specified.</summary>
        /// <returns>Returns a Range object that represents the rows that are specified.</returns>
        Range Rows { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(258)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>Gets or sets the cell value. The numbers in the range are read without formatting.</summary>
        /// <returns>The value.</returns>
        object Value2 { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(1388)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(1388)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets or sets the vertical alignment of the object.</summary>
        /// <returns>Returns one of the XlVAlign enumeration values.</returns>
        object VerticalAlignment { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(137)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(137)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets the width, in points, of the range.</summary>
        /// <returns>Returns the width, in points, of the range.</returns>
        object Width { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(122)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>Gets the value of the specified cell. Text is returned in the language of the macro.</summary>
        /// <returns>The value of the object.</returns>
        object Text { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(138)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>Gets or sets a value that indicates whether text is wrapped in the cells.</summary>
        /// <returns>True if text is wrapped, false otherwise.</returns>
        object WrapText { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(276)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(276)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}
