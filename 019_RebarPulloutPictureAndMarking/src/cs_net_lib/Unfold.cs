/*
 * Converts Tekla rebar objects (single bars, bar groups and meshes) into straight line segments,
 * each standing for a bar laid out flat at its developed length. RebarAuto dispatches by type.
 * Single and group bars go through UnfoldGeometry, which rounds the bent polyline with the bar's
 * bending radii, measures the rounded length and lays that length out along X around the start
 * corner of one chosen leg. RebarMesh unfolds the bent long bars the same way and rebuilds each
 * two-point cross bar at its accumulated spacing. SetPlane objects are begun and ended around each
 * of these steps, and results are built from points read between Begin and End.
 */
using System;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace cs_net_lib {
  public static class Unfold {
    /// <summary>
    /// The reinforcements list must not be empty, because First() throws on an empty sequence.
    /// unfoldByLongest reaches single bars and meshes but not groups, which choose their legs
    /// themselves.
    /// </summary>
    public static List<LineSegment> RebarAuto(List<Reinforcement> reinforcements, bool unfoldByLongest, Model model) {
      var fReinforcements = reinforcements.First();
      if (fReinforcements is RebarGroup) {
        try {
          var groups = new List<RebarGroup>();
          // The loop variable is typed RebarGroup, so each item is cast. A mixed list throws
          // InvalidCastException, and the empty catch then falls through to the per-item loop
          // below, as it also does for any exception from RebarGroupList.
          foreach (RebarGroup r in reinforcements) {
            groups.Add(r);
          }
          return RebarGroupList(groups, model);
        }
        catch { }
      }
      // Items of any other reinforcement type add nothing.
      var lineSegments = new List<LineSegment>();
      foreach (var reinforcement in reinforcements) {
        if (reinforcement is SingleRebar) {
          lineSegments.AddRange(RebarSingle((SingleRebar)reinforcement, unfoldByLongest, model));
        } else if (reinforcement is RebarMesh) {
          lineSegments.AddRange(RebarMesh((RebarMesh)reinforcement, unfoldByLongest, model));
        } else if (reinforcement is RebarGroup) {
          lineSegments.AddRange(RebarGroup((RebarGroup)reinforcement, model));
        }
      }
      return lineSegments;
    }

    public static List<LineSegment> RebarGroup(RebarGroup rebarGroup, Model model) {
      return RebarGroupList(new List<RebarGroup> { (rebarGroup) }, model);
    }

    /// <summary>
    /// For every bar after the first, the leg to measure from is the one closest to the last
    /// segment added, among the legs that the parallel test accepts against the first segment
    /// added. minIndex holds that leg as its 1-based end-point index, which is the form
    /// UnfoldGeometry's selectSegment takes.
    /// </summary>
    public static List<LineSegment> RebarGroupList(List<RebarGroup> rebarGroupList, Model model) {
      var sortedRebarGeometries = new List<LineSegment>();
      foreach (var rebarGroup in rebarGroupList) {
        var rebarGeometries = rebarGroup.GetRebarGeometries(true);
        for (int i = 0; i < rebarGeometries.Count; i++) {
          if (sortedRebarGeometries.Count > 0) {
            var points = ((RebarGeometry)rebarGeometries[i]).Shape.Points;
            var distance = Double.MaxValue;
            int minIndex = -1;
            for (int j = 0; j < points.Count - 1; j++) {
              var p1 = (Point)points[j];
              var p2 = (Point)points[j + 1];
              var ld = Geo.GetDistanceBetweenTwoLineSegments3D(p1, p2, sortedRebarGeometries[sortedRebarGeometries.Count - 1].Point1, sortedRebarGeometries[sortedRebarGeometries.Count - 1].Point2);
              if (ld < distance && IsLineParallelToLine3D(p1, p2, sortedRebarGeometries[0].Point1, sortedRebarGeometries[0].Point2)) {
                distance = ld;
                minIndex = j + 1;
              }
            }
            // This fallback runs when no leg passes the parallel test, and then the leg nearest to
            // any earlier segment wins. distance is still Double.MaxValue here, because the first
            // loop changes it only together with minIndex.
            if (minIndex == -1) {
              for (int j = 0; j < points.Count - 1; j++) {
                foreach (var segment in sortedRebarGeometries) {
                  var ld = Geo.GetDistanceBetweenTwoLineSegments3D((Point)points[j], (Point)points[j + 1], segment.Point1, segment.Point2);
                  if (ld < distance) {
                    distance = ld;
                    minIndex = j + 1;
                  }
                }
              }
            }
            if (minIndex != -1) {
              sortedRebarGeometries.Add(UnfoldGeometry(((RebarGeometry)rebarGeometries[i]), model, false, minIndex));
            } else {
              // minIndex is still -1 when no leg gave a smaller distance, for example a polyline
              // with fewer than two points, so the longest-leg rule is used instead.
              sortedRebarGeometries.Add(UnfoldGeometry(((RebarGeometry)rebarGeometries[i]), model, true));
            }
          } else {
            // This branch is reached only while the result is empty, that is for the first bar of
            // the first group. That bar is unfolded from its longest leg and becomes the reference
            // that later bars are matched against.
            sortedRebarGeometries.Add(UnfoldGeometry(((RebarGeometry)rebarGroupList[0].GetRebarGeometries(true)[0]), model, true));
          }
        }
      }
      return sortedRebarGeometries;
    }

    /// <summary>
    /// The returned segments are ordered by descending geometry index, so long and cross bars are
    /// interleaved by their position in the mesh and not grouped by kind. Rod 0 of
    /// GetRebarGeometries(false) sets up the unfold plane, and rod 1 is taken as a cross rod.
    /// </summary>
    public static List<LineSegment> RebarMesh(RebarMesh rebarMesh, bool unfoldByLongest, Model model) {
      var crossLongPairs = new List<object[]>();
      var longestRod = (RebarGeometry)rebarMesh.GetRebarGeometries(false)[0];
      var crossRod = (RebarGeometry)rebarMesh.GetRebarGeometries(false)[1];
      var longestRebarId = 1;
      double crossrodPos = 0;
      double crossrodDistance = Double.MaxValue;
      double leftPadding = 0;
      double rightPadding = 0;
      double distLongest = 0;
      double horizontalDifference = 0;
      double firstCross = rebarMesh.LeftOverhangCross;
      var rebarGeometries = rebarMesh.GetRebarGeometries(true);
      List<int> longIDs = new List<int>();
      List<int> crossIDs = new List<int>();
      List<ArrayList> allRadiuses = new List<ArrayList>();
      List<double> allDiameters = new List<double>();
      // Two-point rods count as cross bars and all others as long bars. Every list filled here is
      // indexed by geometry position.
      var rodPolygons = SeparateLongAndCrossInMesh(rebarGeometries, ref longIDs, ref crossIDs, ref allRadiuses, ref allDiameters);
      // A mesh with fewer than two bent long bars yields an empty list.
      if (longIDs.Count < 2) {
        return new List<LineSegment>();
      }
      var longRod = ((RebarGeometry)rebarGeometries[0]);
      SetPlane startPlaneLong = new SetPlane(model);
      List<Point> geometryPoints = new List<Point>();
      for (int i = 0; i < longRod.Shape.Points.Count; i++) {
        geometryPoints.Add((Point)longRod.Shape.Points[i]);
      }
      startPlaneLong.AddList(geometryPoints);
      startPlaneLong.Begin(Geo.GetCoordinateSystemFromPolygon(geometryPoints));
      // Rounding runs between Begin, which uses a coordinate system taken from the rod's own
      // polygon, and End. The rounded points replace the originals before End.
      var roundedPath = Geo.RoundPath2D(geometryPoints, longRod.BendingRadiuses, longRod.Diameter);
      startPlaneLong.RemoveAllPoints();
      startPlaneLong.AddList(roundedPath);
      startPlaneLong.End();
      var spanLength = GetLengthOfPath(roundedPath);
      // This is the centre-to-centre distance of a touching cross bar and long bar; for example, 8
      // mm and 10 mm bars give 4 + 5 = 9.
      var minimalCrossDistLong = allDiameters[crossIDs[0]] / 2 + allDiameters[longIDs[0]] / 2;
      var leftCrossResult = ComputeDistanceCrossFromStart(roundedPath.ToArray(), rodPolygons[crossIDs[0]][0], rodPolygons[crossIDs[0]][1], out leftPadding, minimalCrossDistLong);
      var rightCrossResult = ComputeDistanceCrossFromStart(roundedPath.ToArray(), rodPolygons[crossIDs[crossIDs.Count - 1]][0], rodPolygons[crossIDs[crossIDs.Count - 1]][1], out rightPadding, minimalCrossDistLong);
      // This is the developed offset from the start of the long bar to the nearer of the first and
      // last cross bars, and it shifts every cross bar along X.
      horizontalDifference = (double)System.Math.Min(leftCrossResult, rightCrossResult);
      // Both arguments are at least minimalCrossDistLong and so not negative, which makes AbsMin
      // pick the smaller one. The result is the Z offset of the cross bars, and its sign is
      // flipped when they lie above.
      crossrodDistance = AbsMin(System.Math.Max(leftPadding, minimalCrossDistLong), System.Math.Max(rightPadding, minimalCrossDistLong));
      if (rebarMesh.CrossBarLocation == Tekla.Structures.Model.RebarMesh.RebarMeshCrossBarLocationEnum.RP_ABOVE) {
        crossrodDistance *= -1;
      }
      SetPlane unfoldPlane = new SetPlane(model);
      SetPlane unfoldPlanePick = new SetPlane(model);
      unfoldPlane.AddArrayList(crossRod.Shape.Points);
      unfoldPlane.Begin(((Point)longestRod.Shape.Points[0]), ((Point)longestRod.Shape.Points[1]), (Point)crossRod.Shape.Points[0]);
      // The geometries are read again after Begin, so their coordinates reflect the plane just
      // set.
      rebarGeometries = rebarMesh.GetRebarGeometries(true);
      Point pick1 = (Point)((RebarGeometry)rebarGeometries[0]).Shape.Points[0];
      Point pick2 = (Point)((RebarGeometry)rebarGeometries[0]).Shape.Points[1];
      // With segment id 1 this returns 0, so without unfoldByLongest the long bars start at their
      // first corner.
      distLongest = GetDistanceFromStartToLongestSegment(((RebarGeometry)rebarGeometries[0]), 1);
      if (unfoldByLongest) {
        longestRebarId = GetIndexOfLongestSegment(((RebarGeometry)rebarGeometries[0]).Shape);
        pick1 = (Point)((RebarGeometry)rebarGeometries[0]).Shape.Points[longestRebarId - 1];
        pick2 = (Point)((RebarGeometry)rebarGeometries[0]).Shape.Points[longestRebarId];
        distLongest = GetDistanceFromStartToLongestSegment(((RebarGeometry)rebarGeometries[0]), longestRebarId);
        unfoldPlanePick.Begin(pick1, pick2, ((Point)((RebarGeometry)rebarGeometries[1]).Shape.Points[longestRebarId - 1]));
        rebarGeometries = rebarMesh.GetRebarGeometries(true);
      }
      // pick1 and pick2 are reset so that the first unfolded long bar becomes the reference line
      // for placing the cross bars.
      pick1 = null;
      pick2 = null;
      foreach (int i in longIDs) {
        LineSegment lineSegment = new LineSegment();
        lineSegment.Point1 = ((Point)((RebarGeometry)rebarGeometries[i]).Shape.Points[longestRebarId - 1]);
        // The bar starts distLongest before its chosen corner and runs spanLength along X. This
        // keeps the chosen leg's corners at their original X when that leg lies along X.
        lineSegment.Point1.X -= distLongest;
        lineSegment.Point2 = new Point(lineSegment.Point1.X + spanLength, lineSegment.Point1.Y, lineSegment.Point1.Z);
        if (pick1 == null) {
          pick1 = lineSegment.Point1;
          pick2 = lineSegment.Point2;
        }
        if (unfoldByLongest) {
          unfoldPlanePick.AddPoints(new Point[] { lineSegment.Point1, lineSegment.Point2 });
        } else {
          // Without the pick plane, the long bars are flattened onto Z = 0.
          lineSegment.Point1.Z = 0;
          lineSegment.Point2.Z = 0;
        }
        unfoldPlane.AddPoints(new Point[] { lineSegment.Point1, lineSegment.Point2 });
        crossLongPairs.Add(new object[] { lineSegment, i });
      }
      int toLastInArray = 0;
      foreach (int crossRodId in crossIDs) {
        // The cross bar is shifted in X so that its crossing with the reference line moves to
        // crossrodPos + horizontalDifference. Y is kept, and Z is set to the cover offset.
        Point intersectionPointFirst = Intersect.IntersectionPointBetweenTwoLinesegments3D(((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[0]), ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[1]), pick1, pick2);
        Point projectFirst = ProjectPoint((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[0], (Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[1], intersectionPointFirst);
        double horizontalDistFirst = projectFirst.X - pick1.X;
        LineSegment unfoldedLineFirst = new LineSegment();
        unfoldedLineFirst.Point1.X = ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[0]).X - horizontalDistFirst + crossrodPos + horizontalDifference;
        unfoldedLineFirst.Point2.X = ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[1]).X - horizontalDistFirst + crossrodPos + horizontalDifference;
        unfoldedLineFirst.Point1.Z = crossrodDistance;
        unfoldedLineFirst.Point2.Z = crossrodDistance;
        unfoldedLineFirst.Point1.Y = ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[0]).Y;
        unfoldedLineFirst.Point2.Y = ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[1]).Y;
        // d1 is the real cross bar length, and it is kept when the bar is rebuilt below.
        double d1 = Geo.GetDistanceBeetveenTwoPoints3D(((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[0]), ((Point)((RebarGeometry)rebarGeometries[crossRodId]).Shape.Points[1]));
        Point[] cp = Geo.GetClosestPointsBetweenTwoLineSegments3D(unfoldedLineFirst.Point1, unfoldedLineFirst.Point2, pick1, pick2, false);
        SetPlane firstLine = new SetPlane(model);
        Point pY = unfoldedLineFirst.Point2;
        pY.Y += 1;
        // A plane is built from the closest points between the placed cross bar and the reference
        // line. In it the bar is rebuilt along local X from -LeftOverhangCross to d1 -
        // LeftOverhangCross, and these points replace the segment.
        firstLine.Begin(cp[0], unfoldedLineFirst.Point2, cp[1]);
        var p1 = new Point((-firstCross), 0,0);
        var p2 = new Point((d1 + p1.X), 0,0);
        firstLine.AddPoints(new Point[] { p1, p2 });
        firstLine.End();
        unfoldedLineFirst.Point1 = p1;
        unfoldedLineFirst.Point2 = p2;
        // The index is clamped, so the last spacing repeats once the array runs out. With
        // CrossDistances [100, 150], the cross bars sit at 0, 100, 250 and 400.
        crossrodPos += (double)rebarMesh.CrossDistances[Limit(0, (int)rebarMesh.CrossDistances.Count-1, toLastInArray++)];
        if (unfoldByLongest) {
          unfoldPlanePick.AddPoints(new Point[] { unfoldedLineFirst.Point1, unfoldedLineFirst.Point2 });
        }
        unfoldPlane.AddPoints(new Point[] { unfoldedLineFirst.Point1, unfoldedLineFirst.Point2 });
        crossLongPairs.Add(new object[] { unfoldedLineFirst, crossRodId });
      }
      if (unfoldByLongest) {
        unfoldPlanePick.End();
      }
      unfoldPlane.End();
      // The sort uses each bar's geometry index stored with its segment.
      crossLongPairs = crossLongPairs.OrderByDescending(p => (int)p[1]).ToList();
      return crossLongPairs.Select(o => (LineSegment)o[0]).ToList();
    }

    public static List<LineSegment> RebarSingle(SingleRebar rebarSingle, bool unfoldByLongest, Model model) {
      return new List<LineSegment> { UnfoldGeometry(((RebarGeometry)rebarSingle.GetRebarGeometries(true)[0]), model, unfoldByLongest) };
    }

    #region CalculationsBoss-Login

    /// <summary>
    /// This returns the argument with the smaller magnitude, keeping its sign. Ties and values
    /// within Compare's tolerance return value2.
    /// </summary>
    static double AbsMin(double value1, double value2) {
      if (Compare.LT(System.Math.Abs(value1), System.Math.Abs(value2))) {
        return value1;
      }

      return value2;
    }
    /// <summary>
    /// This finds the long-bar leg nearest the cross bar, skipping legs closer than
    /// minimalCrossDist. It returns the distance along the polygon from its start to the foot of
    /// the crossing on that leg. Through crossrodDistance it gives twice the gap between the
    /// crossing point and that foot.
    /// </summary>
    static double ComputeDistanceCrossFromStart(Point[] rebarPolygon, Point startPointCrossBar, Point endPointCrossBar, out double crossrodDistance, double minimalCrossDist) {
      int j = 0;
      double distanceTwoLineSegments = 0;
      double nearestDistance = double.MaxValue;
      for (int i = 0; i < rebarPolygon.Length - 1; i++) {
        var longLine = new LineSegment();
        var crossLine = new LineSegment();
        longLine.Point1 = rebarPolygon[i];
        longLine.Point2 = rebarPolygon[i + 1];
        crossLine.Point1 = startPointCrossBar;
        crossLine.Point2 = endPointCrossBar;
        distanceTwoLineSegments = Geo.GetDistanceBetweenTwoLineSegments3D(crossLine.Point1, crossLine.Point2, longLine.Point1, longLine.Point2);
        // If no leg passes the minimum, j stays 0 and the first leg is used.
        if (Compare.LT(distanceTwoLineSegments, nearestDistance) && Compare.GE(distanceTwoLineSegments, minimalCrossDist)) {
          j = i;
          nearestDistance = distanceTwoLineSegments;
        }
      }
      var intersectionPoint = Intersect.IntersectionPointBetweenTwoLinesegments3D(rebarPolygon[j], rebarPolygon[j + 1], startPointCrossBar, endPointCrossBar);
      var projection = ProjectPoint(rebarPolygon[j], rebarPolygon[j + 1], intersectionPoint);
      // Doubling the gap turns a centre gap into a full spacing between the two axes.
      crossrodDistance = Geo.GetDistanceBeetveenTwoPoints3D(intersectionPoint, projection) * 2;
      double distance = 0;
      // Whole legs before j are summed, and then the part of leg j up to the projection is added.
      for (int i = 0; i < j; i++) {
        distance += Geo.GetDistanceBeetveenTwoPoints3D(rebarPolygon[i], rebarPolygon[i + 1]);
      }
      distance += Geo.GetDistanceBeetveenTwoPoints3D(rebarPolygon[j], projection);
      return distance;
    }
    /// <summary>
    /// The point is projected orthogonally onto the infinite line through lineStart and lineEnd.
    /// The dot-product ratio is its parameter, where 0 is lineStart and 1 is lineEnd.
    /// </summary>
    static Point ProjectPoint(Point lineStart, Point lineEnd, Point point) {
      var linePoint = new Vector(point - lineStart);
      var lineVector = new Vector(lineEnd - lineStart);
      return lineStart + (Point)((Vector.Dot(linePoint, lineVector) / Vector.Dot(lineVector, lineVector)) * lineVector);
    }
    /// <summary>
    /// This gives the developed length from the bar start to the start corner of leg
    /// longestRebarID. Each bend at corner k uses the radius at index k-1 plus half the diameter as
    /// its centreline radius R. Every leg next to a bend loses R/tan(θ/2) and gains half the arc,
    /// R(π/2 − θ/2). For an L bar of legs 1000 and 500 with R = 50, a right angle and target leg 2,
    /// this gives 1000 − 50 + 39.27 − 50 + 39.27 = 978.54.
    /// </summary>
    static double GetDistanceFromStartToLongestSegment(RebarGeometry rebarGeometry, int longestRebarID) {
      var bendingRadiuses = rebarGeometry.BendingRadiuses;
      var rodDiameter = rebarGeometry.Diameter;
      double distChange = 0;
      // Only the legs before the target are walked. For target 1 nothing runs and the result is 0.
      for (int i = 0; i < longestRebarID - 1; i++) {
        var pointStart = ((Point)rebarGeometry.Shape.Points[i]);
        var pointEnd = ((Point)rebarGeometry.Shape.Points[i + 1]);
        distChange += Geo.GetDistanceBeetveenTwoPoints3D(pointStart, pointEnd);
        if (i != 0) {
          var pointBefore = ((Point)rebarGeometry.Shape.Points[i - 1]);
          // Limit clamps the radius index, so a shorter radius list reuses its last entry.
          var bendingRadius = (double)bendingRadiuses[Limit(0, bendingRadiuses.Count - 1, i - 1)] + rodDiameter / 2;
          var bendingAngle = Geo.VectorAngle(pointStart, pointBefore, pointStart, pointEnd);
          distChange -= bendingRadius / System.Math.Tan((bendingAngle) / 2);
          distChange += (2 * System.Math.PI * bendingRadius) * (((System.Math.PI / 2) - (bendingAngle / 2)) / (2 * System.Math.PI));
        }
        if (i + 2 < rebarGeometry.Shape.Points.Count) {
          var pointAfter = ((Point)rebarGeometry.Shape.Points[i + 2]);
          var bendingRadius = (double)bendingRadiuses[Limit(0, bendingRadiuses.Count - 1, i)] + rodDiameter / 2;
          var bendingAngle = Geo.VectorAngle(pointEnd, pointStart, pointEnd, pointAfter);
          distChange -= bendingRadius / System.Math.Tan((bendingAngle) / 2);
          distChange += (2 * System.Math.PI * bendingRadius) * (((System.Math.PI / 2) - (bendingAngle / 2)) / (2 * System.Math.PI));
        }
      }
      // The target leg's own start bend is trimmed here. The result then ends at that corner and
      // not at the tangent point.
      if (longestRebarID - 1 > 0) {
        var bendingRadius = (double)bendingRadiuses[Limit(0, bendingRadiuses.Count - 1, longestRebarID - 2)] + rodDiameter / 2;
        var bendingAngle = Geo.VectorAngle(((Point)rebarGeometry.Shape.Points[longestRebarID - 1]), ((Point)rebarGeometry.Shape.Points[longestRebarID - 2]), ((Point)rebarGeometry.Shape.Points[longestRebarID - 1]), ((Point)rebarGeometry.Shape.Points[longestRebarID]));
        distChange -= bendingRadius / System.Math.Tan((bendingAngle) / 2);
        distChange += (2 * System.Math.PI * bendingRadius) * (((System.Math.PI / 2) - (bendingAngle / 2)) / (2 * System.Math.PI));
      }
      return distChange;
    }
    /// <summary>
    /// This returns the end-point index of the longest leg, keeping the first on ties. A polyline
    /// with fewer than two points returns 1.
    /// </summary>
    static int GetIndexOfLongestSegment(PolyLine geometryShape) {
      int longestRebarId = 1;
      double maxDistance = double.MinValue;
      for (int i = 1; i < geometryShape.Points.Count; i++) {
        var pointStart = ((Point)geometryShape.Points[i - 1]);
        var pointEnd = ((Point)geometryShape.Points[i]);
        var dist = Geo.GetDistanceBeetveenTwoPoints3D(pointStart, pointEnd);
        if (maxDistance < dist) {
          maxDistance = dist;
          longestRebarId = i;
        }
      }
      return longestRebarId;
    }
    /// <summary>
    /// This sums the chord lengths, so an empty or single-point path gives 0.
    /// </summary>
    static double GetLengthOfPath(List<Point> roundedPath) {
      double lengthHole = 0;
      for (int i = 0; i < roundedPath.Count - 1; i++) {
        lengthHole += Geo.GetDistanceBeetveenTwoPoints3D(roundedPath[i], roundedPath[i + 1]);
      }
      return lengthHole;
    }
    /// <summary>
    /// The lines are treated as parallel when both end points of the first line lie at equal
    /// distance, within Compare's tolerance, from the second line.
    /// </summary>
    static bool IsLineParallelToLine3D(Point firstLineFirstPoint, Point firstLineSecondPoint, Point secondLineFirstPoint, Point secondLineSecondPoint) {
      Point lineFirstPoint1 = Geo.GetClosestPointBetweenPointAndLineSegment3D(firstLineFirstPoint, secondLineFirstPoint, secondLineSecondPoint, true);
      Point lineSecondPoint1 = Geo.GetClosestPointBetweenPointAndLineSegment3D(firstLineSecondPoint, secondLineFirstPoint, secondLineSecondPoint, true);
      return Compare.EQ(Geo.GetDistanceBeetveenTwoPoints3D(lineFirstPoint1, firstLineFirstPoint), Geo.GetDistanceBeetveenTwoPoints3D(lineSecondPoint1, firstLineSecondPoint));
    }
    /// <summary>
    /// The lines are treated as perpendicular when both end points of one line project to the same
    /// point on the other.
    /// </summary>
    static bool IsLinePerpendicularToLine3D(Point firstLineFirstPoint, Point firstLineSecondPoint, Point secondLineFirstPoint, Point secondLineSecondPoint) {
      Point lineFirstPoint1 = Geo.GetClosestPointBetweenPointAndLineSegment3D(firstLineFirstPoint, secondLineFirstPoint, secondLineSecondPoint, true);
      Point lineSecondPoint1 = Geo.GetClosestPointBetweenPointAndLineSegment3D(firstLineSecondPoint, secondLineFirstPoint, secondLineSecondPoint, true);
      Point lineFirstPoint2 = Geo.GetClosestPointBetweenPointAndLineSegment3D(secondLineFirstPoint, firstLineFirstPoint, firstLineSecondPoint, true);
      Point lineSecondPoint2 = Geo.GetClosestPointBetweenPointAndLineSegment3D(secondLineSecondPoint, firstLineFirstPoint, firstLineSecondPoint, true);
      return Geo.CompareTwoPoints3D(lineFirstPoint1, lineSecondPoint1) || Geo.CompareTwoPoints3D(lineFirstPoint2, lineSecondPoint2);
    }
    /// <summary>
    /// The bottom bound is checked first. If top is below bottom, any value at or above bottom
    /// returns top.
    /// </summary>
    static int Limit(int bottom, int top, int value) {
      if (value < bottom) {
        return bottom;
      } else if (value > top) {
        return top;
      }
      return value;
    }
    static List<Point[]> SeparateLongAndCrossInMesh(ArrayList rebarGeometries, ref List<int> longRodsIndexes, ref List<int> crossRodsIndexes, ref List<ArrayList> radiuses, ref List<double> diameters) {
      List<Point[]> pointsOfAllRods = new List<Point[]>();
      int i = 0;
      foreach (RebarGeometry rebarGeometry in rebarGeometries) {
        radiuses.Add(rebarGeometry.BendingRadiuses);
        diameters.Add(rebarGeometry.Diameter);
        if (rebarGeometry.Shape.Points.Count != 2) {
          longRodsIndexes.Add(i);
          List<Point> list = new List<Point>();
          foreach (Point point in rebarGeometry.Shape.Points) {
            list.Add(point);
          }
          pointsOfAllRods.Add(list.ToArray());
        } else {
          crossRodsIndexes.Add(i);
          pointsOfAllRods.Add(new Point[] { (Point)rebarGeometry.Shape.Points[0], (Point)rebarGeometry.Shape.Points[1] });
        }
        i++;
      }
      return pointsOfAllRods;
    }
    /// <summary>
    /// A bar with fewer than three points is returned as its first two points without unfolding.
    /// With a chosen leg, the unfolded line runs along local X from -distanceToLongest to
    /// spanLength - distanceToLongest, so that leg's start corner sits at 0. In the L-bar example,
    /// that is -978.54 to 500.
    /// </summary>
    static LineSegment UnfoldGeometry(RebarGeometry rebarGeometry, Model model, bool unfoldByLongest, int selectSegment = 1) {
      if (rebarGeometry.Shape.Points.Count < 3) {
        return new LineSegment(((Point)rebarGeometry.Shape.Points[0]), ((Point)rebarGeometry.Shape.Points[1]));
      }
      double distanceToLongest = 0;
      double spanLength = 0;
      // selectSegment counts legs by their end-point index, and 1 is the first leg. It is ignored
      // when unfoldByLongest is true.
      int longestRebarId = selectSegment;
      LineSegment lineSegment = new LineSegment();
      SetPlane startPlaneLong = new SetPlane(model);
      List<Point> geometryPoints = new List<Point>();
      for (int i = 0; i < rebarGeometry.Shape.Points.Count; i++) {
        geometryPoints.Add((Point)rebarGeometry.Shape.Points[i]);
      }
      startPlaneLong.AddPoints(geometryPoints.ToArray());
      startPlaneLong.Begin(Geo.GetCoordinateSystemFromPolygon(geometryPoints));
      // The polygon points are removed before End, so only the unfolded line is added back.
      startPlaneLong.RemoveAllPoints();
      var roundedPath = Geo.RoundPath2D(geometryPoints, rebarGeometry.BendingRadiuses, rebarGeometry.Diameter);
      spanLength = GetLengthOfPath(roundedPath);
      if (unfoldByLongest) {
        longestRebarId = GetIndexOfLongestSegment(rebarGeometry.Shape);
      }
      distanceToLongest = GetDistanceFromStartToLongestSegment(rebarGeometry, longestRebarId);
      SetPlane unfoldPlanePick = new SetPlane(model);
      // The third point, raised 10 in Z, makes the pick plane contain the chosen leg and the Z
      // direction. The copy leaves the corner point unchanged.
      var p1 = new Point(geometryPoints[longestRebarId - 1]);
      p1.Z = p1.Z + 10;
      unfoldPlanePick.AddPoints(new Point[] { geometryPoints[longestRebarId - 1], geometryPoints[longestRebarId] });
      unfoldPlanePick.Begin(geometryPoints[longestRebarId - 1], geometryPoints[longestRebarId], p1);
      // Y comes from the leg's start corner and Z from its end corner.
      lineSegment.Point1 = new Point(0, geometryPoints[longestRebarId - 1].Y, geometryPoints[longestRebarId].Z);
      lineSegment.Point1.X -= distanceToLongest;
      lineSegment.Point2 = new Point((spanLength - distanceToLongest), lineSegment.Point1.Y, lineSegment.Point1.Z);
      // The leg's corners are swapped for the unfolded line before this plane ends.
      unfoldPlanePick.RemoveAllPoints();
      unfoldPlanePick.AddPoints(new Point[] { lineSegment.Point1, lineSegment.Point2 });
      unfoldPlanePick.End();
      startPlaneLong.AddPoints(new Point[] { lineSegment.Point1, lineSegment.Point2 });
      // The planes end in reverse order of Begin, and the line is registered on each plane before
      // its End.
      startPlaneLong.End();
      return lineSegment;
    }
    #endregion
  }
}
