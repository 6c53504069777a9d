namespace BraceDimensions.Tools
{
    using Tekla.Structures;

    /// <summary>
    /// Advanced options of the open model, read by name; an option that is not set is empty.
    /// </summary>
    public static class TxAdvancedOptions
    {
        public static string XsImperial
        {
            get { return Get("XS_IMPERIAL"); }
        }

        public static string XsTemplateDirectory
        {
            get { return Get("XS_TEMPLATE_DIRECTORY"); }
        }

        public static string XsTemplateDirectorySystem
        {
            get { return Get("XS_TEMPLATE_DIRECTORY_SYSTEM"); }
        }

        public static string XsSupportEmailAddress
        {
            get { return Get("XS_SUPPORT_EMAIL_ADDRESS"); }
        }

        private static string Get(string optionName)
        {
            var value = string.Empty;
            TeklaStructuresSettings.GetAdvancedOption(optionName, ref value);
            return value ?? string.Empty;
        }
    }
}
