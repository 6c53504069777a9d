using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Represents an Excel Font object.</summary>
    [TypeIdentifier]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font
    {
        /// <summary>Gets or sets the bold formatting for the font.</summary>
        /// <returns>The bold formatting is returned; null if the selection contains a mix of bold and non-bold cells.</returns>
        object Bold { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(96)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(96)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets or sets the italic formatting of the font.</summary>
        /// <returns>True if the font is italic; null if the selection contains both italic and non-italic cells.</returns>
        object Italic { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(101)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(101)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets or sets the name of the object.</summary>
        /// <returns>The name of the object.</returns>
        object Name { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(110)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(110)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets or sets the font size (in points).</summary>
        /// <returns>Returns the font size (in points).</returns>
        object Size { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(104)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(104)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>Gets or sets a value that indicates whether text is formatted as superscript.</summary>
        /// <returns>True if formatted as superscript, false otherwise.</returns>
        object Superscript { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(178)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(178)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}
