using Tekla.Structures.Model.UI;
using Tekla.Structures.Plugins;
using Tekla.Structures.Geometry3d;

namespace ReinforcementStirrups
{
	///<summary> Declaration of container for the data used by StirrupsAroundThreeBarsPlugin</summary>
	[Plugin("StirrupsAroundThreeBars")]
	public class StirrupsAroundThreeBarsPluginData : StirrupsAroundMultipleBarsPluginData
	{

    }
} 
