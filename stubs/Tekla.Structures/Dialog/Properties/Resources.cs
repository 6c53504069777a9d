// Stand-in for the host API (see stubs/README.md): the dialog library's resources; its icon is the
// system's application icon.
using System.Drawing;

namespace Tekla.Structures.Dialog.Properties
{
    public static class Resources
    {
        public static Icon ts_icon => SystemIcons.Application;
    }
}
