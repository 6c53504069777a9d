/*
 * Holds the CMUWall dialog layout, written in Tekla's input-file syntax, as one string. It has a
 * wall tab and a block tab. Keys such as GroutDim, WallHeight and AltRowOption match the
 * StructuresField names on CMUWallData, so the dialog values reach the plugin data by name.
 */
using System;
using TSMUI = Tekla.Structures.Model.UI;
using TSMSolid = Tekla.Structures.Solid;
using CMUTools.Common;
using CMUTools.CMU;
using CMUTools.Tools;
using System.Windows.Forms;

using TeklaUsa.Usage;

namespace CMUTools.CMUWall
{
    public class CMUWallInp
    {
        /// <summary>
        /// The integer option values are the cases CMUWallLogic switches on. TypeSwitch 0 builds
        /// Beam blocks from Profile and 1 builds Brep items from Shape. AltRowOption 0 or 1 picks
        /// which rows are shifted along the wall.
        /// </summary>
        public const string MainInpDefn = @"page(""TeklaStructures"","""")
{
    plugin(1, CMUWall)
    {
helpurl(""ext_cmu_tools"")
        tab_page(""tab0"", "" Wall Parameters"", 1)
        {
            parameter(""Grout Thickness"", ""GroutDim"", distance, number, 1)
            parameter(""Wall Height"", ""WallHeight"", distance, number, 2)
            attribute(""AltRowOption"", ""Offset even or odd rows"", option, ""%s"", no, none, ""0.0"", ""0.0"", 3)
              { 
              value(""Even"", 0)
              value(""Odd"", 1)
              } 
            parameter(""CMU Plugin"", ""comp_name"", ComponentName, text, 4)
            parameter(""CMU Settings"", ""comp_attrfile"", ComponentAttributeFile, text, 5)
        }
        tab_page(""tab1"", ""Block Parameters"", 2)
        {
            attribute(""TypeSwitch"", ""Block Type"", option, ""%s"", no, none, ""0.0"", ""0.0"", 240,10,120,""toggle_field:!Height=1;!Profile=1;!Shape=0"" )
              { 
              value(""Part"", 0)
              value(""Item"", 1)
              } 
            parameter(""Block Height"", ""Height"", distance, number, 2)
            parameter(""Profile"", ""Profile"", profile, text, 3)
            parameter(""Material"", ""Material"", material, text, 6)
            parameter(""Name"", ""Name"", string, text, 7)
            parameter(""Design Name"", ""DsnName"", string, text, 8)
            parameter(""Design Group Name"", ""DsnGpMk"", string, text, 9)
            parameter(""Class"", ""PartClass"", integer, number, 10)
        }
    }
}
";
    }
}
