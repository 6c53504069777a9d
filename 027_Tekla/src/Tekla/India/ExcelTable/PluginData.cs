using Tekla.Structures.Plugins;

namespace Tekla.India.ExcelTable
{
  /// <summary>
  /// Data coming from the PluginDialog as well as needed within the Plugin.
  /// </summary>
  public class PluginData
  {
    /// <summary>
    /// Gets or sets the excel file to be imported.
    /// </summary>
    [StructuresField("ExcelFile")]
    public string ExcelFileName;

    /// <summary>
    /// Gets or sets the scale factor.
    /// </summary>
    [StructuresField("ScaleFactor")]
    public double ScaleFactor;

    /// <summary>
    /// Gets or sets the orientation of the table with respect to reference
    /// 0 = to the right of the selected point
    /// 1 = to the left of the selected point. 
    /// </summary>
    [StructuresField("HorAlignment")]
    public int HorizontalAlignment;

    /// <summary>
    /// Text attribute file loaded for every cell text. When it is unset, the plugin uses
    /// "standard".
    /// </summary>
    [StructuresField("TextAttrName")]
    public string TextAttributeFile;

    /// <summary>
    /// Rectangle attribute file loaded for every cell frame. When it is unset, the plugin uses
    /// "standard".
    /// </summary>
    [StructuresField("RectAttrName")]
    public string RectAttributeFile;
  }
}
