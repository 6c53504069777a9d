using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace cs_net_lib {
  /// <summary>Boolean operations of 2D polygons (X and Y), done by the Clipper2 library.</summary>
  public class PolygonOperation {
    public enum PolygonOperationsEnum { Union, Difference, Intersection }

    /// <summary>An outline and the openings inside it.</summary>
    public class PolygonWithHoles {
      public Polygon contourPolygon = new Polygon();
      public List<Polygon> holePolygons = new List<Polygon>();
    }

    const int Precision = 4;

    /// <summary>
    /// first united with, less, or cut by second. Each separate piece of the result is one
    /// outline with its openings; a piece inside an opening comes as a piece of its own.
    /// </summary>
    public List<PolygonWithHoles> PolygonOperations(Polygon first, Polygon second, PolygonOperationsEnum operation) {
      var clipType = operation == PolygonOperationsEnum.Union ? ClipType.Union
        : operation == PolygonOperationsEnum.Difference ? ClipType.Difference : ClipType.Intersection;
      double z = first.Points.Count > 0 ? ((Point)first.Points[0]).Z : 0;
      var clipper = new ClipperD(Precision);
      clipper.AddSubject(ToPath(first));
      clipper.AddClip(ToPath(second));
      var tree = new PolyTreeD();
      clipper.Execute(clipType, FillRule.NonZero, tree);
      var result = new List<PolygonWithHoles>();
      AddOutlines(tree, z, result);
      return result;
    }

    /// <summary>True when the polygon runs counterclockwise in the XY plane (019 takes true for a bar turning left, its outer line on the right).</summary>
    public static bool GetPolygonOrientation(List<Point> polygon) {
      double doubleArea = 0;
      for (int i = 0; i < polygon.Count; i++) {
        Point a = polygon[i], b = polygon[(i + 1) % polygon.Count];
        doubleArea += a.X * b.Y - b.X * a.Y;
      }
      return Compare.GT(doubleArea, 0);
    }

    static PathD ToPath(Polygon polygon) {
      return new PathD(polygon.Points.Cast<Point>().Select(p => new PointD(p.X, p.Y)));
    }

    static Polygon ToPolygon(PathD path, double z) {
      var polygon = new Polygon();
      polygon.Points.AddRange(path.Select(p => new Point(p.x, p.y, z)).ToList());
      return polygon;
    }

    static void AddOutlines(PolyPathD parent, double z, List<PolygonWithHoles> result) {
      for (int i = 0; i < parent.Count; i++) {
        var outline = (PolyPathD)parent[i];
        var piece = new PolygonWithHoles { contourPolygon = ToPolygon(outline.Polygon, z) };
        for (int j = 0; j < outline.Count; j++) {
          var hole = (PolyPathD)outline[j];
          piece.holePolygons.Add(ToPolygon(hole.Polygon, z));
          AddOutlines(hole, z, result);
        }
        result.Add(piece);
      }
    }
  }
}
