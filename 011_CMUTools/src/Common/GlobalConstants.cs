/*
 * Shared string names for prompts, files, user attributes and report properties used by the CMU
 * tools.
 */
namespace CMUTools.Common
{
  public class GlobalConstants
  {
    // External constants
    public const string MessagesFileName = @"CMUTools";
    public const string HelpFileName = @"ext_cmu_tools";

    // Internally shared constants
    public const string PickPrimaryPrompt = "albl_Pick_primary_part";
    public const string PickSecondaryPrompt = "albl_Pick_secondary_part";
    public const string PickWallPrompt = "albl_Pick_wall";
    public const string PickPointsPrompt = "albl_Pick_points";
    public const string PickPointPrompt = "albl_Pick_a_point";

    /// <summary>
    /// CMULogic.SetUserProperties writes DsnName and DsnGpMk under these two user attribute names
    /// on every object it creates.
    /// </summary>
    public const string DesignNameUdaName = "DESIGN_NAME";
    public const string DesignGroupUdaName = "DESIGN_GROUP_MARK";

    /// <summary>
    /// Filled from the report values below; for a Beam the values are rotated, so CMU_HEIGHT takes
    /// LENGTH.
    /// </summary>
    public const string CmuHeightUdaName = "CMU_HEIGHT";
    public const string CmuWidthUdaName = "CMU_WIDTH";
    public const string CmuLengthUdaName = "CMU_LENGTH";

    /// <summary>
    /// Report property names that CMULogic.GetReportProperties reads from the inserted object; they
    /// are only read, never written.
    /// </summary>
    public const string WidthPropertyName = "WIDTH";
    public const string LengthPropertyName = "LENGTH";
    public const string HeightPropertyName = "HEIGHT";

    public const string CustomTypeUdaName = "CustomType";
    public const string CreatedByUdaName = "CustomType";
    public const string ShowInTemplatesUdaName = "ShowInTemplates";
    public const string ShowInReportsUdaName = "ShowInReports";
    public const string ShowInDrawingsUdaName = "ShowInDrawings";
    public const string IfcEntityUdaName = "IFC_ENTITY";
    public const string PourPhaseUdaName = "POUR_PHASE";
    public const string ClassUdaName = "CLASS_ATTR";
    public const string MaterialUdaName = "MATERIAL";
    public const string NameUdaName = "NAME";
    public const string AssmPrefixUdaName = "ASSEMBLY_PREFIX";
    public const string AssmStartNoUdaName = "ASSEMBLY_START_NUMBER";
  }
}
