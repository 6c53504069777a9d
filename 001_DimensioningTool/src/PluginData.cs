/*
 * PluginData holds the dialog values bound to Tekla attribute names. PluginDataCopy copies them
 * into plain fields that the plugin overwrites, for example to replace DEF placeholders, while the
 * bound PluginData stays unchanged.
 */
using Tekla.Structures.Plugins;

namespace DimensioningTool
{
    public class PluginData
    {
        #region Fields
        /// <summary>
        /// Each StructuresField string is the attribute name that links the field to the dialog
        /// value.
        /// </summary>
        [StructuresField("RowCount")]
        public int rowCount;

        [StructuresField("DistDef")]
        public double distanceDefault;

        /// <summary>
        /// A value of 0 uses extraSpaceAll on every side; any other value uses the four per-side
        /// fields.
        /// </summary>
        [StructuresField("extraSpaceType")]
        public int extraSpaceType;

        [StructuresField("extraSpaceAll")]
        public double extraSpaceAll;

        [StructuresField("extraSpaceBot")]
        public double extraSpaceBot;

        [StructuresField("extraSpaceLeft")]
        public double extraSpaceLeft;

        [StructuresField("extraSpaceRight")]
        public double extraSpaceRight;

        [StructuresField("extraSpaceTop")]
        public double extraSpaceTop;
        #endregion
    }

    public class PluginDataCopy
    {
        public int rowCount = 0;
        public int extraSpaceType = 0;

        public double distanceDefault = 0;
        public double extraSpaceAll = 0;
        public double extraSpaceBot = 0;
        public double extraSpaceLeft = 0;
        public double extraSpaceRight = 0;
        public double extraSpaceTop = 0;

        /// <summary>
        /// Copies each value field by field; all fields are value types, so later edits to the copy
        /// do not touch pluginData.
        /// </summary>
        public PluginDataCopy(PluginData pluginData)
        {
            rowCount = pluginData.rowCount;
            distanceDefault = pluginData.distanceDefault;
            extraSpaceType = pluginData.extraSpaceType;
            extraSpaceAll = pluginData.extraSpaceAll;
            extraSpaceBot = pluginData.extraSpaceBot;
            extraSpaceLeft = pluginData.extraSpaceLeft;
            extraSpaceRight = pluginData.extraSpaceRight;
            extraSpaceTop = pluginData.extraSpaceTop;
        }
    }
}
