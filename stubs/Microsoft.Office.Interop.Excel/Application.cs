// Stand-in for Excel (see stubs/README.md): the Excel program. It opens workbooks from real
// .xls/.xlsx files (read through NPOI) and answers from them; nothing is ever written back.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>Closes the program (the stand-in holds no process).</summary>
        public void Quit() { }
    }
}
