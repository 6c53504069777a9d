using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Tekla.Structures;
using Tekla.Structures.Datatype;
using Tekla.Structures.Dialog;
using Tekla.Structures.Dialog.UIControls;
using Tekla.Structures.Model;

using Point = Tekla.Structures.Geometry3d.Point;
using Vector = Tekla.Structures.Geometry3d.Vector;

namespace cs_net_lib
{
	/// <summary>
	/// Lets callers read the weld data of any connection type through one call returning
	/// Connection.weldStructureData items.
	/// </summary>
	public interface IConnectionWeld
	{
		// tato funkce vraci pro dany jeden spoj seznam struktur weldStructureData
		List<Connection.weldStructureData> GetWeldStructureList();
	}
}
