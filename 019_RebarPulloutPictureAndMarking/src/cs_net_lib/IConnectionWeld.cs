using Connection;
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using TSD = Tekla.Structures.Datatype;

namespace cs_net_lib
{
    /// <summary>
    /// Lets a connection hand out its welds as a list of weldStructureData.
    /// </summary>
    public interface IConnectionWeld
    {
        List<weldStructureData> GetWeldStructureList();
    }
}
