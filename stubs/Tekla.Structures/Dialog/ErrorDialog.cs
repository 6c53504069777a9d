// Stand-in for the host API (see stubs/README.md): the host's error message box.
using System;
using System.Windows.Forms;

namespace Tekla.Structures.Dialog
{
    public static class ErrorDialog
    {
        public enum Severity { INFO, WARNING, ERROR, Ignorable, Warning = WARNING }

        public static void Show(string message, string details, Severity severity)
        {
            MessageBox.Show(message + Environment.NewLine + details, severity.ToString(), MessageBoxButtons.OK,
                severity == Severity.ERROR ? MessageBoxIcon.Error : severity == Severity.WARNING ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }
}
