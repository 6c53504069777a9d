// Stand-in for the host API (see stubs/README.md): a model plug-in that the host runs.
using System.Collections.Generic;

namespace Tekla.Structures.Plugins
{
    public abstract class PluginBase
    {
        public enum CoordinateSystemType { FROM_FIRST_POINT_AND_GLOBAL, FROM_FIRST_AND_SECOND_POINT, GLOBAL, LOCAL }

        public abstract List<InputDefinition> DefineInput();
        public abstract bool Run(List<InputDefinition> Input);
    }
}
