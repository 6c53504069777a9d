/*
 * Holds the dialog values that Tekla binds to this plugin through the StructuresField names.
 * CheckDefaults fills any value still at its default before CMULogic reads them.
 */
using Tekla.Structures.Plugins;
using CMUTools.Tools;

namespace CMUTools.CMU
{
  public class CMUdata
  {
    [StructuresField("TypeSwitch")]
    public int TypeSwitch;

    //--------------- Display Fields ---------------
    [StructuresField("Height")]
    public double Height;

    //--------------- Profiles ---------------
    [StructuresField("Profile")]
    public string Profile;

    [StructuresField("Shape")]
    public string Shape;

    //---------------- Part Properties ------------
    [StructuresField("Material")]
    public string Material;

    [StructuresField("PartClass")]
    public int PartClass;

    [StructuresField("Name")]
    public string Name;

    [StructuresField("AsmPfx")]
    public string AsmPfx;

    [StructuresField("AsmStNo")]
    public int AsmStNo;

    [StructuresField("DsnName")]
    public string DsnName;

    [StructuresField("DsnGpMk")]
    public string DsnGpMk;

    /// <summary>
    /// Call before CMULogic.CreateNew, as CmuBlockPlugin.Run does; a value the user has set is left
    /// untouched.
    /// </summary>
    public void CheckDefaults(CustomPartBase plugin)
    {
      if (plugin.IsDefaultValue(TypeSwitch)) TypeSwitch = 0; //CMU part

      // 7.625 × 25.4 = 193.675 mm, the length CMULogic gives the Beam along Y.
      if (plugin.IsDefaultValue(Height)) Height = 7.625 * 25.4; //7 5/8 inches in mm
      // TxProfile's MetricProfile returns the string it was built with, so these are the literal
      // profile names.
      if (plugin.IsDefaultValue(Profile)) Profile = new TxProfile(@"CMU_BLOCK_8").MetricProfile;
      if (plugin.IsDefaultValue(Shape)) Shape = new TxProfile(@"Concrete_Default").MetricProfile;

      if (plugin.IsDefaultValue(Material)) Material = @"Concrete_Undefined";
      if (plugin.IsDefaultValue(PartClass)) PartClass = 8;
      if (plugin.IsDefaultValue(Name)) Name = Constants.PluginName;
      if (plugin.IsDefaultValue(AsmPfx)) AsmPfx = Constants.PluginName;
      if (plugin.IsDefaultValue(AsmStNo)) AsmStNo = 1;
      if (plugin.IsDefaultValue(DsnName)) DsnName = Constants.PluginName;
      // An empty design group mark is written to DESIGN_GROUP_MARK as is.
      if (plugin.IsDefaultValue(DsnGpMk)) DsnGpMk = string.Empty;
    }
  }
}
