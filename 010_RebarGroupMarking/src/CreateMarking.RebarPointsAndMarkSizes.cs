namespace RebarGroupMarking
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using cs_net_lib;
  using static cs_net_lib.Drawings;
  using Tekla.Structures.Drawing;
  using Tekla.Structures.Geometry3d;
  using Line = Tekla.Structures.Geometry3d.Line;
  using Model = Tekla.Structures.Model;

  #region public class CreateMarking

  /// <summary>
  /// Create marking for rebar group
  /// </summary>
  public partial class CreateMarking
  {
    #region  private functions.

    /// <summary>
    /// Removes the symbol attribute file or restores it from its backup
    /// </summary>
    private void RemoveFixedPlacingForSymbols()
    {
      // The path is joined by plain concatenation, so the attributes directory path has to end
      // with a path separator. Any exception from the file calls is caught here and not rethrown,
      // so a missing or locked file does not stop the caller.
      String atrPath = GetPathToModelAttributesDirectory();
      try
      {
        if (this.removeAttributeFile)
        {
          File.Delete(atrPath + CreateMarking.StandardAttributeFileName);
        }
        else if (!this.removeAttributeFile)
        {
          FileInfo fi = new FileInfo(atrPath + CreateMarking.BackupAttributeFileName);
          if (fi.Exists)
          {
            // The backup is copied over the standard file before it is deleted. If the copy
            // throws, the backup stays for the next attempt. Once it succeeds, a later call finds
            // no backup and does nothing.
            fi.CopyTo(atrPath + CreateMarking.StandardAttributeFileName, true);
            fi.Delete();
          }
        }
      }
      catch (Exception e)
      {
        e.ToString();
      }
    }


    /// <summary>
    /// Verification in which plane creator was created
    /// </summary>
    /// <param name="rebars">rebar collection</param>
    /// <param name="shapePointList">shape point list</param>
    /// <param name="number">number</param>
    /// <param name="newVector">vector</param>
    private void FindPoint3RepairNewVector(ArrayList rebars, ArrayList shapePointList, int number, ref Vector newVector)
    {
      // Only acts when newVector has no X and no Y component, there are at least two rebars, and
      // the shape has exactly two points. So number must be 0 or 1.
      if (Compare.ZR(newVector.X) && Compare.ZR(newVector.Y) && rebars.Count > 1 && shapePointList.Count == 2)
      {
        var rebar2 = rebars[1] as Tekla.Structures.Model.RebarGeometry;
        ArrayList points2 = rebar2.Shape.Points;
        var point3 = shapePointList[number] as Point;
        // The second rebar's shape needs a point at the same index as the first.
        var point2 = points2[number] as Point;
        double length = 1000.0;
        var vector = new Vector(point2 - point3);
        vector.Z = 0.0;
        // Turning (x, y) into (y, -x) rotates the plan offset by -90 degrees. Example: point3
        // (0,0,0) and point2 (0,200,0) give (0,200,0), then (200,0,0), then (1000,0,0) after
        // normalizing and scaling by 1000.
        newVector = new Vector(vector.Y, -vector.X, 0.0);
        newVector.Normalize();
        newVector = newVector * length;
      }
    }

    /// <summary>
    /// Get new customized points for rebar.
    /// </summary>
    /// <param name="rebarsPoints">rebarpoints</param>
    /// <param name="startRebarIndex">start rebar index</param>
    /// <param name="endRebarIndex">end rebar index</param>
    /// <param name="customPosition">custom position</param>
    /// <param name="startPoint">start point</param>
    /// <param name="endPoint">end point</param>
    /// <param name="createNormalVector">create normal vector</param>
    /// <returns>new customized points</returns>
    private List<Point> GetCustomizedRebarPoints(
      List<List<Point>> rebarsPoints, int startRebarIndex, int endRebarIndex, double customPosition, Point startPoint, Point endPoint, bool createNormalVector)
    {
      // If the first and last points of the first rebar are the same point then take the last but one point
      Point firstRebarFirstPoint = rebarsPoints[startRebarIndex][0];
      // A closed shape repeats its first point at the end, which would give a zero-length line.
      // The last-but-one point is used instead.
      Point firstRebarLastPoint = rebarsPoints[startRebarIndex][rebarsPoints[startRebarIndex].Count - 1];
      if (firstRebarFirstPoint.Equals(firstRebarLastPoint))
      {
        if (rebarsPoints[0].Count > 2)
        {
            firstRebarLastPoint = rebarsPoints[startRebarIndex][rebarsPoints[startRebarIndex].Count - 2];
        }
      }

      // Create line from start and last points of first rebar
      Line firstRebarLine = new Line(firstRebarFirstPoint, firstRebarLastPoint);
      Point endRebarPoint = new Point(rebarsPoints[endRebarIndex][0]);

      // Get distance from first point of the last rebar to the line that was created using points of the first rebar
      double overallDistance = Distance.PointToLine(endRebarPoint, firstRebarLine);

      // Get the most remote from firstRebar the rebar and calculate distance from it to firstLine
      int longestRebarIndex = this.GetIndexOfLongestRebarFromList(rebarsPoints, startRebarIndex, endRebarIndex);

      // Get distance from first line to most remote rebar
      double longestRebarToStartLineDistance = Distance.PointToLine(rebarsPoints[longestRebarIndex][0], firstRebarLine);

      // Get the distance from firstLine where the new points will be present
      double newCalculatedDistance = overallDistance * customPosition;
      // This is the shift from the most remote rebar to the requested position. Example:
      // overallDistance 600 with customPosition 0.5 gives 300. With the longest rebar at 200, the
      // points move 100.
      double distance = newCalculatedDistance - longestRebarToStartLineDistance;

      // Create line from user selected points
      Line userDrawedVectorLine = new Line(startPoint, endPoint);

      // Create new vector for rebar points. It will be normal or not normal vector
      Vector newVector;
      // The normal is the picked direction turned +90 degrees in XY, with Z kept.
      if (createNormalVector)
      {
        // Creating normal vector
        newVector = new Vector(-userDrawedVectorLine.Direction.Y, userDrawedVectorLine.Direction.X, userDrawedVectorLine.Direction.Z);
      }
      else
      {
        // Creating same vector
        newVector = userDrawedVectorLine.Direction;
      }

      newVector.Normalize(distance);

      // Creating new points
      List<Point> newCustomizedRebarPoint = new List<Point>();
      List<Point> longestRebarPointsList = rebarsPoints[longestRebarIndex];
      for (int index = 0; index < longestRebarPointsList.Count; index++)
      {
        // Each point is copied first because Translate moves the point in place. The source rebar
        // points stay unchanged.
        Point newRebarPoint = new Point(longestRebarPointsList[index].X, longestRebarPointsList[index].Y, longestRebarPointsList[index].Z);
        newRebarPoint.Translate(newVector.X, newVector.Y, newVector.Z);
        newCustomizedRebarPoint.Add(newRebarPoint);
      }

      return newCustomizedRebarPoint;
    }

    /// <summary>
    /// Full the three parameters in DrawingMarksCreator class
    /// </summary>
    /// <param name="drawingMark">main marks</param>
    /// <param name="markExtra">extra marks</param>
    /// <param name="textStandard">text standard</param>
    /// <param name="createExtraMark">info where place mark</param>
    /// <param name="rowDistance">distance between marks</param>
    /// <returns>marks to view</returns>
    private DrawingMarksCreator GetDrawingMarksCreator(
        DrawingMark drawingMark, DrawingMark markExtra, string textStandard, int createExtraMark, double rowDistance)
    {
      // Returns null when the main mark is missing or has zero height, so callers must check for
      // null.
      DrawingMarksCreator drawingMarks = null;
      if (drawingMark != null && Compare.GT(drawingMark.TotalSize.Height, 0.0))
      {
        drawingMarks = new DrawingMarksCreator(drawingMark, textStandard, this.view, rowDistance);
        if (markExtra != null && Compare.GT(markExtra.TotalSize.Height, 0.0) && createExtraMark > 0)
        {
          // createExtraMark 1 places the extra mark before the main mark. Any other positive value
          // places it behind. Zero or less adds no extra mark.
          if (createExtraMark == 1)
          {
            drawingMarks.AddDrawingMark(markExtra, DrawingMarksCreator.DrawingMarkPosition.BeforeMainMark);
          }
          else
          {
            drawingMarks.AddDrawingMark(markExtra, DrawingMarksCreator.DrawingMarkPosition.BehindMainMark);
          }
        }
      }

      return drawingMarks;
    }

    /// <summary>
    /// Length here is the straight distance between the first and last points, not the bent length,
    /// so a closed shape scores 0. endRebarIndex is excluded. Ties keep the earlier index because
    /// the test is strict. If startRebarIndex is not below endRebarIndex, startRebarIndex is
    /// returned.
    /// </summary>
    private int GetIndexOfLongestRebarFromList(List<List<Point>> rebarPointList, int startRebarIndex, int endRebarIndex)
    {
      double maxLength = Double.MinValue;
      int longestLineIndex = startRebarIndex;
      for (int line = startRebarIndex; line < endRebarIndex; line++)
      {
        double length = Distance.PointToPoint(rebarPointList[line][0], rebarPointList[line][rebarPointList[line].Count - 1]);

        if (length > maxLength)
        {
          longestLineIndex = line;
          maxLength = length;
        }
      }

      return longestLineIndex;
    }

    /// <summary>
    /// returns the longest size of mark
    /// </summary>
    /// <param name="rowDistance">distance</param>
    /// <returns>size of mark</returns>
    private double GetMaxMarkSize(double rowDistance, out double endHeight, out double endWidth)
    {
      // Heights of MarksUp and MarksEnd are summed, while the end width is the widest entry. Gaps
      // of rowDistance go between rows only. Example: heights 10, 12 and 10 with rowDistance 5
      // give 32 + 2 × 5 = 42. A missing MarksUp or MarksEnd counts 0. An empty list returns 0
      // for all three values.
      double markSize = 0.0;
      endHeight = 0.0;
      endWidth = 0.0;
      bool calculateRefPoints = true;
      for (int i = 0; i < this.resultList.Count; i++)
      {
        markSize = markSize + (this.resultList[i].MarksUp?.TotalSize.Height ?? 0.0);

        // Reference points are calculated only for the first entry; later entries call GetSize
        // with false.
        if (this.resultList[i].MarksEnd != null)
        {
          this.resultList[i].MarksEnd.GetSize(calculateRefPoints);
          endHeight = endHeight + this.resultList[i].MarksEnd.TotalSize.Height;
          if (Compare.GT(this.resultList[i].MarksEnd.TotalSize.Width, endWidth))
          {
            endWidth = this.resultList[i].MarksEnd.TotalSize.Width;
          }
        }

        calculateRefPoints = false;
      }

      if (this.resultList.Count > 1)
      {
        markSize = markSize + ((this.resultList.Count - 1) * rowDistance);
        endHeight = endHeight + ((this.resultList.Count - 1) * rowDistance);
      }

      return markSize;
    }

    /// <summary>
    /// Mark size calculation
    /// </summary>
    /// <returns>mark size</returns>
    private double GetMaxMarkTextLength()
    {
      // Returns the widest up or down mark, or 0 for an empty list. The widths are not reset per
      // row, so a row without a mark repeats the previous row's width, which cannot change a
      // maximum.
      double maxMarkTextLenght = 0.0;
      double upMarkLen = 0.0;
      double downMarkLen = 0.0;

      List<MarkObject> resultList = this.resultList;
      for (int i = 0; i < resultList.Count; i++)
      {
        if (resultList[i].MarksUp != null && resultList[i].MarksUp.TotalSize.Width > 0.0)
        {
          upMarkLen = resultList[i].MarksUp.TotalSize.Width;
        }

        if (resultList[i].MarksDown != null && resultList[i].MarksDown.TotalSize.Width > 0.0)
        {
          downMarkLen = resultList[i].MarksDown.TotalSize.Width;
        }

        if (Compare.GT(downMarkLen, maxMarkTextLenght))
        {
          maxMarkTextLenght = downMarkLen;
        }

        if (Compare.GT(upMarkLen, maxMarkTextLenght))
        {
          maxMarkTextLenght = upMarkLen;
        }
      }

      return maxMarkTextLenght;
    }

    /// <summary>
    /// Calculate the nearest point in the given direction
    /// </summary>
    /// <param name="startScanPoint">start scann point</param>
    /// <param name="scanVector">scann vector</param>
    /// <param name="shapePoints">shape points</param>
    /// <returns>nearest point</returns>
    private Point GetNearestPointInDirrection(Point startScanPoint, Vector scanVector, ArrayList shapePoints)
    {
      // Returns null if any argument is null. A point at zero plan distance from the start is used
      // only when no farther point was found.
      Point nearestPointInDirection = null;
      Point nearestPointInReverseDirection = null;
      if (startScanPoint != null && scanVector != null && shapePoints != null)
      {
        double distanceMP = double.MaxValue;
        double distanceMPReverseDirection = double.MinValue;
        foreach (Point point in shapePoints)
        {
          double distance = Geo.GetDistanceBeetveenTwoPoints2D(startScanPoint, point);
          if (distance > 0)
          {
            if (distance < distanceMP)
            {
              distanceMP = distance;
              nearestPointInDirection = point;
            }
          }
          else
          {
            if (distance > distanceMPReverseDirection)
            {
              distanceMPReverseDirection = distance;
              nearestPointInReverseDirection = point;
            }
          }
        }

        if (nearestPointInDirection == null)
        {
          nearestPointInDirection = nearestPointInReverseDirection;
        }
      }

      return nearestPointInDirection;
    }

    /// <summary>
    /// Calculate the nearest point from two given points
    /// </summary>
    /// <param name="point1">first point</param>
    /// <param name="point2">second point</param>
    /// <param name="origin">origin point</param>
    /// <param name="vector">vector</param>
    /// <returns>nearest point</returns>
    private Point GetNearestPointOnRebar(Point point1, Point point2, Point origin, ref Vector vector)
    {
      // Both given points get Z set to 0 in place, so the caller's points change. The nearer
      // endpoint is returned, and point1 wins a tie. vector runs from the returned point toward
      // the other endpoint.
      point1.Z = 0.0;
      point2.Z = 0.0;
      Point retPoint;
      double distanceMP1 = Distance.PointToPoint(origin, point1);
      double distanceMP2 = Distance.PointToPoint(origin, point2);
      if (Compare.LE(distanceMP1, distanceMP2))
      {
        retPoint = point1; 
        vector = new Vector(point2 - point1);
      }
      else
      {
        retPoint = point2;
        vector = new Vector(point1 - point2);
      }

      return retPoint;
    }

    /// <summary>
    /// The number of rebars in rebar.
    /// </summary>
    /// <param name="rebarGroup">rebar group object</param>
    /// <param name="pointOne">selected last point</param>
    /// <returns>number of rebar.</returns>
    private int GetRebarNumber(Tekla.Structures.Model.Reinforcement rebarGroup, Point pointOne)
    {
      // Returns the index j of the segment j to j+1 of the first rebar's shape that lies nearest
      // the picked point in plan. A null pick is treated as the origin. Returns 0 when no segment
      // qualifies.
      int rebarNumber = 0;
      double distanceMP;
      double minValue = Int32.MaxValue;

      Point point = pointOne;
      if (point == null)
      {
        point = new Point(0.0, 0.0, 0.0);
      }

      // point refers to pointOne, so the caller's point also gets Z set to 0.
      point.Z = 0.0;

      // Select loads the current model data before the geometries are read. At least one geometry
      // is expected.
      rebarGroup.Select();
      ArrayList rebarsGeometries = rebarGroup.GetRebarGeometries(false);

      var category = rebarsGeometries[0] as Model.RebarGeometry;
      if (category != null)
      {
        ArrayList points = category.Shape.Points;
        for (int j = 0; j < points.Count; j++)
        {
          if (j + 1 < points.Count)
          {
            Point point1 = new Point(points[j] as Point);
            Point point2 = new Point(points[j + 1] as Point);
            // Segments that are a single point in plan, such as vertical legs, are skipped. With
            // LE, the later segment wins a tie.
            if (Compare.NE(point1.Y, point2.Y) || Compare.NE(point1.X, point2.X))
            {
              point1.Z = 0.0;
              point2.Z = 0.0;
              distanceMP = Geo.GetDistancePointFromLine(point, new Line(point1, point2));

              if (Compare.LE(distanceMP, minValue))
              {
                minValue = distanceMP;
                rebarNumber = j;
              }
            }
          }
        }
      }

      return rebarNumber;
    }

    /// <summary>
    /// The number of longest rebar in from rebar collection.
    /// </summary>
    /// <param name="rebars">rebar collection</param>
    /// <param name="pointOne">selected last point</param>
    /// <param name="point3">third picked point</param>
    /// <returns>number of longest rebar from rebar collection</returns>
    private int GetRebarNumber(ArrayList rebars, Point pointOne, Point point3)
    {
      // Segments parallel to the line from the picked point to point3 are ignored. Segments that
      // are a single point in plan are tracked on their own and used only when no other segment
      // qualified. Ties keep the earliest index.
      int rebarNumber = 0;
      int rebarNumber1 = 0;
      double distanceMP;
      double minValue = Int32.MaxValue;
      double minValue1 = int.MaxValue;

      Point point = pointOne;
      if (point == null)
      {
        point = new Point(0.0, 0.0, 0.0);
      }

      // point refers to pointOne, so the caller's point also gets Z set to 0.
      point.Z = 0.0;

      var category = rebars[0] as Tekla.Structures.Model.RebarGeometry;

      if (category != null)
      {
        ArrayList points = category.Shape.Points;
        for (int j = 0; j < points.Count; j++)
        {
          if (j + 1 < points.Count)
          {
            Point point1 = new Point(points[j] as Point);
            Point point2 = new Point(points[j + 1] as Point);
            if (!this.AreLinesParallel(new Tekla.Structures.Drawing.Line(this.view, point, point3), new Tekla.Structures.Drawing.Line(this.view, point1, point2)))
            {
              if (Compare.NE(point1.Y, point2.Y) || Compare.NE(point1.X, point2.X))
              {
                point1.Z = 0.0;
                point2.Z = 0.0;

                distanceMP = Geo.GetDistancePointFromLine(point, new Line(point1, point2));

                if (Compare.LT(distanceMP, minValue))
                {
                  minValue = distanceMP;
                  rebarNumber = j;
                }
              }
              else
              {
                distanceMP = Geo.GetDistancePointFromLine(point, new Line(point1, point2));

                if (Compare.LT(distanceMP, minValue1))
                {
                  minValue1 = distanceMP;
                  rebarNumber1 = j;
                }
              }
            }
          }
        }

        // minValue still equals its start value only when no segment with a plan extent was found.
        if (Compare.EQ(minValue, int.MaxValue))
        {
          rebarNumber = rebarNumber1;
        }
      }

      return rebarNumber;
    }

    /// <summary>
    /// Get points from rebar.
    /// </summary>
    /// <param name="modelRebarGeometries">rebar geometries</param>
    /// <returns>collection of rebar points</returns>
    private List<List<Point>> GetRebarPoints(ArrayList modelRebarGeometries)
    {
      // Geometries with no points are left out, so list indexes can differ from geometry indexes.
      List<List<Point>> rebarList = new List<List<Point>>();
      for (int k = 0; k < modelRebarGeometries.Count; k++)
      {
        ArrayList points = ((Model.RebarGeometry)modelRebarGeometries[k]).Shape.Points;
        List<Point> lines = new List<Point>();

        for (int i = 0; i < points.Count; i++)
        {
          Point p1 = (Point)points[i];

          lines.Add(p1);
        }

        if (lines.Count > 0)
        {
          rebarList.Add(lines);
        }
      }

      return rebarList;
    }

    /// <summary>
    /// Returns the rebar direction vector.
    /// </summary>
    /// <returns> rebar vector.</returns>
    private Vector GetRebarVector(Tekla.Structures.Model.Reinforcement rebarGroup, ref int number)
    {
      // Finds the longest segment of the first rebar that is neither parallel nor opposite to
      // segment number, and writes its index back to number. If there is none, it returns null and
      // number is unchanged. number + 1 must be a valid point index.
      double distanceMp;
      double maxDistanceMp = -1.0;
      int maxIndex = number;

      rebarGroup.Select();
      ArrayList rebarGeometries = rebarGroup.GetRebarGeometries(false);
      Vector maxVector = null;
      Vector vector;
      var category = rebarGeometries[0] as Tekla.Structures.Model.RebarGeometry;

      if (category != null)
      {
        ArrayList points = category.Shape.Points;

        vector = new Vector(((Point)points[number + 1]) - ((Point)points[number]));
        vector.Normalize();

        for (int j = 0; j < points.Count; j++)
        {
          if (j + 1 < points.Count && Compare.NE(j, number))
          {
            Point point1 = new Point(points[j] as Point);
            Point point2 = new Point(points[j + 1] as Point);

            distanceMp = Distance.PointToPoint(point1, point2);
            Vector vertorTemp = new Vector(point2 - point1);
            vertorTemp.Normalize();
            if (Compare.GT(distanceMp, maxDistanceMp) && !Point.AreEqual(vector, vertorTemp) && !Point.AreEqual(vector, vertorTemp * -1.0))
            {
              maxDistanceMp = distanceMp;
              maxVector = new Vector(vertorTemp);
              maxIndex = j;
            }
          }
        }
      }

      number = maxIndex;
      return maxVector;
    }

    /// <summary>
    /// Calculates the angle of the symbol
    /// </summary>
    private void GetSymbolAngle()
    {
      // Sets symbolAngle in degrees from line2. Asin of rise over length gives 0 to 90. Example:
      // start (0,0), end (-3,4) gives asin(4/5) = 53.13; start X is greater, so 360 - 53.13 =
      // 306.87. A horizontal line gives 0 and a vertical one gives 90 in either direction.
      Point point = this.line2.StartPoint;
      Point point2 = this.line2.EndPoint;
      Point point3 = new Point(point2.X, point.Y, 0.00);
      {
        if (Compare.NE(point2.Y, point.Y))
        {
          // physical distance
          if (Compare.NE(point2.X, point.X))
          {
            symbolAngle = Math.Asin(Distance.PointToPoint(point2, point3) / Distance.PointToPoint(point, point2));
            symbolAngle = symbolAngle * 180 / Math.PI;
            if (Compare.GT(point.X, point2.X))
            {
              symbolAngle = 360 - symbolAngle;
            }

            if (Compare.GT(point.Y, point2.Y))
            {
              symbolAngle *= -1;
            }
          }
          else
          {
            symbolAngle = 90;
          }
        }
        else
        {
          symbolAngle = 0;
        }
      }
    }

    /// <summary>
    /// Get visible rebar positions from rebarGroup
    /// </summary>
    /// <param name="rebarCount">rebar count in rebar group</param>
    /// <param name="currentVisibility">current visibility</param>
    /// <param name="invertVector">vector invert</param>
    /// <returns>collection with positions for visible rebars</returns>
    private List<int> GetVisibleRebarPositionsFromReinforcementGroup(int rebarCount, ReinforcementBase.ReinforcementVisibilityTypes currentVisibility, bool invertVector)
    {
      // Positions run from 0 to rebarCount inclusive, so All returns rebarCount + 1 entries.
      // invertVector mirrors position i to rebarCount - i. Any other visibility type returns an
      // empty list.
      List<int> toReturn = new List<int>();

      // If all rebars are visible
      if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.All)
      {
        // Add all rebar positions
        for (int i = 0; i < rebarCount + 1; i++)
        {
          toReturn.Add(i);
        }
      }
      else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.First)
      {
        if (!invertVector)
        {
          toReturn.Add(0);
        }
        else
        {
          toReturn.Add(rebarCount);
        }
      }
      else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.Last)
      {
        if (!invertVector)
        {
          toReturn.Add(rebarCount);
        }
        else
        {
          toReturn.Add(0);
        }
      }
      else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.FirstAndLast)
      {
        toReturn.Add(0);
        toReturn.Add(rebarCount);
      }
      else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.OneInTheMiddle)
      {
        // The middle position is 35 percent of the count, rounded down. Example: rebarCount 10
        // gives 3, or 7 when inverted. TwoInTheMiddle gives 3 and 4, or 6 and 7 when inverted.
        int leftyPosition = (int)(rebarCount * 0.35);
        if (invertVector)
        {
          leftyPosition = rebarCount - leftyPosition;
        }

        toReturn.Add(leftyPosition);
      }
      else if (currentVisibility == ReinforcementBase.ReinforcementVisibilityTypes.TwoInTheMiddle)
      {
        int rightyPosition = (int)(rebarCount * 0.35);
        if (!invertVector)
        {
          toReturn.Add(rightyPosition);
          toReturn.Add(rightyPosition + 1);
        }
        else
        {
          rightyPosition = rebarCount - rightyPosition;
          toReturn.Add(rightyPosition - 1);
          toReturn.Add(rightyPosition);
        }
      }

      return toReturn;
    }

    /// <summary>
    /// Computer vector has same direction as vector created from two the given points
    /// </summary>
    /// <param name="point1">first point</param>
    /// <param name="point2">second point</param>
    /// <param name="computePoint">the third point</param>
    /// <returns>choice of direction</returns>
    private int HasVectorGoodDirection(Point point1, Point point2, Point computePoint)
    {
      // Projects computePoint onto the direction from point1 to point2. Returns 1 when it lies at
      // or beyond point2, otherwise -1. The callers use this sign to flip the short end of the
      // line. Example: point1 (0,0), point2 (10,0) and computePoint (12,0) give 1; (8,0) gives -1.
      int toReturn = -1;
      Vector vec = new Vector(point2 - point1);
      vec = vec.GetNormal();

      double baseLong = Distance.PointToPoint(point1, point2);

      double longVector1 = vec.Dot(new Vector(computePoint - point1));

      if (Compare.GE(longVector1, baseLong))
      {
        toReturn = 1;
      }

      return toReturn;
    }

    /// <summary>
    /// Check is there line in list with line segments
    /// </summary>
    /// <param name="line">line which will be checked</param>
    /// <returns>true when line is in list, false when not</returns>
    private bool IsLineInList(Tekla.Structures.Drawing.Line line)
    {
      // LineList entries are treated as origin plus direction. Direction must therefore hold the
      // full segment, not a unit vector. The comparison ignores Z.
      bool lineInList = false;
      LineSegment lineOne = new LineSegment(line.StartPoint, line.EndPoint);
      if (this.LineList != null && this.LineList.Count > 0)
      {
        for (int i = 0; i < this.LineList.Count && !lineInList; i++)
        {
          if (Geo.CompareTwoLinesSegment2D(lineOne, new LineSegment(this.LineList[i].Origin, this.LineList[i].Origin + this.LineList[i].Direction)))
          {
            lineInList = true;
          }
        }
      }

      return lineInList;
    }

    /// <summary>
    /// Point is in point list
    /// </summary>
    /// <param name="point">the given point</param>
    /// <returns>is point in list</returns>
    private bool IsPointInList(Point point)
    {
      return this.IsPointInList(point, this.listPoint, false);
    }

    /// <summary>
    /// Point is in the list
    /// </summary>
    /// <param name="point">the given point</param>
    /// <param name="pointList">list of points</param>
    /// <param name="controlZ">do you want compare Z</param>
    /// <returns>Point is in point list</returns>
    private bool IsPointInList(Point point, List<Point> pointList, bool controlZ)
    {
      // X and Y are always compared within tolerance; Z is compared only when controlZ is set. A
      // null or empty list gives false.
      bool Vector = false;
      if (pointList != null && pointList.Count > 0)
      {
        for (int i = 0; i < pointList.Count && !Vector; i++)
        {
          if (Compare.EQ(pointList[i].X, point.X) && Compare.EQ(pointList[i].Y, point.Y))
          {
            if ((controlZ && Compare.EQ(pointList[i].Z, point.Z)) || !controlZ)
            {
              Vector = true;
            }
          }
        }
      }

      return Vector;
    }

    /// <summary>
    /// create instance for line and symbol.
    /// </summary>
    /// <param name="intersect">common point </param>
    /// <param name="visible">is rebar visible</param>
    /// <param name="rebarSolid">part solid</param>
    /// <param name="rebarPoint">last origin point</param>
    /// <param name="newRebarVector">rebar vector</param>
    /// <returns>line and symbol</returns>
    private LineAndSymbol LineAndSymbolCalculation(Point intersect, bool visible, Model.Solid rebarSolid, Point rebarPoint, Vector newRebarVector)
    {
      LineAndSymbol lAS = new LineAndSymbol();
      SmallLineOption option = SmallLineOption.NoLineNoSymbol;

      int goodVectorDirection = 1;
      double lineLengthBig;
      double lineLengthSmall;
      Point point = new Point();
      Vector vsmall = new Vector(newRebarVector);
      lAS.Point = intersect;
      // lAS.Point and intersect are the same object, so intersect also has Z set to 0 for the rest
      // of this method.
      lAS.Point.Z = 0.00;
      lAS.Visible = visible;
      lAS.LineSegment = null;

      if (visible)
      {
        option = this.Data.SmallLineOptionVisualized;
        lineLengthBig = this.Data.LineLengthBigVisualized;
        lineLengthSmall = this.Data.LineLengthSmallVisualized;
      }
      else
      {
        option = this.Data.SmallLineOptionNotVisualized;
        lineLengthBig = this.Data.LineLengthBigNotVisualized;
        lineLengthSmall = this.Data.LineLengthSmallNotVisualized;
      }

      // When the rebar vector is zero, use the direction from the intersection to the rebar point
      if (Geo.CompareTwoPoints2D(new Vector(newRebarVector), new Point(0, 0, 0)))
      {
        vsmall = new Vector(rebarPoint - intersect);
      }

      vsmall.Z = 0.0;
      vsmall.Normalize();
      // Only one of the three line branches below can match a given option. NoLineNoSymbol leaves
      // LineSegment null.
      if (option == SmallLineOption.NoLineNoSymbol || option == SmallLineOption.FromLineNoSymbol || option == SmallLineOption.FromPartNoSymbol || option == SmallLineOption.FromRebarNoSymbol)
      {
        lAS.DrawSymbol = false;
      }
      else
      {
        lAS.DrawSymbol = true;
      }

      if (option == SmallLineOption.FromPartNoSymbol || option == SmallLineOption.FromPartWithSymbol)
      {
        // A segment 10000 long on each side of the intersection is used to hit the part solid.
        double largeDouble = 10000.0;
        ArrayList arrayListIntersect = rebarSolid.Intersect(new LineSegment(new Point(intersect - vsmall * largeDouble), new Point(intersect + vsmall * largeDouble)));
        if (arrayListIntersect != null && arrayListIntersect.Count > 0)
        {
          point = this.GetNearestPointInDirrection(intersect, vsmall, arrayListIntersect);
          if (point != null)
          {
            // The line starts lineLengthBig back from the solid face found. The short end beyond
            // the intersection is flipped when the face lies past it.
            Point pointSmall = new Point(point - vsmall * lineLengthBig);
            point.Z = 0;
            goodVectorDirection = this.HasVectorGoodDirection(pointSmall, intersect, new Point(intersect - (vsmall * lineLengthSmall)));
            lAS.LineSegment = new LineSegment(pointSmall, new Point(intersect - (vsmall * lineLengthSmall * goodVectorDirection)));
          }
        }
      }

      if (option == SmallLineOption.FromLineNoSymbol || option == SmallLineOption.FromLineWithSymbol)
      {
        lAS.LineSegment = new LineSegment(new Point(intersect + vsmall * lineLengthBig), new Point(intersect - (vsmall * lineLengthSmall)));
      }

      if (option == SmallLineOption.FromRebarNoSymbol || option == SmallLineOption.FromRebarWithSymbol)
      {
        Point pointSmall = new Point(rebarPoint - vsmall * lineLengthBig);
        goodVectorDirection = this.HasVectorGoodDirection(pointSmall, intersect, new Point(intersect - (vsmall * lineLengthSmall)));
        lAS.LineSegment = new LineSegment(pointSmall, new Point(intersect - (vsmall * lineLengthSmall * goodVectorDirection)));
      }

      return lAS;
    }

    /// <summary>
    /// remove equal points and mark only with the same point only visible label.
    /// </summary>
    /// <param name="lineAndSymbolList">line and symbol collection</param>
    private void RemoveEqualPointFromList(ref List<LineAndSymbol> lineAndSymbolList)
    {
      // Keeps one entry per plan position, in first-seen order. A later visible entry replaces a
      // kept entry that is not visible. pointList and temp are filled together, so their indexes
      // match.
      List<Point> pointList = new List<Point>();
      List<LineAndSymbol> temp = new List<LineAndSymbol>();
      for (int index = 0; index < lineAndSymbolList.Count; index++)
      {
        if (!this.IsPointInList(lineAndSymbolList[index].Point, pointList, false))
        {
          pointList.Add(lineAndSymbolList[index].Point);
          temp.Add(lineAndSymbolList[index]);
        }
        else
        {
          if (lineAndSymbolList[index].Visible)
          {
            if (!temp[pointList.IndexOf(lineAndSymbolList[index].Point)].Visible)
            {
              temp[pointList.IndexOf(lineAndSymbolList[index].Point)] = lineAndSymbolList[index];
            }
          }
        }
      }

      lineAndSymbolList = temp;
    }
    #endregion

  }

  #endregion
}
