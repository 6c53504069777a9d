using System.Collections;
using System.Linq;
using System.Collections.Generic;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Model.Mapper;
using log4net;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Tekla.Structures.Solid;
using ArrayList = System.Collections.ArrayList;
using Math = System.Math;

namespace BravoLia.TsIsmCore.Util
{
    /// <summary>
    /// Helper class for geometric calculations
    /// </summary>
    public static class GeometricUtils
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(GeometricUtils));
        /// <summary>
        /// Shared by length, distance and angle checks, in whatever unit each check works in.
        /// </summary>
        private static readonly double Tolerance = 0.002;

        /// <summary>
        /// This is pi/36 radians, 5 degrees. It is compared with an angle in radians.
        /// </summary>
        private static readonly double HorizontalAngleTolerance = 0.08726646259971647;


    /// <summary>
    /// Convert a vector in local coordinate system to a vector in global coordinate system
    /// </summary>
    /// <param name="localVector">Vector in a local coordinate system</param>
    /// <param name="localCoordinateSystem">The local coordinate system</param>
    /// <returns>A vector in the global coordinate system</returns>
    public static Vector ConvertLocalVectorToGlobalCoordinateSystem(Vector localVector, CoordinateSystem localCoordinateSystem)
    {
        var localMatrix = MatrixFactory.FromCoordinateSystem(localCoordinateSystem);
        var originOfLocalCoordinateSystem = localCoordinateSystem.Origin;
      // Transform treats the vector as a point, so the origin translation is applied too.
      // Subtracting the origin afterwards leaves only the rotation. Example: origin (10,0,0) with
      // global axes maps (1,2,0) to (11,2,0), which becomes (1,2,0).
      var positionOfLocalVectorInGlobalCoordinates = localMatrix.Transform(localVector);

      var globalVector = new Vector(positionOfLocalVectorInGlobalCoordinates - originOfLocalCoordinateSystem);
      return globalVector;
}

    /// <summary>
    /// Find out if a 2D point is included in a 2D polygon
    /// </summary>
    /// <param name="point"></param>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static bool PointInPolygon2D(Point point, List<Point> polygon) {
      // Points on an edge count as inside. The parity test alone could go either way for them.
      if (PointOverBorder(point, polygon)) {
        return true;
      }
      // j trails i, starting at the last vertex, so the closing edge from the last point to the
      // first is included. Only X and Y are used. An empty polygon gives false.
      var j = polygon.Count - 1;
      var inside = false;
      for (var i = 0; i < polygon.Count; i++) {
        var iy = polygon.ElementAt(i).Y;
        var jy = polygon.ElementAt(j).Y;
        var ix = polygon.ElementAt(i).X;
        var jx = polygon.ElementAt(j).X;

        // The half-open test counts a vertex exactly at the ray's height once. It also guarantees
        // iy != jy, so the division below never divides by zero.
        if (((iy < point.Y && jy >= point.Y) || (jy < point.Y && iy >= point.Y))) {
          double boundingVecYCircumstance = (point.Y - iy) / (jy - iy) * (jx - ix);
          if (ix + boundingVecYCircumstance < point.X) {
            inside = !inside;
          }
        }
        j = i;
      }
      return inside;
    }

    /// <summary>
    /// Transform a vertexEnumerator into a list of points
    /// </summary>
    /// <param name="vertexEnumerator"></param>
    /// <returns></returns>
    public static List<Point> FromEnumeratorToList(VertexEnumerator vertexEnumerator) {
      var vertexes = new List<Point>();
      while (vertexEnumerator.MoveNext()) {
        vertexes.Add(vertexEnumerator.Current);
        System.Console.WriteLine(" vertexEnumerator.Current:" + vertexEnumerator.Current);
      }
      return vertexes;
    }

    /// <summary>
    /// Transform an ArrayList into a list of points
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static List<Point> FromArrayToList(ArrayList points) {
      // Throws InvalidCastException if an element is not a Point.
      var vertexes = points.Cast<Point>().ToList();
      return vertexes;
    }

    /// <summary>
    /// Check if 2 contour have the same point. They can have different start point. 
    /// The orientation of the polygon (CW e CCW) is not important.
    /// Warning: if 2 point are nearly equal a distance, the control will be not assure. 
    /// </summary>
    /// <param name="c1"></param>
    /// <param name="c2"></param>
    /// <returns></returns>
    public static bool ContourEqualCheck(Contour c1, Contour c2) {
      return ContourEqualCheck(c1.ContourPoints,c2.ContourPoints);
    }

    /// <summary>
    /// Check if 2 contour have the same point. They can have different start point. 
    /// The orientation of the polygon (CW e CCW) is not important.
    /// Warning: if 2 point are nearly equal a distance, the control will be not assure. 
    /// </summary>
    /// <returns></returns>
    public static bool ContourEqualCheck(ArrayList pointsListOriginal1, ArrayList pointsListOriginal2) {
      // Collinear middle points are dropped first, so a contour with extra points on an edge can
      // still match one without them.
      var pointsList1 = MinimizePolygonPoint(pointsListOriginal1);
      var pointsList2 = MinimizePolygonPoint(pointsListOriginal2);
      if (pointsList1.Count != pointsList2.Count) {
        return false;
      }
      bool contained = false;
      int i = 0;
      for (; i < pointsList1.Count && !contained; i++) {
        if (pointsList1[i].Equals(pointsList2[0])) {
          contained = true;
        }
      }
      if (!contained) {
        return false;
      }
      // The for loop increments i once more after the match, so i is stepped back to the matching
      // index. Only the first point in list1 equal to list2[0] is tried.
      i--;
      //now at this point i indicate the station in list1 that have the same point of point[0] of list2

      ArrayList list3 = new ArrayList();
      int j = 0;
      for (j = i; j < pointsList1.Count; j++) {
        list3.Add(pointsList1[j]);
      }
      for (j = 0; j < i; j++) {
        list3.Add(pointsList1[j]);
      }
      i = 0;
      bool sameForward = true;
      bool sameBackward = true;
      for (; i < list3.Count; i++) {
        if (!list3[i].Equals(pointsList2[i])) {
          sameForward = false;
        }
        if (!list3[(list3.Count - i) % list3.Count].Equals(pointsList2[i])) {
          sameBackward = false;
        }
      }
      return sameForward || sameBackward;
    }

    /// <summary>
    /// Minimize a list of point at center of a line . It does not work for non-convex polygons.
    /// </summary>
    /// <returns>ArrayList of points.</returns>
    public static ArrayList MinimizePolygonPoint(ArrayList pointsListOriginal) {
      ArrayList pointsList = new ArrayList(pointsListOriginal);
      ArrayList result = new ArrayList();
      var subIndexes = new ArrayList();

      // The first two points are appended so the wrap-around triples (n-2,n-1,0) and (n-1,0,1) are
      // tested too. The input needs at least two points and is not modified.
      pointsList.Add(pointsList[0]);
      pointsList.Add(pointsList[1]);

      for (int i = 0; i < pointsList.Count - 2; i++) {

        Line ls1 = new Line(pointsList[i] as Point, pointsList[i + 1] as Point);
        Line ls2 = new Line(pointsList[i] as Point, pointsList[i + 2] as Point);

        // Lines that share point i and are collinear have no single intersection, so the result is
        // null. Vertex i+1 then lies on the straight run from i to i+2 and is redundant. Example:
        // A(0,0) B(1,0) C(2,0) D(2,2) E(0,2) reduces to A C D E.
        if (Intersection.LineToLine(ls1, ls2) == null) {
          subIndexes.Add(i + 1);
        }
      }

      for (int i = 0; i < pointsList.Count - 2; i++) {
        int l = i;
        // Point 0 is tested in the first loop under the index of its appended copy, n, so that
        // index is checked here.
        if (i == 0) {
          l = pointsList.Count - 2;
        }
        if (!subIndexes.Contains(l)) {
          result.Add(pointsList[i]);
        }
      }
      return result;
    }

    /// <summary>
    /// Given two plateContour it verifies if they lie on the same plate
    /// </summary>
    /// <param name="cp1"></param>
    /// <param name="cp2"></param>
    /// <returns></returns>
    public static bool AreCpParallel(ContourPlate cp1, ContourPlate cp2) {
      var nor1 = GetCpNormal(cp1);
      var nor2 = GetCpNormal(cp2);
      // The normals are unit vectors, so the cross product length is the sine of the angle between
      // them. At most 0.002 (about 0.11 degrees) counts as parallel, including normals that point
      // opposite ways.
      var c = nor1.Cross(nor2);
      if (IsZero(c)) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Link to find if two vectors are parallel:
    /// http://math.stackexchange.com/questions/149834/how-to-determine-if-a-pulled-vector-is-in-opposite-direction-parallel-to-one-ano
    /// </summary>
    /// <param name="v1">First vector </param>
    /// <param name="v2">Second vector </param>
    /// <returns></returns>
    public static bool AreVectorParallel(Vector v1, Vector v2) {
      //Create the origin point.
      Point or = new Point();
      Point fr1 = v1;
      //Create vectors based on origin and endpoints
      //Vector A->B= (B-A)
      Vector AB = new Vector(fr1 - or);
      Point fr2 = v2;
      Vector CD = new Vector(fr2 - or);
      //real norm calculation (euclidean)
      //AB.dot(CD) = |AB|*|CD|*cos(B)
      //if parallel cos(B) equal 1 or -1

      double nFr1 = Distance.PointToPoint(fr1, or) * Distance.PointToPoint(fr2, or);
      double ab_cd = AB.Dot(CD);
      // The test is |a.b| against |a||b| with an absolute 1e-5 margin, so longer vectors need a
      // smaller angle to pass. Opposite vectors also pass, and a zero vector passes against
      // anything.
      if (System.Math.Abs(System.Math.Abs(ab_cd) - nFr1) < 0.00001) {
        return true;
      }
      return false;
    }

    public static bool AreVectorPerpendicular(Vector v1, Vector v2) {
      //Create the origin point (database model).
      Point or = new Point();
      Point fr1 = v1;
      Point fr2 = v2;
      Vector AB = new Vector(fr1 - or).GetNormal();
      Vector BA = new Vector(or - fr1).GetNormal();
      //SC = (C-S)
      Vector SC = new Vector(fr2 - or).GetNormal();

      //In generic there is the right angle between two directions if the scalar product between them equal 0
      //Area between -0.0001 and 0.0001
      if (System.Math.Abs(AB.Dot(SC)) < 0.0001 || System.Math.Abs(BA.Dot(SC)) < 0.0001) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Return the normal to the (ContourPlate) plate
    /// </summary>
    /// <param name="cp"></param>
    /// <returns></returns>
    public static Vector GetCpNormal(ContourPlate cp) {
      Point p1 = new Point();
      // ToArray with the Point type fails if a contour element is not a Point. The normal's sign
      // follows the contour winding.
      System.Array aPointz = cp.Contour.ContourPoints.ToArray(p1.GetType());

      var points = new List<Point>(aPointz.Cast<Point>());
      return CalculateSurfaceNormal(points);
    }

    public static bool IsZero(Vector v) {
      if (System.Math.Sqrt(v.X * v.X + v.Y * v.Y + v.Z * v.Z) <= Tolerance) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// This method check if two planar Cp have the same normal. It is calculated the distace using the first point, if 0 means 
    /// they are coincident otherwise parallel and not coincident.
    /// </summary>
    /// <param name="cp1"></param>
    /// <param name="cp2"></param>
    /// <returns></returns>
    public static bool IsCpPlaneDistanceEqualToZero(ContourPlate cp1, ContourPlate cp2) {
      Vector nor1 = GetCpNormal(cp1);
      //TS plane
      var pl1 = new GeometricPlane(cp1.Contour.ContourPoints[0] as Point, nor1);
      Point pFormMember2 = cp2.Contour.ContourPoints[0] as Point;
      //Calculate distance of the Form Member2 point from normal plane of the contour plate 1.
      double distance = Distance.PointToPlane(pFormMember2, pl1);
      Point xy1 = cp1.Contour.ContourPoints[0] as Point;
      Point xy2 = cp1.Contour.ContourPoints[1] as Point;
      LineSegment ls = new LineSegment(xy1, xy2);
      Vector parVect = ls.GetDirectionVector();
      Vector vp = nor1.Cross(parVect);
      // X follows the first contour edge and Y = normal x X, so local Z points along nor1. The
      // sign of Z therefore tells on which side of cp1's plane cp2's first point lies. The contour
      // needs at least two distinct points.
      TransformationPlane tpForm1 = new TransformationPlane(cp1.Contour.ContourPoints[0] as Point, parVect, vp);
      Point verTpdistVectorForm = tpForm1.TransformationMatrixToLocal.Transform(pFormMember2);
      int sin = 1;
      if (verTpdistVectorForm.Z < 0.0) {
        sin = -1;
      }
      distance = sin * distance;

      //face dist checks
      double cp1FaceUpDist = GetCpFaceDist(cp1, true);
      double cp1FaceDownDist = GetCpFaceDist(cp1, false);
      double cp2FaceUpDist = GetCpFaceDist(cp2, true);
      double cp2FaceDownDist = GetCpFaceDist(cp2, false);

      // The plates touch when cp1's top face lies where cp2's bottom face is, or the other way
      // round, within Tolerance. The shift of cp2 is the signed distance between the two contour
      // planes. Both normals are taken to be aligned.
      if (Math.Abs(cp1FaceUpDist - cp2FaceDownDist - distance) <= Tolerance || Math.Abs(cp1FaceDownDist - cp2FaceUpDist - distance) <= Tolerance) {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Get the face dist
    /// </summary>
    /// <param name="cp"></param>
    /// <param name="faceUp"></param>
    /// <returns></returns>
    public static double GetCpFaceDist(ContourPlate cp, bool faceUp) {
      // The thickness is the first parameter of the profile string.
      double profileThickness = ProfileMapper.GetFirstParamOfProfile(cp.Profile.ProfileString);
      double depthOffset = cp.Position.DepthOffset;
      double faceDist = 0d;
      if (cp.Position.Depth == Position.DepthEnum.MIDDLE) {
        // Face distances are measured along the plate normal from the contour plane. Example with
        // thickness 20 and offset 5: MIDDLE gives 15 and -5, FRONT gives 25 and 5, BEHIND gives -5
        // and -25. Any other depth value gives 0 for both faces.
        faceDist = faceUp ? profileThickness / 2d + depthOffset : -profileThickness / 2d + depthOffset;
      }
      else if (cp.Position.Depth == Position.DepthEnum.FRONT) {
        faceDist = faceUp ? (profileThickness + depthOffset) : depthOffset;
      }
      if (cp.Position.Depth == Position.DepthEnum.BEHIND) {
        faceDist = faceUp ? -depthOffset : -profileThickness - depthOffset;
      }
      return faceDist;
    }


    /// <summary>
    /// Check if the first plate is included in the perimeter of the second
    /// </summary>
    /// <param name="cp1"></param>
    /// <param name="cp2"></param>
    /// <returns></returns>
    public static bool IsCp1ProjectionFullyIncludedInCp2(ContourPlate cp1, ContourPlate cp2) {
      // Apply transformation plane to cp2
      Point firstPointCp2 = cp2.Contour.ContourPoints[0] as Point;
      Point secondPointCp2 = cp2.Contour.ContourPoints[1] as Point;
      Vector directionX = new Vector(secondPointCp2 - firstPointCp2);
      Vector normalCp2 = GetCpNormal(cp2);
      Vector directionY = normalCp2.Cross(directionX);
      TransformationPlane tsPlaneCp2 = new TransformationPlane(firstPointCp2, directionX, directionY);
      List<Point> polygon = new List<Point>();
      foreach (Point pointCp2 in cp2.Contour.ContourPoints) {
        polygon.Add(tsPlaneCp2.TransformationMatrixToLocal.Transform(pointCp2));
      }
      // Transform ContourPoints of cp1 in local ref
      foreach (Point pointCp1 in cp1.Contour.ContourPoints) {
        // Setting local Z to 0 projects the cp1 point onto cp2's plane. The inclusion test then
        // uses its local X and Y, and the first point outside returns false.
        Point pointCp1LocalRef = tsPlaneCp2.TransformationMatrixToLocal.Transform(pointCp1);
        // the plate is planar so Z is supposed to be 0
        pointCp1LocalRef.Z = 0;
        // PointInPolygon2D
        if (!PointInPolygon2D(pointCp1LocalRef, polygon))
          return false;
      }
      return true;
    }


    /// <summary>
    /// Return true if the point is over the border of a polygon, false otherwise
    /// </summary>
    /// <param name="point"></param>
    /// <param name="polygon"></param>
    /// <returns></returns>
    public static bool PointOverBorder(Point point, List<Point> polygon) {
      // The distance is in 3D and includes the closing edge. A point counts as on the border when
      // it is strictly closer than Tolerance.
      for (int i = 0; i < polygon.Count; i++) {
        Point firstPoint = polygon.ElementAt(i);
        Point secondPoint;
        if (i == polygon.Count - 1) {
          secondPoint = polygon.ElementAt(0);
        }
        else {
          secondPoint = polygon.ElementAt(i + 1);
        }
        double distPointLine = Distance.PointToLineSegment(point, new LineSegment(firstPoint, secondPoint));
        // This distance is calculated in global ref so should not be null
        if (distPointLine < Tolerance)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Checks if the modifier is a plate and it lays below a surface plate.
    /// </summary>
    /// <param name="contourplateModifier"></param>
    /// <param name="contourplateSurface"></param>
    /// <returns></returns>
    public static bool IsModifierBelow(ContourPlate contourplateModifier, ContourPlate contourplateSurface) {
      //Calculate the distance of the second contour plate point from the first place.
      ContourPlate cp1 = contourplateModifier;
      ContourPlate cp2 = contourplateSurface;
      Vector nor1 = GetCpNormal(cp1);
      //TS plane
      GeometricPlane pl1 = new GeometricPlane(cp1.Contour.ContourPoints[0] as Point, nor1);
      Point pFormMember2 = cp2.Contour.ContourPoints[0] as Point;
      double distance = Distance.PointToPlane(pFormMember2, pl1);
      //Calculate distance of the Form Member2 point from normal plane of the contour plate 1.
      Point xy1 = cp1.Contour.ContourPoints[0] as Point;
      Point xy2 = cp1.Contour.ContourPoints[1] as Point;
      LineSegment ls = new LineSegment(xy1, xy2);
      Vector parVect = ls.GetDirectionVector();
      Vector vp = nor1.Cross(parVect);
      TransformationPlane tpForm1 = new TransformationPlane(cp1.Contour.ContourPoints[0] as Point, parVect, vp);
      Point verTpdistVectorForm = tpForm1.TransformationMatrixToLocal.Transform(pFormMember2);
      int sin = 1;
      if (verTpdistVectorForm.Z < 0.0) {
        sin = -1;
      }
      distance = sin * distance;

      //face dist checks
      double cp1FaceUpDist = GetCpFaceDist(cp1, true);
      GetCpFaceDist(cp1, false);
      GetCpFaceDist(cp2, true);
      double cp2FaceDownDist = GetCpFaceDist(cp2, false);

      // Only the case where cp1's top face meets cp2's bottom face counts here.
      if (Math.Abs(cp1FaceUpDist - cp2FaceDownDist - distance) <= Tolerance) {
        return true;
      }
      else {
        return false;
      }
    }

    /// <summary>
    /// Convert a value in angular degree into a value in radiant angular
    /// </summary>
    /// <param name="degreesValue">Angle in angular degrees</param>
    /// <returns>Angle in radiant</returns>
    public static double ConvertFromDegreesToRadiants(double degreesValue) {
      return (degreesValue/180.0)*Math.PI;
    }

    /// <summary>
    /// Convert a value in radiant angular into a value in angular degree
    /// </summary>
    /// <param name="radiantsValue">Angle in radiant</param>
    /// <returns>Angle in angular degrees</returns>
    public static double ConvertFromRadiantsToDegrees(double radiantsValue) {
      return (radiantsValue / Math.PI) * 180.0;
    }

    public static CoordinateSystem FindCoordinateSystemFromSurfaceMember(IIsmSurfaceMember surfaceMember) {
      //Get the curve that represent the planar boundary segment
      var boundary = ((IIsmSurfaceMemberRegion) surfaceMember).GetPlanarBoundary();
      // The boundary is brought to standard direction before its points are read. This modifies
      // surfaceMember.
      if(!boundary.HasStandardBoundaryDirection()) {
        surfaceMember.PutInStandardForm();
        boundary = ((IIsmSurfaceMemberRegion) surfaceMember).GetPlanarBoundary();
      }
      //Extract the control points in the local coordinate system of the plane, converted in a measure unit that we know
      var tsPointList = GetTSPointListFromIsmBoundary(boundary);
      //Extract the coordinate system from the coordinates
      var csSurface = FindCoordinateSystemFromPlanarPoints(tsPointList);
      //Calculate the normal vector and convert it in the ISM measure unit
      Vector normalVector = csSurface.AxisX.Cross(csSurface.AxisY);
      // Only the direction matters after UnitVector, so the scale factor does not change the
      // check.
      var normalIsmVector = PointMapper.TsToIsm(normalVector, 0.001);
      //Verify the direction of the boundary
      normalIsmVector = normalIsmVector.UnitVector();
      // The Tekla normal follows the point winding. Reversing the points flips it and makes the
      // last point the new origin.
      if(!normalIsmVector.HasStandardTAxisDirection()) {
        tsPointList.Reverse();
        csSurface = FindCoordinateSystemFromPlanarPoints(tsPointList);
      }
      return csSurface;
    }

    public static List<Point> GetTSPointListFromIsmBoundary(IIsmCurve3D boundary) {
      //Convert from the array of IIsmPoint3D into a list of Tekla.Structures.Geometry3d.Point3D
      List<Point> tsPointList = new List<Point>();
      Point firstPoint = null;
      int i = 0;
      foreach (IIsmPoint3D controlPoint in boundary.ControlPoints()) {
        Point curPoint = PointMapper.IsmToTs(controlPoint, 1000);
        if (firstPoint == null)
          firstPoint = curPoint;
        // The last control point is left out only when it compares equal to the first, so a closed
        // boundary is not listed with its start twice.
        if (i != boundary.ControlPointCount - 1 || curPoint != firstPoint)
          tsPointList.Add(curPoint);
        i++;
      }
      return tsPointList;
    }

    public static CoordinateSystem FindCoordinateSystemFromPlanarPoints(List<Point> points) {
      var origin = points.Count == 0 ? new Point(0, 0, 0) : points[0];
      Vector xAxis = new LineSegment(new Point(0, 0, 0), new Point(1000, 0, 0)).GetDirectionVector();
      Vector yAxis = new LineSegment(new Point(0, 0, 0), new Point(0, 1000, 0)).GetDirectionVector();
      // With fewer than three points the global X and Y axes are kept. The origin is the first
      // point, or (0,0,0) when the list is empty.
      if(points.Count > 2) {
        Vector normalVector = CalculateSurfaceNormal(points);
        // X runs along the first edge, so points[0] and points[1] must differ. Z = X x Y follows
        // the polygon normal.
        xAxis = new LineSegment(points[0], points[1]).GetDirectionVector();
        yAxis = normalVector.Cross(xAxis);
      }

      var csNew = new CoordinateSystem(origin, xAxis, yAxis);
      return csNew;
    }

    public static void AdjustIsmSurfaceMemberBoundary(IIsmSurfaceMember ismSurfaceMember) {
      // Standard form comes first. The shadow orientation and point order are copied only when a
      // shadow model exists.
      ismSurfaceMember.PutInStandardForm();
      if(ismSurfaceMember.Model != null && ismSurfaceMember.Model.ShadowModel != null) {
        ismSurfaceMember.CopyShadowBoundaryOrientationAndAdjustAll();
        ismSurfaceMember.CopyShadowBoundaryPointOrderAndAdjustAll();
      }
    }

    public static List<Point> FindSolidAndPlaneIntersection(Solid solid, GeometricPlane plane) {
      var intersections = new List<Point>();
      //FaceEnumarator iterate on all the faces of a solid
      FaceEnumerator fe = solid.GetFaceEnumerator();
      while (fe.MoveNext()) {
        Face f = fe.Current;
        if (f != null) {
          //LoopEnumerator iterate on all the loops of a face
          LoopEnumerator le = f.GetLoopEnumerator();
          while (le.MoveNext()) {
            Loop l = le.Current;
            if (l != null) {
              VertexEnumerator ve = l.GetVertexEnumerator();
              List<Point> points = new List<Point>();
              while (ve.MoveNext()) {
                points.Add(ve.Current);
              }
              // Loops with fewer than three vertices are skipped. Each edge, including the closing
              // one, is intersected. Edges shared by two faces, and vertices on the plane, can
              // yield the same point more than once, in no particular order.
              if (points.Count >= 3) {
                for (int i = 0; i < points.Count; i++) {
                  Point point = new Point();
                  Point point2 = new Point();
                  if (i == points.Count - 1) {
                    point = points[i];
                    point2 = points[0];
                  }
                  else {
                    point = points[i];
                    point2 = points[i + 1];
                  }
                  LineSegment ls = new LineSegment(point, point2);
                  Point intersection = Intersection.LineSegmentToPlane(ls, plane);
                  if (intersection != null) {
                    intersections.Add(intersection);
                  }
                }
              }
            }
          }
        }
      }
      return intersections;
    }

    public static Contour GetContourFromPointList(List<Point> points) {
      var contour = new Contour();
      foreach (Point point in points) {
        var contourPoint = new ContourPoint();
        contourPoint.SetPoint(point);
        contour.AddContourPoint(contourPoint);
      }
      return contour;
    }

    /// <summary>
    /// Newell's method. It also works for non-convex polygons. The sign follows the winding: the
    /// unit square (0,0) (1,0) (1,1) (0,1), counter-clockwise seen from +Z, gives an unnormalised Z
    /// of 2, twice the area, so the result is +Z. An empty list leaves normal null and GetNormal
    /// throws.
    /// </summary>
    public static Vector CalculateSurfaceNormal(List<Point> polygon) {
      Vector normal = null;
      for (int i = 0; i < polygon.Count; i++) {
        Vector p1 = new Vector(polygon[i]);
        Vector p2 = new Vector(polygon[(i + 1) % polygon.Count]);
        if (normal == null) normal = new Vector();
        normal.X = normal.X + (p1.Y - p2.Y) * (p1.Z + p2.Z);
        normal.Y = normal.Y + (p1.Z - p2.Z) * (p1.X + p2.X);
        normal.Z = normal.Z + (p1.X - p2.X) * (p1.Y + p2.Y);
      }
      return normal.GetNormal();
    }

    /// <summary>
    /// Check if the polybeam is a curved one by looking at its number of points
    /// </summary>
    /// <param name="polybeam">The polybeam to analyze</param>
    /// <returns>True if it's organized as a curved beam, false otherwise</returns>
    public static bool IsCurvedBeam(PolyBeam polybeam) {
      // Curved only when there are exactly three contour points and the middle one carries an
      // arc-point chamfer.
      if ((polybeam.Contour.ContourPoints.Count != 3) || ((polybeam.Contour.ContourPoints[1] as ContourPoint).Chamfer == null) || ((polybeam.Contour.ContourPoints[1] as ContourPoint).Chamfer.Type != Chamfer.ChamferTypeEnum.CHAMFER_ARC_POINT)) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Find the center of the curved part of the curved beam as a TS point
    /// </summary>
    /// <param name="polybeam">The curved polybeam</param>
    /// <returns>The center point</returns>
    public static Point GetRadiusCenterForCurvedBeam(PolyBeam polybeam) {
      //Check if it's a curved beam
      if (!IsCurvedBeam(polybeam)) {
        return null;
      }
      //Get the three points for calculate the center
      Point startPoint = new Point( (polybeam.Contour.ContourPoints[0] as ContourPoint).X,
                          (polybeam.Contour.ContourPoints[0] as ContourPoint).Y,
                          (polybeam.Contour.ContourPoints[0] as ContourPoint).Z);
      Point arcCenterPoint = new Point( (polybeam.Contour.ContourPoints[1] as ContourPoint).X,
                               (polybeam.Contour.ContourPoints[1] as ContourPoint).Y,
                               (polybeam.Contour.ContourPoints[1] as ContourPoint).Z);
      Point arcEndPoint = new Point( (polybeam.Contour.ContourPoints[2] as ContourPoint).X,
                            (polybeam.Contour.ContourPoints[2] as ContourPoint).Y,
                            (polybeam.Contour.ContourPoints[2] as ContourPoint).Z);
      // The three contour points are passed as three points on the circle. They are copies, so the
      // beam's contour is not changed.
      return GetCircleCenterFromNotAlignedPoints(startPoint, arcCenterPoint, arcEndPoint);
    }

    public static Point GetCircleCenterFromNotAlignedPoints(Point firstPoint, Point secondPoint, Point thirdPoint) {
      var p1 = new Point(firstPoint);
      var p2 = new Point(secondPoint);
      var p3 = new Point(thirdPoint);
      //  https://en.wikipedia.org/wiki/Tangent_lines_to_circles
      //  using this formula:
      //  [(p1-p2) x [(p1-p2) x (p2-p3)]]t - [(p1 - p2) x [(p2-p3) x (p1-p2)]] = [p2+t[(p1-p2) x (p2-p3)] - p1]d
      //  To find the coordinate for the center, we should first arring for the use of TS objects
      var fromFirstToSecond = new LineSegment(p1, p2);
      var fromSecondToThird = new LineSegment(p2, p3);

      // Let's calculate d1 and d2 paired with its origins O1 and O2
      var d1 = fromFirstToSecond.GetDirectionVector().Cross(fromSecondToThird.GetDirectionVector());
      //       distance_vector = p1-p2
      //       m = pl1-p2 x (pl1-p2 x p2-p3)
      //       n = (pl1-p2) x p2-p3
      //       p = p2+t[(p1-p2) x (p2-p3)]-p1
      //       d = (pl1-p2)x[(pl1-p2) x (p2-p3)]
      //       q = (pl1-p2) x ((pl1-p2) x (p2-p3))
      //       0 = p·m - n·q
      //       d2 is constant
      var d2 = fromFirstToSecond.GetDirectionVector().Cross(d1);
      //       m` = pl1-p2 x (pl2-p3 x (pl1-p2))
      //       n` = (pl2-p3 x (pl1-p2)) x pl2-p3
      //       d` = (pl2-p3) x ((pl2-p3) x (p1-p2))
      //       q` = (pl2-p3) x (pl2-p3 x pl1-p2)
      //       p` = p2+t[(pl1-p2) x (p2-p3)]- p1 
      //       0 = p`·m` - n·q`
      //       d1 is constant
      var d3 =  fromSecondToThird.GetDirectionVector().Cross(d1);

      // Convert the paired origins from TS into a vector, normalizing it and multiplying it for the distance/2
      var firstPairedOriginPoint = fromFirstToSecond.Point1 + (((fromFirstToSecond.GetDirectionVector().GetNormal()*(Distance.PointToPoint(fromFirstToSecond.Point1, fromFirstToSecond.Point2)/2))) as Point);
      var secondPairedOriginPoint = fromSecondToThird.Point1 + (((fromSecondToThird.GetDirectionVector().GetNormal()*(Distance.PointToPoint(fromSecondToThird.Point1, fromSecondToThird.Point2)/2))) as Point);

      // Create the TS lines from this origins and vectors
      var firstPairedOrigin = new Line(firstPairedOriginPoint, d2);
      var secondPairedOrigin = new Line(secondPairedOriginPoint, d3);

      // Find the intersection for the center point
      var intersectionLine = Intersection.LineToLine(firstPairedOrigin, secondPairedOrigin);
      var centerPoint = intersectionLine.Point1;

      return centerPoint;
    }

    /// <summary>
    /// Find the center of the curved part of the curved  beam as a TS point
    /// </summary>
    /// <param name="beam">The curved beam</param>
    /// <returns>The center point</returns>
    public static Point GetRadiusCenterForCurvedBeam(Beam beam) {
      double radius = 0.0;
      // A radius of 0 means no curvature was found.
      beam.GetReportProperty("RADIUS", ref radius);
      if (radius == 0.0) {
        return null;
      }

      Point startPoint = beam.StartPoint;
      Point endPoint = beam.EndPoint;
      double distance = Distance.PointToPoint(startPoint, endPoint);
      //Center of the chord plane
      Vector directionVector = new Vector(endPoint - startPoint).GetNormal();
      Point chordCenter = new Point(startPoint + ((Point) (directionVector * (distance/2.0))));

      //Store for reusing purpose the previous built vector
      Point result = new Point(chordCenter);
      //From the center of the chord the center of the arc spans on the Z axis using an angled triangle
      double height = Math.Sqrt(Math.Pow(radius, 2.0) - Math.Pow(distance/2.0, 2.0));
      // A radius shorter than half the chord gives NaN. The centre then stays at the chord
      // midpoint.
      if (double.IsNaN(height))
      {
        height = 0;
      }
      result.Z += height;
      return result;
    }

    public static bool LineIsAlmostHorizontal(Point p1, Point p2) {
      // Equal Z returns true at once, including when both points share X and Y. Otherwise
      // Atan2(height, 0) would give pi/2.
      if (p1.Z == p2.Z) {
        return true;
      }
      Point flatP1 = new Point(p1.X, p1.Y);
      Point flatP2 = new Point(p2.X, p2.Y);
      var distance = Distance.PointToPoint(flatP1, flatP2);
      var height = Math.Abs(p1.Z - p2.Z);
      var angle = Math.Abs(Math.Atan2(height, distance));
      return angle <= HorizontalAngleTolerance;
    }

	/// <summary>
	/// Obtain the vector created by rotating the vector [0,1,0] by the angle taken in input
	/// </summary>
	/// <param name="angle">The angle of the rotation to be applied to the vector</param>
	/// <returns>The rotated vector</returns>
	public static Vector GetYAxis(double angle) {
		//Build a basic [0,1,0] vector
		var originalVector = new Vector(0, 1, 0);
		return RotateVector(originalVector, angle);
	}

	/// <summary>
	/// Rotate the vector taken on input to the angle taken on input on the XZ plane.
	/// Coordinates: Z goes to X, X goes to Y, Y goes to Z
	/// </summary>
	/// <param name="originalVector">The vector to be rotated</param>
	/// <param name="angle">The angle of the rotation</param>
	/// <returns>The rotated vector</returns>
	public static Vector RotateVector(Vector originalVector, double angle) {
		//Build the rotated vector
		Vector rotatedVector = new Vector(originalVector);
		if (originalVector != null) {
			// The angle is in degrees. Y and Z rotate about the X axis, and X takes the original
			// Z. Example: GetYAxis(90) gives (0,0,1), and GetYAxis(0) gives (0,1,0).
			double angleInRadiants = Math.PI / 180.0 * angle;
			rotatedVector.Y = ( originalVector.Y * Math.Cos(angleInRadiants) ) - ( originalVector.Z * Math.Sin(angleInRadiants) );
			rotatedVector.Z = ( originalVector.Z * Math.Cos(angleInRadiants) ) + ( originalVector.Y * Math.Sin(angleInRadiants) );
			rotatedVector.X = originalVector.Z;
		}
		return rotatedVector;
	}

	/// <summary>
	/// Check if given a couple of vectors they are opposite
	/// </summary>
	/// <param name="v1">The first vector</param>
	/// <param name="v2">The second vector</param>
	/// <returns></returns>
    public static bool AreOpposite(Vector v1, Vector v2) {
      if (AreVectorParallel(v1, v2)) {
        Point difference = v1 + v2;
        if (Math.Abs(difference.X) + Math.Abs(difference.Y) + Math.Abs(difference.Z) < 0.001)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Check if given a couple of vectors they are opposite
    /// </summary>
    /// <param name="v1">The first vector</param>
    /// <param name="v2">The second vector</param>
    /// <returns></returns>
    public static bool AreOpposite(IIsmPoint3D v1, IIsmPoint3D v2) {
      Vector firstPoint = new Vector(PointMapper.IsmToTs(v1,1000));
      Vector secondPoint = new Vector(PointMapper.IsmToTs(v2,1000));
      return AreOpposite(firstPoint, secondPoint);
    }

    /// <summary>
    /// Given a list of points, it checks if they are aligned
    /// </summary>
    /// <param name="points">The list of points to check</param>
    /// <returns>True if they are aligned, false if they are not aligned or points are empty</returns>
    public static bool ArePointsAligned(List<Point> points) {
      // An empty list is not aligned, and one or two points always are. The others must lie within
      // 0.001 of the line through the first two points.
      if (points.Count == 0) {
        return false;
      }
      if (points.Count <= 2) {
        return true;
      }
      Line controlLine = new Line(points[0], points[1]);
      for (int i = 2; i < points.Count; i++) {
        double distance = Distance.PointToLine(points[i], controlLine);
        if (distance > 0.001) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Check if two points are coincident
    /// </summary>
    /// <param name="p1">The first point to check</param>
    /// <param name="p2">The second point to check</param>
    /// <returns>True if they are coincident, false instead</returns>
    public static bool ArePointsCoincident(Point p1, Point p2) {
      if ( Distance.PointToPoint(p1, p2) < 0.00001) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Check if two points are coincident
    /// </summary>
    /// <param name="p1">The first point to check</param>
    /// <param name="p2">The second point to check</param>
    /// <returns>True if they are coincident, false instead</returns>
    public static bool ArePointsCoincident(IIsmPoint3D p1, IIsmPoint3D p2) {
      // Factor 1 keeps the ISM values unscaled, so the 1e-5 threshold applies in ISM units.
      Point firstTsPoint = PointMapper.IsmToTs(p1, 1);
      Point secondTsPoint = PointMapper.IsmToTs(p2, 1);
      return ArePointsCoincident(firstTsPoint, secondTsPoint);
    }

    /// <summary>
    /// https://stackoverflow.com/questions/38542369/how-to-implement-linesegment-shortening-method-in-tekla-structures
    /// Shorten a linesegment at the start by a certain value
    /// </summary>
    /// <param name="segment"> The given linesegment</param>
    /// <param name="value"> How much to shorten</param>
    /// <returns> A copy of the given linesegment but shortened</returns>
    public static LineSegment ShorteningOnStart(LineSegment segment, double value) {
      LineSegment shortened = new LineSegment(segment.Point1, segment.Point2);

      // Point1 moves toward Point2 by value. A negative value lengthens the segment, and there is
      // no clamp. Example: (0,0,0)-(10,0,0) with 3 becomes (3,0,0)-(10,0,0).
      Point shortenedStart = new Point(segment.Point1 + value * segment.GetDirectionVector().GetNormal());
      shortened.Point1 = shortenedStart;

      return shortened;
    }

    /// <summary>
    /// https://stackoverflow.com/questions/38542369/how-to-implement-linesegment-shortening-method-in-tekla-structures 
    /// Shorten a linesegment at the end by a certain value
    /// </summary>
    /// <param name="segment"> The given linesegment</param>
    /// <param name="value"> How much to shorten</param>
    /// <returns> A copy of the given linesegment but shortened</returns>
    public static LineSegment ShorteningOnEnd(LineSegment segment, double value) {
      LineSegment shortened = new LineSegment(segment.Point1, segment.Point2);

      // Point2 moves toward Point1 by value. Example: (0,0,0)-(10,0,0) with 3 becomes
      // (0,0,0)-(7,0,0).
      Point shortenedStart = new Point(segment.Point2 - value * segment.GetDirectionVector().GetNormal());
      shortened.Point2 = shortenedStart;

      return shortened;
    }
  }
}
