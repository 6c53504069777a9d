// Stand-in for the host API (see stubs/README.md): a model plug-in that the host runs.
using System.Collections.Generic;

namespace Tekla.Structures.Plugins
{
    public abstract partial class PluginBase
    {
        public enum CoordinateSystemType { FROM_FIRST_POINT_AND_GLOBAL, FROM_FIRST_AND_SECOND_POINT, GLOBAL, LOCAL }
        public enum InputObjectDependency { INDEPENDENT, DEPENDENT, GEOMETRICALLY_DEPENDENT, NOT_DEPENDENT, GEOMETRY_DEPENDENT }

        public abstract List<InputDefinition> DefineInput();
        public abstract bool Run(List<InputDefinition> Input);

        /// <summary>True for the host's empty value of a data field (left empty in the dialog).</summary>
        public bool IsDefaultValue(int value) => value == int.MinValue;
        public bool IsDefaultValue(double value) => value == int.MinValue;
        public bool IsDefaultValue(string value) => value == "";
    }
}
