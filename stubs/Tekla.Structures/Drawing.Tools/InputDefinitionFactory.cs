// Stand-in for the host API (see stubs/README.md): makes and reads the inputs of a drawing
// plug-in (a view with a point or with a drawing object).
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Plugins;

namespace Tekla.Structures.Drawing.Tools
{
    public static class InputDefinitionFactory
    {
        public static DrawingPluginBase.InputDefinition CreateInputDefinition(ViewBase view, Point point) =>
            new DrawingPluginBase.InputDefinition { View = view, Point = point };

        public static DrawingPluginBase.InputDefinition CreateInputDefinition(ViewBase view, DrawingObject drawingObject) =>
            new DrawingPluginBase.InputDefinition { View = view, DrawingObject = drawingObject };

        public static DrawingObject GetDrawingObject(DrawingPluginBase.InputDefinition input) => input.DrawingObject;

        public static ViewBase GetView(DrawingPluginBase.InputDefinition input) => input.View;

        public static Point GetPoint(DrawingPluginBase.InputDefinition input) => input.Point;
    }
}
