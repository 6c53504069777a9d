// Stand-in for Excel (see stubs/README.md): the open workbooks of the Excel program.
using System;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        /// <summary>The error Excel gives when it can't open a file (missing, unreadable, path too long).</summary>
        const int OpenError = -2146827284;

        /// <summary>Opens the file read-only; the arguments after the name change nothing here.</summary>
        public Workbook Open(string Filename, object UpdateLinks = null, object ReadOnly = null, object Format = null, object Password = null,
            object WriteResPassword = null, object IgnoreReadOnlyRecommended = null, object Origin = null, object Delimiter = null,
            object Editable = null, object Notify = null, object Converter = null, object AddToMru = null, object Local = null,
            object CorruptLoad = null)
        {
            try
            {
                using (FileStream stream = File.OpenRead(Filename))
                    return new Workbook(WorkbookFactory.Create(stream));
            }
            catch (Exception e) when (!(e is COMException))
            {
                throw new COMException("Sorry, we couldn't open '" + Filename + "': " + e.Message, OpenError);
            }
        }
    }
}
