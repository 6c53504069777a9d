using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Represents an Excel Borders collection.</summary>
    [Guid("00020855-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Borders : IEnumerable
    {
        /// <summary>Gets a Border object that represents a single border of an object.</summary>
        /// <returns>Returns a Border object that represents a single border of an object.</returns>
        [IndexerName("_Default")]
        Border this[[In] XlBordersIndex Index] { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
