using System.Collections;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace cs_net_lib {
  /// <summary>The host model, with the library's rebar helpers (Unfold takes it as its model).</summary>
  public class Model : Tekla.Structures.Model.Model {
    /// <summary>
    /// Gives the group its bars' real distribution as exact spacings: the start and end points
    /// move onto the first and last bar, and each spacing is the distance between neighbouring
    /// bars along the group's axis. The same group is returned.
    /// </summary>
    public static RebarGroup ConvertToExactSpacingsDistribution(RebarGroup rebarGroup) {
      ArrayList geometries = rebarGroup.GetRebarGeometries(false);
      if (geometries.Count == 0) return rebarGroup;
      var axis = Geo.GetVectorLineSegment(rebarGroup.StartPoint, rebarGroup.EndPoint).GetNormal();
      var spacings = new ArrayList();
      Point first = (Point)((RebarGeometry)geometries[0]).Shape.Points[0], previous = first;
      foreach (RebarGeometry geometry in geometries) {
        var point = (Point)geometry.Shape.Points[0];
        if (!ReferenceEquals(point, first)) spacings.Add(axis.Dot(Geo.GetVectorLineSegment(previous, point)));
        previous = point;
      }
      rebarGroup.StartPoint = rebarGroup.StartPoint + (Point)(axis * axis.Dot(Geo.GetVectorLineSegment(rebarGroup.StartPoint, first)));
      rebarGroup.EndPoint = rebarGroup.EndPoint + (Point)(axis * axis.Dot(Geo.GetVectorLineSegment(rebarGroup.EndPoint, previous)));
      rebarGroup.Spacings = spacings;
      rebarGroup.SpacingType = BaseRebarGroup.RebarGroupSpacingTypeEnum.SPACING_TYPE_EXACT_SPACINGS;
      rebarGroup.ExcludeType = BaseRebarGroup.ExcludeTypeEnum.EXCLUDE_TYPE_NONE;
      return rebarGroup;
    }
  }
}
