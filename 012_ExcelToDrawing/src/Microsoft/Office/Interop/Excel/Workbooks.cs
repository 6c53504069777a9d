using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Workbook collection.</summary>
    [DefaultMember("_Default")]
    [TypeIdentifier]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [CompilerGenerated]
    [ComImport]
    public interface Workbooks : IEnumerable
    {
        /// <summary>Opens a workbook.</summary>
        /// <returns>A Workbook object that represents the opened workbook.</returns>
        /// <param name="Filename">The filename of the workbook to open.</param>
        /// <param name="UpdateLinks">Determines how external references (links and remote references) are updated when 
        /// opened.</param>
        /// <param name="ReadOnly">True to open the workbook in read-only mode.</param>
        /// <param name="Format">Specifies the delimiter character if the datafile is a text file.</param>
        /// <param name="Password">String containing the password required to open the document. if no password is provided and one is required, 
        /// the user will be prompted for one.</param>
        /// <param name="WriteResPassword">Contains the write-reservation password for a protected file.</param>
        /// <param name="IgnoreReadOnlyRecommended">True to not display the read-only recommended message (if the workbook was saved with 
        /// the Read-Only recommended option).</param>
        /// <param name="Origin">For text files, determines the origin of the text (platform)</param>
        /// <param name="Delimiter">When ‘Format’ is 6, this argument is a string that specifies the character to use as the delimiter.</param>
        /// <param name="Editable">True to open an add-in as a visible window or a template for editing.</param>
        /// <param name="Notify">True to add the file to the file notification list if it cannot be opened in read/write mode.</param>
        /// <param name="Converter">The index of the first file converter to try when opening the file. The specified converter is tried first, 
        /// followed by all other converters until the file is opened successfully.</param>
        /// <param name="AddToMru">True to add this workbook to the list of recently used files. The default value is False.</param>
        /// <param name="Local">True to open the file in the language of Microsoft Excel. False to use the language of Visual Basic for 
        /// Applications (VBA).</param>
        /// <param name="CorruptLoad">Specifies how a document should be opened if it has been found to be corrupt.</param>
        [DispId(1923)]
        [LCIDConversion(15)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Workbook Open([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object UpdateLinks, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Format, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object IgnoreReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Origin, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Delimiter, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Editable, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Notify, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Converter, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CorruptLoad);
    }
}
