// Stand-in for the host API (see stubs/README.md): a drawing plug-in that the host runs in a
// drawing (see InputDefinitionFactory for its inputs).
using System.Collections.Generic;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Plugins
{
    public abstract class DrawingPluginBase
    {
        /// <summary>One input: a view with a point or a drawing object.</summary>
        public class InputDefinition
        {
            internal ViewBase View;
            internal Point Point;
            internal DrawingObject DrawingObject;
        }

        public abstract List<InputDefinition> DefineInput();
        public abstract bool Run(List<InputDefinition> Input);

        /// <summary>True for the host's empty value of a data field (left empty in the dialog).</summary>
        public bool IsDefaultValue(int value) => value == int.MinValue;
        public bool IsDefaultValue(double value) => value == int.MinValue;
        public bool IsDefaultValue(string value) => value == "";
    }
}
