using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Represents an Excel Border object.</summary>
    [Guid("00020854-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [TypeIdentifier]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Border
    {
        /// <summary>Gets or sets the line style. Reading the LineStyle property returns the value xlLineStyleNone if the cells have different line styles. Setting this property to xlLineStyleNone removes the border.</summary>
        /// <returns>The line style.</returns>
        object LineStyle { [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(119)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.PreserveSig)] [DispId(119)] [param: In][param: MarshalAs(UnmanagedType.Struct)] set; }
    }
}
