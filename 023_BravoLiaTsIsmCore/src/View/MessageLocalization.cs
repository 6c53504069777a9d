using System.IO;
using Microsoft.Win32;
using Tekla.Structures;
using Tekla.Structures.Dialog;
using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore.View
{
    /// <summary>
    /// The link's texts in the host's language (XS_LANGUAGE), from the localization file named by the
    /// registry value LocalizationFile. A key with no text gives the key itself.
    /// </summary>
    public static class MessageLocalization
    {
        private static Localization localization;

        private static Localization Localization
        {
            get
            {
                if (localization == null)
                {
                    localization = new Localization();
                    RegistryKey key = Registry.LocalMachine.OpenSubKey(TsIsmConstants.RegistryKey);
                    string file = key == null ? null : key.GetValue(TsIsmConstants.LocalizationFile) as string;
                    if (key != null) key.Close();
                    string language = string.Empty;
                    TeklaStructuresSettings.GetAdvancedOption("XS_LANGUAGE", ref language);
                    if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    {
                        localization.LoadFile(file);
                        if (language != string.Empty) localization.Language = language;
                    }
                }
                return localization;
            }
        }

        public static string GetText(string key)
        {
            return Localization.GetText(key);
        }
    }
}
