/*
 * Holds the help file base name, the default settings file name and the prompts shown when picking
 * a brace and its two work points.
 */
namespace BraceDimensions.ModelLogic
{
    public static class Constants
    {
        public static string HelpFilePath = "ext_brace_dimensions";

        public static string DefaultSettingFileName = "BraceDimSettings";

        public static string PickBrace = "Pick brace beam to dimension";
        public const string PickWp1 = "Pick leftmost work point for stairs.";
        public const string PickWp2 = "Pick rightmost work point for stairs.";
    }
}
