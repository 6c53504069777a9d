/*
 * Holds no data or behavior beyond a public parameterless constructor.
 */
using Tekla.Structures.Model;
using log4net;
using BravoLia.TsIsmCore.Util;

namespace BravoLia.TsIsmCore
{
    public class StructuresData
    {

        public StructuresData() { }
    }
}
