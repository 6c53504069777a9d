// Stand-in for UtilLib: a wait cursor while the object lives (using (new WinHourGlass()) { ... }).
using System;
using System.Windows.Forms;

namespace UtilLib
{
    public class WinHourGlass : IDisposable
    {
        readonly Cursor previous = Cursor.Current;

        public WinHourGlass()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
