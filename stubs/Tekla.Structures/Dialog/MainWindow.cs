// Stand-in for the host API (see stubs/README.md): the host's main window. There is none here:
// Frame is a window handle of zero.
using System;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    public static class MainWindow
    {
        public static IWin32Window Frame { get; } = new NoWindow();

        class NoWindow : IWin32Window
        {
            public IntPtr Handle => IntPtr.Zero;
        }
    }
}
