// Stand-in for the host API (see stubs/README.md): one input of a plug-in (an object id, a point
// or a list of points).
using System.Collections;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Plugins
{
    public abstract partial class PluginBase
    {
        public class InputDefinition
        {
            public enum InputTypeEnum { INPUT_1_OBJECT, INPUT_N_OBJECTS, INPUT_1_POINT, INPUT_2_POINTS, INPUT_POLYGON }

            readonly object input;
            readonly InputTypeEnum type;

            public InputDefinition(Identifier id) { input = id; type = InputTypeEnum.INPUT_1_OBJECT; }
            public InputDefinition(ArrayList inputs) { input = inputs; type = inputs.Count > 0 && inputs[0] is Identifier ? InputTypeEnum.INPUT_N_OBJECTS : InputTypeEnum.INPUT_POLYGON; }
            public InputDefinition(Point point) { input = point; type = InputTypeEnum.INPUT_1_POINT; }
            public InputDefinition(Point point1, Point point2) { input = new ArrayList { point1, point2 }; type = InputTypeEnum.INPUT_2_POINTS; }

            public object GetInput() => input;
            public InputTypeEnum GetInputType() => type;
        }
    }
}
