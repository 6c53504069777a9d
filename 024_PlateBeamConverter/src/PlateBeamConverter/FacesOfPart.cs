/*
 * Reads the solid of a Tekla part and pairs each face's normal vector with the vertex points of
 * that face. The constructor does all the work once, so the part and the face list are filled when
 * the object is created and cannot be reassigned from outside.
 */
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Solid;

namespace PlateBeamConverter
{
  public class FacesOfPart
  {
    public FacesOfPart(Part part)
    {
      InitializesPolygonFacesAndNormal(part);
    }

    public Part Part { get; private set; }
    /// <summary>
    /// Item1 is the face normal and Item2 its vertices.
    /// </summary>
    public List<System.Tuple<Vector, List<Point>>> PolygonAndNormalFace { get; private set; }

    // Helper function to get point of every face
    private List<Point> GetFaceEdges(Face face)
    {
      List<Point> points = new List<Point> { };

      LoopEnumerator enumerator = face.GetLoopEnumerator();

      while (enumerator.MoveNext())
      {
        var loopEnumerator = enumerator.Current as Loop;

        if (loopEnumerator == null)
        {
          continue;
        }

        VertexEnumerator vertexEnumerator = loopEnumerator.GetVertexEnumerator();
        // Vertices of every loop of the face are appended to one list with no marker between
        // loops.
        while (vertexEnumerator.MoveNext())
        {
          Point point = vertexEnumerator.Current as Point;

          if (point != null)
          {
            points.Add(point);
          }
        }
      }

      return points;
    }

    // Initializes face polygons of a plate and their normals
    private void InitializesPolygonFacesAndNormal(Part plate)
    {
      Part = plate;

      PolygonAndNormalFace = new List<System.Tuple<Vector, List<Point>>>();

      FaceEnumerator enumerator = plate.GetSolid().GetFaceEnumerator();

      while (enumerator.MoveNext())

      {
        var face = enumerator.Current as Face;
        if (face == null)
        {
          continue;
        }

        List<Point> orderedPoints = GetFaceEdges(face);

        // A face whose loops yield no points is still added, with an empty point list.
        PolygonAndNormalFace.Add(new System.Tuple<Vector, List<Point>>(face.Normal, orderedPoints));
      }

    }

  }
}
