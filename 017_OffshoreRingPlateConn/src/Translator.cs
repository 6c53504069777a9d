/*
 * Lazily loads the application's string table from messages\DotAppsStrings under the XS_DIR
 * advanced option and translates keys through it; when no file is found, keys come back unchanged.
 */
using System.IO;
using Tekla.Structures;

namespace OffshoreRingPlateConn
{
   internal static class Translator
    {
        private static Tekla.Structures.Dialog.Localization localization;

        public static Tekla.Structures.Dialog.Localization Localization
        {
            get
            {
                // The .ail file is preferred over the .xml file. If neither exists, the field
                // stays null, so the lookup is repeated on every access.
                if (localization == null)
                {
                    string examplesPath = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_DIR", ref examplesPath);
                    string langPath = Path.Combine(examplesPath, @"messages\DotAppsStrings\", "OffshoreRingPlate.xml");
                    string ailPath = Path.Combine(examplesPath, @"messages\DotAppsStrings\", "OffshoreRingPlate.ail");
                    if (File.Exists(ailPath))
                    {
                        localization = new Tekla.Structures.Dialog.Localization();
                        localization.LoadFile(ailPath);

                        object language;
                        // Uses the "language" setting when present and otherwise falls back to
                        // enu.
                        localization.Language = Tekla.Structures.Datatype.Settings.TryGetValue("language", out language) ? language.ToString() : "enu";
                    }
                    else if (File.Exists(langPath))
                    {
                        localization = new Tekla.Structures.Dialog.Localization();

                        localization.LoadFile(langPath);

                        object language;
                        localization.Language = Tekla.Structures.Datatype.Settings.TryGetValue("language", out language) ? language.ToString() : "enu";
                    }
                }
                return localization;
            }
        }

        public static string Translate(string theStringToTranslate)
        {
            // With no loaded table, the input passes through untranslated.
            if (Localization != null)
            {
                theStringToTranslate = Localization.GetText(theStringToTranslate);
            }
            return theStringToTranslate;    
        }
   }
}
