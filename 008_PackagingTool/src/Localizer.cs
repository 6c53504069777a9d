/*
 * Loads the tool's translation file from the environment folder under XSDATADIR and answers string
 * lookups from it. Whenever loading fails, throws or finds no file, GetString returns the
 * identifier it was given. LoadStrings must therefore run before the first lookup for translated
 * text to appear.
 */
using System.IO;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using Tekla.Structures.Datatype;

namespace PackagingTool
{
    public static class Localizer
    {
        static Localizer()
        {
        }

        private static Localization _localization;

        public static void LoadStrings()
        {
            _localization = new Localization();

            try
            {
                Dialogs.SetSettings(string.Empty);

                string environmentPath = string.Empty;
                TeklaStructuresSettings.GetAdvancedOption("XSDATADIR", ref environmentPath);

                string ailPath = Path.Combine(environmentPath, "environments\\common\\extensions\\PackagingTool\\PackagingTool.ail");

                if (File.Exists(ailPath))
                {
                    _localization.LoadFile(ailPath);

                    object setting;
                    // The language comes from the "language" setting when one is present,
                    // otherwise "enu".
                    _localization.Language = Settings.TryGetValue("language", out setting) ? setting.ToString() : "enu";
                }
                else
                {
                    _localization = null;
                }
            }
            catch
            {
                // Any exception during setup puts lookups into pass-through mode instead of
                // reaching the caller.
                _localization = null;
            }
        }

        public static string GetString(string ident)
        {
            if (_localization == null) return ident;

            return _localization.GetText(ident);
        }
    }
}
