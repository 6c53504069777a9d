using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;
using TSM = Tekla.Structures.Model;

namespace cs_net_lib {
  /// <summary>
  /// Drawing helpers: the marks of reinforcement (DrawingMark, DrawingMarksCreator) and the codes
  /// and translation keys of enum values. Callers import it with "using static cs_net_lib.Drawings;".
  /// </summary>
  public static partial class Drawings {
    /// <summary>A width and a height in view units.</summary>
    public class DrawingSize {
      public double Width { get; set; }
      public double Height { get; set; }
    }

    /// <summary>The number that stands for the value in the saved mark texts.</summary>
    public static int GetCodeValue(this Enum value) {
      return Convert.ToInt32(value);
    }

    /// <summary>The localization key of the value: "albl_" and its name.</summary>
    public static string GetTranslationValue(this Enum value) {
      return "albl_" + value;
    }

    /// <summary>
    /// The bars of the group that the drawing shows: a List&lt;int&gt; of bar indexes, or for
    /// Customized visibility a List&lt;Point&gt; with the first point of the bar at the custom
    /// position (a part of the way from the first bar to the last). When the view axis points against the group's direction, first and last
    /// (and the middle ones) are counted from the other end.
    /// </summary>
    public static object GetVisibleRebarPositionsFromReinforcementGroup(ReinforcementGroup drawingGroup, Vector axis) {
      var rebarGroup = new TSM.Model().SelectModelObject(drawingGroup.ModelIdentifier) as TSM.BaseRebarGroup;
      var indexes = new List<int>();
      if (rebarGroup == null) return indexes;
      var geometries = rebarGroup.GetRebarGeometries(false).Cast<TSM.RebarGeometry>().ToList();
      int last = geometries.Count - 1;
      if (last < 0) return indexes;
      bool reversed = Compare.GE(axis.GetAngleBetween(Geo.GetVectorLineSegment(rebarGroup.StartPoint, rebarGroup.EndPoint)) * Constants.RAD_TO_DEG, 90);
      Func<int, int> fromStart = i => reversed ? last - i : i;
      int middle = (int)(last * 0.35);
      switch (drawingGroup.Attributes.ReinforcementVisibility) {
        case ReinforcementBase.ReinforcementVisibilityTypes.All:
          indexes.AddRange(Enumerable.Range(0, last + 1));
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.First:
          indexes.Add(fromStart(0));
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.Last:
          indexes.Add(fromStart(last));
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.FirstAndLast:
          indexes.AddRange(new[] { 0, last }.Distinct());
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.OneInTheMiddle:
          indexes.Add(fromStart(middle));
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.TwoInTheMiddle:
          indexes.AddRange(new[] { fromStart(middle), fromStart(Math.Min(middle + 1, last)) }.Distinct().OrderBy(i => i));
          break;
        case ReinforcementBase.ReinforcementVisibilityTypes.Customized:
          int custom = (int)Math.Round(Math.Max(0, Math.Min(1, drawingGroup.ReinforcementCustomPosition)) * last);
          return new List<Point> { (Point)geometries[custom].Shape.Points[0] };
      }
      return indexes;
    }
  }
}
