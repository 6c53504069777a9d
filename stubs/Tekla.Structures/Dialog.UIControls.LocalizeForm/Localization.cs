// Stand-in for the host API (see stubs/README.md): the host's shared texts for dialog controls. One
// set of .ail texts for the process, the host's own (TeklaStructures.Environment.Localization: what a
// program loads there is found here too, and LoadFile adds a file to it); Localize and GetText work as
// the dialog's Localization does, a key without a text giving the key.
using System.Windows.Forms;

namespace Tekla.Structures.Dialog.UIControls.LocalizeForm
{
    public static class Localization
    {
        static Dialog.Localization texts => TeklaStructures.Environment.Localization;

        public static void LoadFile(string file) => texts.LoadFile(file);

        public static void Localize(Control control) => texts.Localize(control);

        public static string GetText(string key) => texts.GetText(key);
    }
}
