/*
 * Plugin name, used as the default Name, assembly prefix and design name.
 */
namespace CMUTools.CMU
{
  public class Constants
  {
    public const string PluginName = "CMU";
    public const string HelpFileName = "ext_cmu";
  }
}
