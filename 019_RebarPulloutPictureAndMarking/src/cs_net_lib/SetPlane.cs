using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace cs_net_lib {
  /// <summary>
  /// Switches the model's work plane for a while. The registered points follow it: Begin moves
  /// them into the new plane and End back into the plane that was current before.
  /// </summary>
  public class SetPlane {
    readonly TSM.Model model;
    readonly List<Point> points = new List<Point>();
    TSM.TransformationPlane previous;
    TSM.TransformationPlane current;

    public SetPlane(TSM.Model model) {
      this.model = model;
    }

    public void AddPoints(params Point[] newPoints) {
      foreach (var point in newPoints) {
        if (!points.Any(p => ReferenceEquals(p, point))) points.Add(point);
      }
    }

    public void AddList(List<Point> newPoints) {
      AddPoints(newPoints.ToArray());
    }

    public void AddArrayList(ArrayList newPoints) {
      AddPoints(newPoints.Cast<Point>().ToArray());
    }

    public void RemoveAllPoints() {
      points.Clear();
    }

    public void Begin(Point origin, Vector axisX, Vector axisY) {
      Begin(new CoordinateSystem(origin, axisX, axisY));
    }

    /// <summary>The plane with origin p1, X towards p2 and Y towards p3.</summary>
    public void Begin(Point p1, Point p2, Point p3) {
      Begin(new CoordinateSystem(new Point(p1), Geo.GetVectorLineSegment(p1, p2), Geo.GetVectorLineSegment(p1, p3)));
    }

    /// <summary>The system is given in the work plane current at the call.</summary>
    public void Begin(CoordinateSystem coordinateSystem) {
      var handler = model.GetWorkPlaneHandler();
      previous = handler.GetCurrentTransformationPlane();
      current = new TSM.TransformationPlane(coordinateSystem);
      Move(previous.TransformationMatrixToGlobal, current.TransformationMatrixToLocal);
      handler.SetCurrentTransformationPlane(current);
    }

    public void End() {
      if (previous == null) return;
      Move(current.TransformationMatrixToGlobal, previous.TransformationMatrixToLocal);
      model.GetWorkPlaneHandler().SetCurrentTransformationPlane(previous);
      previous = null;
    }

    void Move(Matrix toGlobal, Matrix toLocal) {
      foreach (var point in points) {
        Geo.CopyPointPosition(point, toLocal.Transform(toGlobal.Transform(point)));
      }
    }
  }
}
