// Stand-in for the host API (see stubs/README.md): the host's shared texts for dialog controls. One
// set of .ail texts for the process (LoadFile adds a file); Localize and GetText work as the
// dialog's Localization does, a key without a text giving the key.
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls.LocalizeForm
{
    public static class Localization
    {
        static readonly Dialog.Localization texts = new Dialog.Localization();

        public static void LoadFile(string file) => texts.LoadFile(file);

        public static void Localize(Control control) => texts.Localize(control);

        public static string GetText(string key) => texts.GetText(key);
    }
}
