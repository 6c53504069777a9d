// Stand-in for the host API (see stubs/README.md): the connection of a program to the running host.
// The host is "running" while a model folder is open; it has no window here (MainWindow is null,
// so a program's windows have no owner) and is never closed under a program (Closed never fires).
using System;
using System.Windows.Forms;

namespace Tekla.Structures
{
    public static class TeklaStructures
    {
        public static event EventHandler Closed;

        public static bool Connect() => ModelFolder.Path != null;

        public static bool IsRunning => ModelFolder.Path != null;

        public static void Disconnect() { }

        /// <summary>Runs an Akit script line (see Internal/AkitScript.cs); false when it holds no command the stand-in knows.</summary>
        public static bool ExecuteScript(string script) => Internal.AkitScript.Run(script);

        public static IWin32Window MainWindow => null;

        /// <summary>The drawing editor's opening and closing (never raised here: the host has no drawing editor window).</summary>
        public static class Drawing
        {
            public static event EventHandler EditorOpened;
            public static event EventHandler EditorClosed;
        }

        /// <summary>Another model loaded in the host (never raised here: the model folder stays open).</summary>
        public static class Model
        {
            public static event EventHandler Loaded;
        }

        /// <summary>The host's environment: variables are the open model's advanced options (options.txt).</summary>
        public static EnvironmentVariables Environment { get; } = new EnvironmentVariables();

        public class EnvironmentVariables
        {
            public string this[string name] => ModelFolder.Option(name);
            /// <summary>XS_LANGUAGE of options.txt, ENGLISH when it is not set.</summary>
            public string Language => ModelFolder.Option("XS_LANGUAGE");
            /// <summary>UseUSImperialUnitsInInput=TRUE in options.txt: lengths are typed in feet and inches.</summary>
            public bool UseUSImperialUnitsInInput => (ModelFolder.Option("UseUSImperialUnitsInInput") ?? "").Trim().ToUpperInvariant() == "TRUE";
            /// <summary>The host's own texts (also Dialog.UIControls.LocalizeForm.Localization's): what programs load here, and the message files of XS_MESSAGES.</summary>
            public Dialog.Localization Localization { get; } = new Dialog.Localization();
            /// <summary>Adds the host's localization file of that name, from the host program's folder (where there is one).</summary>
            public void LoadLocalizationFile(string file) => Localization.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file));
        }
    }
}
