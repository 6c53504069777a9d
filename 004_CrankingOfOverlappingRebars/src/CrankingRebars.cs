using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using cs_net_lib;
using Line = Tekla.Structures.Drawing.Line;
using Model = Tekla.Structures.Model.Model;
using ModelObject = Tekla.Structures.Drawing.ModelObject;
using Part = Tekla.Structures.Model.Part;
using Polygon = Tekla.Structures.Model.Polygon;

namespace CrankingOfOverlappingRebars
{
  /// <summary>
  /// The only instance state is dataEntities, and every method reads its settings from it, so
  /// DataEntities must be assigned before CreateHooks or
  /// GetCollisionsFlagsBetweenLineSegmentsOfRebars is called.
  /// </summary>
  public class CrankingRebars
  {
    /// <summary>
    /// Backing store for DataEntities; GetRebarGeometries passes this field straight into each
    /// RebarGeometry.
    /// </summary>
    private DataEntities dataEntities;
    #region (get/set)

    /// <summary>
    /// The setter also assigns Tools.DataEntities, so the static helpers used during marking and
    /// drawing see the same settings object; writing the field directly would leave Tools on an
    /// older object.
    /// </summary>
    public DataEntities DataEntities
    {
      get { return dataEntities; }
      set 
      { 
        dataEntities = value;
        Tools.DataEntities = value;
      }
    }
    /// <summary>
    /// Fixed height of the symbols drawn at straight bar ends. It is paired with the width of 40
    /// below, and both are passed on to Tools.GetSymbolHookOnRebarEndType.
    /// </summary>
    public int HookAtStraightEndSymbolHeight
    {
      get
      {
        return 20;
      }
    }
    public int HookAtStraightEndSymbolWidth
    {
      get
      {
        return 40;
      }
    }
    /// <summary>
    /// Width value handed to every line-drawing call in this class.
    /// </summary>
    public double RebarPaintingLineWidth
    {
      get
      {
        return 2;
      }
    }
    /// <summary>
    /// Share of the text font height used to lift the cranking-length label off the crank;
    /// PlaceTextCrankingLengthToHook has a worked value.
    /// </summary>
    public double ScaleHeightResizerConstant
    {
      get
      {
        return 0.65;
      }
    }
    #endregion

    #region (public metods)
    /// <summary>
    /// Does nothing unless both drawing reinforcements are set. Otherwise it runs the whole
    /// detect-and-draw sequence inside the view's coordinate system and puts the caller's work
    /// plane back at the end.
    /// </summary>
    public void CreateHooks()
    {
      if (DataEntities.FirstReinforcement != null && DataEntities.SecondReinforcement != null)
      {
        // Kept so that the caller's work plane can be restored once all geometry has been built
        // and drawn.
        TransformationPlane currentWorkPlane = DataEntities.Model.GetWorkPlaneHandler().GetCurrentTransformationPlane();
        // Sets the global plane before applying the view's display system. From here on, all model
        // coordinates, including those read by the RebarGeometry objects, are expressed in the
        // view's system.
        DataEntities.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(new TransformationPlane());

        CoordinateSystem coordinateSystem = DataEntities.View.DisplayCoordinateSystem;
        TransformationPlane transformPlane = new TransformationPlane(coordinateSystem);
        DataEntities.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(transformPlane);

        // Select loads the drawing bars' current properties before their attributes, such as
        // representation and colour, are read later.
        DataEntities.FirstReinforcement.Select();
        DataEntities.SecondReinforcement.Select();

        // GetRebarGeometries adds one geometry for each model reinforcement that is set, so the
        // list ends up with 0, 1 or 2 items.
        List<RebarGeometry> rebarGeometries = new List<RebarGeometry>();
        GetRebarGeometries(ref rebarGeometries);
        // Work goes on only when both geometries exist; index 0 is then the first bar and index 1
        // the second.
        if (rebarGeometries.Count == 2)
        {
          // The order matters. MarkCollisionsBetweenRebars fills the HookInfo lists that
          // DrawRebarHooks reads, and DrawRebarHooks sets the LinesegmentToPlaceText that
          // DrawCrankingLengthText needs.
          MarkCollisionsBetweenRebars(rebarGeometries[0], rebarGeometries[1]);
          DrawRebarHooks(rebarGeometries);
          DrawCrankingLengthText(rebarGeometries);
        }
        // The plane is restored only on the path where it was changed; the null check around this
        // block skips both.
        DataEntities.Model.GetWorkPlaneHandler().SetCurrentTransformationPlane(currentWorkPlane);
      }
    }
    /// <summary>
    /// Atgriež flagus, kas iedala gareniskos stieņu kolīziju veidus
    /// </summary>
    /// <param name="lineSegmentFirst">otrada stieņa nominālā linija</param>
    /// <param name="lineSegmentSecond">ab stieņa nominālā linija</param>
    /// <param name="firstSegmentDiameter">otrada stieņa diametrs</param>
    /// <param name="secondSegmentDiameter">ab stieņa diametrs</param>
    /// <param name="isHookAtFirstStart">flags: vai liece pie sākuma 1. nominālās linijas</param>
    /// <param name="isHookAtFirstEnd">flags: vai liece pie beigām 1. nominālās linijas</param>
    /// <param name="isHookAtSecondStart">flags: vai liece pie sākuma 2. nominālās linijas</param>
    /// <param name="isHookAtSecondEnd">flags: vai liece pie beigām 2. nominālās linijas</param>
    /// <param name="intersectsDistance">Atstatums līdz krustojumam</param>
    /// <param name="isFirst2PointRebar">vai pirmais stienis ir ar 2 punktiem</param>
    /// <param name="isSecond2PointRebar">vai otrais stienis ir ar 2 punktiem</param>
    /// <param name="distanceTolerance">pieļāujamā novirze attālumam starp stieņiem</param>
    /// <param name="verticalDistance">maksīmālais konstatēts vertikālais attālums starp lokiem</param>
    /// <param name="collisionArea">aplūkojamās bināra zona</param>
    /// <param name="placeArea">izlocīšanas zona</param>
    public bool GetCollisionsFlagsBetweenLineSegmentsOfRebars(LineSegment lineSegmentFirst,
      LineSegment lineSegmentSecond, double firstSegmentDiameter, double secondSegmentDiameter, 
      ref bool isHookAtFirstStart, ref bool isHookAtFirstEnd, ref bool isHookAtSecondStart, ref bool isHookAtSecondEnd,
      ref double intersectsDistance, bool isFirst2PointRebar, bool isSecond2PointRebar, double distanceTolerance, ref double verticalDistance,
      ref Polygon collisionArea, ref Polygon placeArea, CrackingConstants.RebarWithHookTypes hookAtRebar)
    {
      // The result is the OR of the four hook flags at the end. When either drawing reinforcement
      // is null the flags are not reset, so the result reflects whatever values the caller passed
      // in.
      bool result = false;
      if (DataEntities.FirstReinforcement != null && DataEntities.SecondReinforcement != null)
      {
        // Resetting here keeps flags from an earlier call from leaking into this one;
        // GetMarksCollisionRebarGeometry reuses the same flag variables across several calls.
        isHookAtFirstStart = false;
        isHookAtFirstEnd = false;
        isHookAtSecondStart = false;
        isHookAtSecondEnd = false;
        intersectsDistance = 0;
        bool isFirstReoLineSwaped = false;
        bool isSecondReoLineSwaped = false;

        double yFirstBeforeIntersects = 0;
        double ySecondAfterIntersects = 0;
        double ySecondBeforeIntersects = 0;
        // The constructor makes new point objects, so the points handed to planeSetter are
        // separate from the caller's segment points. The caller's points are read again later as
        // lineSegmentFirst.Point1 and similar.
        Point firstLineSegmPointStart = new Point(lineSegmentFirst.Point1);
        Point firstLineSegmPointEnd = new Point(lineSegmentFirst.Point2);
        Point secondLineSegmPointStart = new Point(lineSegmentSecond.Point1);
        Point secondLineSegmPointEnd = new Point(lineSegmentSecond.Point2);
        Vector firstLineSegmentVector = new Vector(firstLineSegmPointEnd - firstLineSegmPointStart);
        // Rotates the first segment's direction 90 degrees counterclockwise in XY and keeps Z; the
        // result becomes the Y axis of the local system below.
        Vector firstLineSegmentVectorInDirrection90Grad = new Vector(-firstLineSegmentVector.Y, firstLineSegmentVector.X, firstLineSegmentVector.Z);
        Point firstRebarPointStart = new Point();
        Point firstRebarPointEnd = new Point();
        Point topRebarPointStart = new Point();
        Point topRebarPointEnd = new Point();

        bool isSetPlaneBegined = false;
        // The plane this object begins is closed with End on every exit path below;
        // isSetPlaneBegined records whether that End is still owed.
        SetPlane planeSetter = new SetPlane(new Model());

        #region Build plane, fill points

        planeSetter.AddPoints(new Point[] { firstLineSegmPointStart, firstLineSegmPointEnd, secondLineSegmPointStart,
                                            secondLineSegmPointEnd });
        // Local system: origin at the first segment's start, X along the first segment, Y along
        // its 90-degree rotation.
        CoordinateSystem coordinateSystem = new CoordinateSystem(firstLineSegmPointStart, firstLineSegmentVector, firstLineSegmentVectorInDirrection90Grad);
        planeSetter.Begin(coordinateSystem);
        isSetPlaneBegined = true;


        // (1,0,0) is the local X axis, so these dot products read each point's position along the
        // first segment. The 'y' in the variable names is that along-axis coordinate.
        Vector coordinateSystemCenterToOXIntersectionVector = new Vector(1, 0, 0);
        yFirstBeforeIntersects = coordinateSystemCenterToOXIntersectionVector.GetNormal().Dot(new Vector(firstLineSegmPointStart));
        ySecondBeforeIntersects = coordinateSystemCenterToOXIntersectionVector.GetNormal().Dot(new Vector(secondLineSegmPointStart));
        ySecondAfterIntersects = coordinateSystemCenterToOXIntersectionVector.GetNormal().Dot(new Vector(secondLineSegmPointEnd));

        // Projects the second segment onto the first segment's line: each end keeps its offset
        // along X and loses its sideways offset. Example: a first segment from (0,0) to (1000,0)
        // and a second from (600,30) to (1400,30) give a projected segment from (600,0) to
        // (1400,0).
        Point xLineSegmPointStart = firstLineSegmPointStart + (Point)(coordinateSystemCenterToOXIntersectionVector.GetNormal() * (ySecondBeforeIntersects - yFirstBeforeIntersects));
        Point xLineSegmPointEnd = firstLineSegmPointStart + (Point)(coordinateSystemCenterToOXIntersectionVector.GetNormal() * (ySecondAfterIntersects - yFirstBeforeIntersects));
        LineSegment lineSegmentSecondInXPlane = new LineSegment(xLineSegmPointStart, xLineSegmPointEnd);

        #endregion

        // If the projection has the same two points as the first segment, in either order, the
        // pair is rejected with all flags false.
        if (TwoLineSegmentsEqual(new LineSegment(firstLineSegmPointStart, firstLineSegmPointEnd), lineSegmentSecondInXPlane))
        {
          planeSetter.End();
          return result;
        }

        firstRebarPointStart = new Point(firstLineSegmPointStart);
        firstRebarPointEnd = new Point(firstLineSegmPointEnd);
        topRebarPointStart = new Point(lineSegmentSecondInXPlane.Point1);
        topRebarPointEnd = new Point(lineSegmentSecondInXPlane.Point2);

        // Both directions are normalised so that the angle depends only on orientation.
        Vector firstRebarPointEnd1to2PointVector = new Vector(firstRebarPointEnd - firstRebarPointStart);
        Vector topRebarPointEnd1to2PointVector = new Vector(topRebarPointEnd - topRebarPointStart);
        firstRebarPointEnd1to2PointVector.Normalize();
        topRebarPointEnd1to2PointVector.Normalize();

        double angle = firstRebarPointEnd1to2PointVector.GetAngleBetween(topRebarPointEnd1to2PointVector);

        // Adding 180 degrees and taking the remainder modulo 180 degrees maps both 0 and 180
        // degrees to a remainder of 0, so parallel and opposite directions pass the same test.
        angle += 180 * Constants.DEG_TO_RAD;
        double angleRest = angle % (180 * Constants.DEG_TO_RAD);

        // Only pairs whose remainder is within RebarGeometry.SINGLE_REBARS_ANGLE_DEVIATION are
        // examined further; other pairs fall through with all flags false.
        if (Math.Abs(angleRest) <= RebarGeometry.SINGLE_REBARS_ANGLE_DEVIATION)
        {
          List<Point> intersects2Points = new List<Point>();
          LineSegment firstRebarLineSegment = new LineSegment(firstLineSegmPointStart, firstLineSegmPointEnd);
          LineSegment secondRebarLineSegment = lineSegmentSecondInXPlane;
          // For the two collinear segments the intersection list holds the ends of their shared
          // stretch.
          cs_net_lib.Intersect.IntersectLineSegmentToLineSegment2D(firstRebarLineSegment, secondRebarLineSegment, ref intersects2Points, false);

          if (intersects2Points.Count > 0)
          {
            // Exactly two points means an overlap of some length; any other count leaves the flags
            // false.
            if (intersects2Points.Count == 2)
            {
              Point firstRebarIntersectPoint = null;
              Point secondRebarIntersectPoint = null;
              // Maps each overlap end back to the caller's original endpoint of whichever bar it
              // coincides with. An overlap end that lies inside a bar leaves that bar's point
              // null.
              foreach (Point intersectPoint in intersects2Points)
              {
                if (intersectPoint.Equals(firstLineSegmPointStart))
                  firstRebarIntersectPoint = lineSegmentFirst.Point1;
                else if (intersectPoint.Equals(firstLineSegmPointEnd))
                  firstRebarIntersectPoint = lineSegmentFirst.Point2;
                if (intersectPoint.Equals(lineSegmentSecondInXPlane.Point1))
                  secondRebarIntersectPoint = lineSegmentSecond.Point1;
                else if (intersectPoint.Equals(lineSegmentSecondInXPlane.Point2))
                  secondRebarIntersectPoint = lineSegmentSecond.Point2;
              }
              // Half of the larger diameter plus a small epsilon; diameters 16 and 12 give 8 plus
              // epsilon. The value is passed on to the gum and placing area polygons.
              double rebarDiameter = Math.Max(firstSegmentDiameter, secondSegmentDiameter);
              rebarDiameter *= 0.5;
              rebarDiameter += Constants.CS_EPSILON;
              // Stays at double.MaxValue when either bar has no endpoint on the overlap, so the
              // tolerance test below then fails.
              double verticalDistanceFromEdgesOfRebars = double.MaxValue;
              if (firstRebarIntersectPoint != (Point)null && secondRebarIntersectPoint != (Point)null)
              {
                // Sideways offset between the two matched endpoints, measured along the first
                // segment's perpendicular. It is also reported to the caller as verticalDistance.
                double firstRebarPointYValue = firstLineSegmentVectorInDirrection90Grad.GetNormal().Dot(new Vector(firstRebarIntersectPoint));
                double secondRebarPointYValue = firstLineSegmentVectorInDirrection90Grad.GetNormal().Dot(new Vector(secondRebarIntersectPoint));
                verticalDistanceFromEdgesOfRebars = Math.Abs(firstRebarPointYValue - secondRebarPointYValue);
                verticalDistance = verticalDistanceFromEdgesOfRebars;
              }

              // Bars further apart sideways than the absolute tolerance are not treated as
              // colliding. Example: an offset of 30 with a tolerance of 25 returns false with no
              // flags set.
              if (Compare.GT(verticalDistanceFromEdgesOfRebars, Math.Abs(distanceTolerance)))
              {
                planeSetter.End();
                return result;
              }
              // Direction from the first overlap point to the second. Both bars' endpoints are
              // ordered along it so that their start and end can be compared with the overlap
              // ends.
              Vector interProjPointsVector = new Vector(intersects2Points[1] - intersects2Points[0]);
              List<Point> firstRebarPointsList = new List<Point>();
              firstRebarPointsList.Add(firstLineSegmPointStart);
              firstRebarPointsList.Add(firstLineSegmPointEnd);
              // If the original start comes second after sorting, the bar runs against the overlap
              // direction, and the mapping below swaps its start and end flags.
              RebarGeometry.SortPointListByAxis(ref firstRebarPointsList, interProjPointsVector);
              if (firstLineSegmPointStart.Equals(firstRebarPointsList[1]))
              {
                isFirstReoLineSwaped = true;
              }
              //Arī pārveido otro stieņa koordinātes, lai tas arī ieietu kopējā stieņa procesa
              List<Point> secondRebarPointsList = new List<Point>();
              secondRebarPointsList.Add(lineSegmentSecondInXPlane.Point1);
              secondRebarPointsList.Add(lineSegmentSecondInXPlane.Point2);
              RebarGeometry.SortPointListByAxis(ref secondRebarPointsList, interProjPointsVector);
              if (lineSegmentSecondInXPlane.Point1.Equals(secondRebarPointsList[1]))
              {
                isSecondReoLineSwaped = true;
              }
              // Sorting the overlap ends along the same axis gives a fixed order.
              // intersectsDistance is the overlap length: 400 for overlap ends at 600 and 1000 in
              // the example above.
              RebarGeometry.SortPointListByAxis(ref intersects2Points, interProjPointsVector);
              intersectsDistance = Distance.PointToPoint(intersects2Points[0], intersects2Points[1]);
              // A bar endpoint lying on an overlap end, within CS_EPSILON, flags a hook at that
              // end. In the example, with a tolerance of at least 30, the first bar's end at 1000
              // and the second bar's start at 600 match, so isHookAtFirstEnd and
              // isHookAtSecondStart are set.
              foreach (Point pointIntersected in intersects2Points)
              {
                if (Compare.LE(Distance.PointToPoint(firstRebarPointsList[0], pointIntersected), Constants.CS_EPSILON))
                {
                  if (isFirstReoLineSwaped)
                    isHookAtFirstEnd = true;
                  else
                    isHookAtFirstStart = true;
                }
              }
              foreach (Point pointIntersected in intersects2Points)
              {
                if (Compare.LE(Distance.PointToPoint(firstRebarPointsList[1], pointIntersected), Constants.CS_EPSILON))
                {
                  if (isFirstReoLineSwaped)
                    isHookAtFirstStart = true;
                  else
                    isHookAtFirstEnd = true;
                }
              }
              // The same test for the second bar uses its projected points; the swap flag turns
              // the sorted order back into the bar's own start and end.
              foreach (Point pointIntersected in intersects2Points)
              {
                if (Compare.LE(Distance.PointToPoint(secondRebarPointsList[0], pointIntersected), Constants.CS_EPSILON))
                {
                  if (isSecondReoLineSwaped)
                    isHookAtSecondEnd = true;
                  else
                    isHookAtSecondStart = true;
                }
              }
              foreach (Point pointIntersected in intersects2Points)
              {
                if (Compare.LE(Distance.PointToPoint(secondRebarPointsList[1], pointIntersected), Constants.CS_EPSILON))
                {
                  if (isSecondReoLineSwaped)
                    isHookAtSecondStart = true;
                  else
                    isHookAtSecondEnd = true;
                }
              }
              //aizvieru plakni
              planeSetter.AddPoints(new Point[] { firstRebarPointStart, firstRebarPointEnd, topRebarPointStart, topRebarPointEnd });
              // Closed here on the success path, and the flag is cleared so that the block at the
              // end of the method does not call End a second time.
              planeSetter.End();
              isSetPlaneBegined = false;
              Vector rebarVectorFromEndPoint = null;
              bool isEndPointFromBegin = false;
              bool isVectorFromTopRebar = false;
              Point rebarEndPoint = new Point();
              LineSegment segmentLinetoGum = new LineSegment();

              //Dabūnu vektorus projekcijās uz otra stieņa
              if (hookAtRebar == CrackingConstants.RebarWithHookTypes.HookAtFirst)
              {
                rebarVectorFromEndPoint = new Vector(firstRebarPointEnd - firstRebarPointStart);
                rebarEndPoint = firstRebarPointStart;
                isEndPointFromBegin = true;
                segmentLinetoGum = new LineSegment(topRebarPointStart, topRebarPointEnd);
              }
              else if (hookAtRebar == CrackingConstants.RebarWithHookTypes.HookAtSecond)
              {
                rebarVectorFromEndPoint = new Vector(topRebarPointEnd - topRebarPointStart);
                rebarEndPoint = topRebarPointStart;
                isEndPointFromBegin = false;
                segmentLinetoGum = new LineSegment(firstRebarPointStart, firstRebarPointEnd);
              }
              // Vector from the hooked bar's start point to the other bar's segment, as returned
              // by Tools.GetVectorToLineSegment. Together with the perpendicular below, it sizes
              // the gum and placing areas.
              Vector pointToLineSegmentVector = Tools.GetVectorToLineSegment(rebarVectorFromEndPoint, rebarEndPoint, segmentLinetoGum.Point1, segmentLinetoGum.Point2);
              // Clockwise 90-degree rotation in XY of the hooked bar's direction, the opposite
              // turn from the one used for the local Y axis.
              Vector rebarXYRotatedVectorBy90Grad = new Vector(rebarVectorFromEndPoint.Y, -rebarVectorFromEndPoint.X, 0f);
              // Fills collisionArea and placeArea for the caller. These polygons may later be
              // shortened, are stored in HookInfo, and are used when gumming and redrawing.
              Tools.CreateGumAndPlacingAreaPolygon(firstLineSegmPointStart, firstLineSegmPointEnd, isEndPointFromBegin, firstSegmentDiameter, secondSegmentDiameter, pointToLineSegmentVector, rebarXYRotatedVectorBy90Grad, isVectorFromTopRebar, rebarDiameter, DataEntities.SpaceBetweenRebars, ref collisionArea, ref placeArea);
            }
          }
        }
        //aizvieru plakni
        if (isSetPlaneBegined)
        {
          planeSetter.End();
          isSetPlaneBegined = false;
        }
      }
      // Any single flag makes the result true.
      result |= isHookAtFirstStart;
      result |= isHookAtFirstEnd;
      result |= isHookAtSecondStart;
      result |= isHookAtSecondEnd;
      return result;
    }

    /// <summary>
    /// Returns the colour of the bar's visible lines, or black when no reinforcement is given.
    /// </summary>
    public DrawingColors GetDrawingColor(ReinforcementBase reinforcement)
    {
      DrawingColors color = DrawingColors.Black;
      if (reinforcement != null)
      {
        color = reinforcement.Attributes.VisibleLines.Color;
      }
      return color;
    }

    /// <summary>
    /// Maps the current distance unit to a code: millimetre 1, centimetre 2, metre 3, foot 4, inch
    /// 5, anything else 0.
    /// </summary>
    public int ReturnCurrentUnitType()
    {
      int result = 0;
      Tekla.Structures.Datatype.Distance.UnitType currentUnitType = Tekla.Structures.Datatype.Distance.CurrentUnitType;

      if (currentUnitType == Tekla.Structures.Datatype.Distance.UnitType.Millimeter)
      {
        result = 1;
      }
      else if (currentUnitType == Tekla.Structures.Datatype.Distance.UnitType.Centimeter)
      {
        result = 2;
      }
      else if (currentUnitType == Tekla.Structures.Datatype.Distance.UnitType.Meter)
      {
        result = 3;
      }
      else if (currentUnitType == Tekla.Structures.Datatype.Distance.UnitType.Foot)
      {
        result = 4;
      }
      else if (currentUnitType == Tekla.Structures.Datatype.Distance.UnitType.Inch)
      {
        result = 5;
      }
      return result;
    }

    /// <summary>
    /// Turns a feet-and-inches string into total inches, keeping any decimal digits after a comma
    /// and a trailing inch mark. Example: 2'-3,5" becomes 27,5" (24 from the feet plus 3), and 2'
    /// becomes 24.
    /// </summary>
    public string ReturnInches(string value)
    {
      string result = string.Empty;
      Int32 feeteInt = 0;
      Int32 inchesFromDecimalsInt = 0;
      char inchesConstant = '\"';
      bool isInchesConstantExist = false;

      // An empty value comes back empty without any parsing.
      if (value != string.Empty)
      {
        // Only the text before the first backslash is converted; the remaining pieces are joined
        // back after it with single spaces.
        string[] inchesValueArray = value.Split('\\');
        // Splitting on the apostrophe separates the feet from the inch part; 2'-3,5 gives 2 and
        // -3,5.
        string[] feeteAndInch = inchesValueArray[0].Split('\'');

        if (Int32.TryParse(feeteAndInch[0], out feeteInt))
        {
          // Only a value that contains an apostrophe is treated as feet and converted to inches by
          // multiplying by 12.
          if (inchesValueArray[0].Contains("'"))
          {
            feeteInt = feeteInt * 12;

            if (feeteAndInch.Length > 1)
            {
              // The inch part is taken from after the first hyphen. Without a hyphen it stays
              // empty and only the feet count, which is why 2' gives 24.
              if (feeteAndInch[1].Contains("-"))
              {
                result = feeteAndInch[1].Substring(feeteAndInch[1].IndexOf('-') + 1);
              }
            }
            if (feeteAndInch.Length == 1)
            {
              result = feeteAndInch[0];
            }

            // A trailing inch mark is removed for parsing and added back at the very end.
            if (result.Contains(inchesConstant))
            {
              isInchesConstantExist = true;
              int resultLength = result.Length;
              result = result.Substring(0, resultLength - 1);
            }

            // The whole inches before the comma are added to the feet already converted to inches;
            // digits after the comma are kept as text, not converted.
            string[] inchesFromDecimalString = result.Split(',');
            if (Int32.TryParse(inchesFromDecimalString[0], out inchesFromDecimalsInt))
            {
              feeteInt += inchesFromDecimalsInt;
            }
            if (inchesFromDecimalString.Length > 1)
            {
              result = feeteInt.ToString() + "," + inchesFromDecimalString[1];
            }
            else
            {
              result = feeteInt.ToString();
            }
          }
        }
        // A value with no apostrophe passes through: its first piece is copied unchanged, whether
        // or not it parsed as a number.
        if (feeteAndInch.Length == 1)
        {
          if (!inchesValueArray[0].Contains('\''))
          {
            result = feeteAndInch[0];
          }
        }

        // Writes the converted first piece back and joins all pieces with spaces.
        inchesValueArray[0] = result;
        result = string.Join(" ", inchesValueArray);

        if (isInchesConstantExist == true)
        {
          result += "\"";
        }
      }

      return result;
    }
    #endregion

    #region (private metods)

    /// <summary>
    /// This builds the single-line crank as four points: the hooked segment's Point1, the crank
    /// start A, the raised point D and the end point E. Points are produced only when the crank
    /// height is not 0; otherwise the list is left as it was.
    /// </summary>
    private void CountBaseHookPoints(HookInfo hookInfo, Point rebarEndPoint, Vector rebarVectorFromEndPoint, ref List<Point> baseHookPoints)
    {
      // Both the end point and the direction are needed; without them nothing is computed and the
      // list keeps its contents.
      if (rebarEndPoint != (Point)null && rebarVectorFromEndPoint != (Point)null)
      {
        double actualHookHeight = 0;
        Vector rebarVector = new Vector(rebarVectorFromEndPoint);
        // Clockwise perpendicular to the bar in XY; InverseOrientation flips it so that the crank
        // rises to the other side.
        Vector rebarXYVectorRotatedBy90Grad = new Vector(rebarVector.Y, -rebarVector.X, 0);

        if (hookInfo.InverseOrientation)
        {
          rebarXYVectorRotatedBy90Grad *= -1;
        }
        double startHookHeight = 0;
        // startHookHeight is the sideways offset from the hooked bar's end point to the start of
        // the not-hooked segment, so the configured height is counted from the other bar's line.
        // Example: an offset of 12 with ActualHookHeight 30 gives 42.
        double yEndPointProjValue = rebarXYVectorRotatedBy90Grad.GetNormal().Dot(new Vector(rebarEndPoint));
        double yBorderEndPointProjValue = rebarXYVectorRotatedBy90Grad.GetNormal().Dot(new Vector(hookInfo.SegmentLineNotHooked.Point1));
        startHookHeight = yBorderEndPointProjValue - yEndPointProjValue;
        actualHookHeight = DataEntities.ActualHookHeight + startHookHeight;
        // An exact 0 is raised to CS_EPSILON, so the check at the end of the method still adds the
        // points for a zero-height crank.
        if (actualHookHeight == 0)
          actualHookHeight += Constants.CS_EPSILON;
        // Running maximum shared across hooks. DrawCrankingHook widens each hook's place area by
        // three times this value, so a tall crank drawn earlier also widens the hooks drawn after
        // it.
        Tools.ExtendedPlaceAreaVerticalValue = Math.Max(Tools.ExtendedPlaceAreaVerticalValue, actualHookHeight);

        Vector partRebarVector = rebarVectorFromEndPoint.GetNormal();
        // Point A lies HookLength plus SpaceBetweenRebars back from the end point along the bar.
        // Example: an end at 1000 along the bar, HookLength 150 and spacing 50 put A at 800.
        Point pointA = rebarEndPoint - (Point)(partRebarVector * (hookInfo.HookLength + hookInfo.SpaceBetweenRebars));
        Point hookStart = pointA;

        double aEndOfCrankingToHCrankingVectorValue = 0;
        // Run of the sloped part along the bar: height divided by the tangent of HookAngle, times
        // the sign of the height, so the run is positive on either side. Example: a height of 30
        // at 45 degrees gives a run of 30.
        if (actualHookHeight != 0)
        {
          try
          {
            double tangensOfHook = Math.Tan(DataEntities.HookAngle * Constants.DEG_TO_RAD);
            aEndOfCrankingToHCrankingVectorValue = actualHookHeight / tangensOfHook * Math.Sign(actualHookHeight);
          }
          catch { }
        }
        // C is A moved along the bar by the run, and D is C moved sideways by the full height, so
        // A to D is the sloped leg.
        Point cEndOfCrankPoint = hookStart + (Point)(rebarVector.GetNormal() * aEndOfCrankingToHCrankingVectorValue);

        Point dEndHookPoint = cEndOfCrankPoint + (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * actualHookHeight);

        double hookStartProjValue = rebarVector.GetNormal().Dot(new Vector(hookStart));
        double EndProjValue = rebarVector.GetNormal().Dot(new Vector(dEndHookPoint));
        // The last leg takes whatever is left of HookLength plus spacing after the run, so E ends
        // level with the original end point. Example: 200 minus 30 gives 170, which puts E at 1000
        // along the bar and 30 to the side.
        double rebarEndPartLength = hookInfo.SpaceBetweenRebars + hookInfo.HookLength - Math.Abs(hookStartProjValue - EndProjValue);
        Point ePoint = dEndHookPoint + (Point)(rebarVector.GetNormal() * rebarEndPartLength);

        // Stored order is hooked segment start, A, D, E; DrawCrankingHook relies on D at index 2
        // and E at index 3.
        if (actualHookHeight != 0)
        {
          baseHookPoints.Clear();
          baseHookPoints.Add(hookInfo.SegmentLineHooked.Point1);
          baseHookPoints.Add(hookStart);
          baseHookPoints.Add(dEndHookPoint);
          baseHookPoints.Add(ePoint);
        }
      }
    }

    /// <summary>
    /// Builds a crank outline for double-line drawing. It offsets three centre-line points (start,
    /// crank end, hook end) by half the diameter on each side and closes the ends on a polygon
    /// border.
    /// </summary>
    private void CountDoubleLineHookPoints(List<Point> baseHookPoints, Vector rebarVectorFromEndPoint, ref List<Point> doubleLineHookPoints, double halphDiameter, Polygon polygon)
    {
      if (baseHookPoints != null && rebarVectorFromEndPoint != (Point)null && polygon != null)
      {
        // Works only with exactly three base points; with any other count doubleLineHookPoints
        // keeps its contents.
        if (baseHookPoints.Count == 3)
        {
          doubleLineHookPoints.Clear();
          Vector rebarVector = new Vector(rebarVectorFromEndPoint);
          Vector rebarXYVectorRotatedBy90Grad = new Vector(rebarVector.Y, -rebarVector.X, 0);
          Point startOfHook = baseHookPoints[0];
          Point cEndOfCrankPoint = baseHookPoints[1];
          Point endOfHook = baseHookPoints[2];
          // Half of the supplement of the hook angle sets how far the corner points move along the
          // bar. Example: HookAngle 90 gives 45 degrees and tangent 1, so the shift equals
          // halphDiameter; HookAngle 60 gives 60 degrees and a shift of about 0.58 times
          // halphDiameter.
          double oldBeta = 180 - DataEntities.HookAngle;
          oldBeta = oldBeta / 2;
          double gEndOfHookVectorLength = 0;
          double tangensOfangle = Math.Tan(oldBeta * Constants.DEG_TO_RAD);
          if (tangensOfangle != 0)
          {
            gEndOfHookVectorLength = halphDiameter / tangensOfangle;
          }

          // G and P sit on one side of the centre line and O and N on the other; Q and R are the
          // hook end moved sideways to each side, with no shift along the bar.
          Point gPoint = startOfHook + (Point)(rebarVector.GetNormal() * gEndOfHookVectorLength);
          gPoint = gPoint + (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point pPoint = cEndOfCrankPoint + (Point)(rebarVector.GetNormal() * gEndOfHookVectorLength);
          pPoint = pPoint + (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point oPoint = cEndOfCrankPoint - (Point)(rebarVector.GetNormal() * gEndOfHookVectorLength);
          oPoint = oPoint - (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point qPoint = endOfHook + (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point rPoint = endOfHook - (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point nPoint = startOfHook - (Point)(rebarVector.GetNormal() * gEndOfHookVectorLength);
          nPoint = nPoint - (Point)(rebarXYVectorRotatedBy90Grad.GetNormal() * halphDiameter);

          Point mPoint = new Point();
          Point lPoint = new Point();

          // M and L are where the outer lines from G and N meet the polygon border along the bar
          // direction, as computed by Tools.CountBorderPointOnPolygon.
          Tools.CountBorderPointOnPolygon(gPoint, rebarVectorFromEndPoint, polygon, ref mPoint);
          Tools.CountBorderPointOnPolygon(nPoint, rebarVectorFromEndPoint, polygon, ref lPoint);

          // Points run out along one side and back along the other (M, G, P, Q, R, O, N, L), so
          // drawing them in sequence traces the outline.
          doubleLineHookPoints.Add(mPoint);
          doubleLineHookPoints.Add(gPoint);
          doubleLineHookPoints.Add(pPoint);
          doubleLineHookPoints.Add(qPoint);
          doubleLineHookPoints.Add(rPoint);
          doubleLineHookPoints.Add(oPoint);
          doubleLineHookPoints.Add(nPoint);
          doubleLineHookPoints.Add(lPoint);
        }
      }
    }

    /// <summary>
    /// Draws one crank. It computes the crank points, widens the place area, stores where the
    /// length label goes, and redraws the hooked bar inside the place area. For single-line bars it
    /// also adds the straight-end symbols at the crank's far end.
    /// </summary>
    private void DrawCrankingHook(View view, RebarGeometry rebarGeometry, HookInfo hookInfo, DrawingColors color, LineTypes lineType,
      double lineWidth, Point rebarEndPoint, Vector rebarVectorFromEndPoint, double actualDiameter, bool isStartHook)
    {
      List<Point> baseHookPoints = new List<Point>();
      
      CountBaseHookPoints(hookInfo, rebarEndPoint, rebarVectorFromEndPoint, ref baseHookPoints);
      // Uses the shared maximum that CountBaseHookPoints has just updated, times three, on both
      // sides in Y.
      hookInfo.ExtendPlaceAreaByYDirrectionValueBothSides(Tools.ExtendedPlaceAreaVerticalValue * 3);

      // The D-to-E leg is kept for PlaceTextCrankingLengthToHook, which centres the label on it.
      if (baseHookPoints.Count == 4)
      {
        hookInfo.LinesegmentToPlaceText = new LineSegment(baseHookPoints[2], baseHookPoints[3]);
      }
      ReinforcementPresentation reinPresentation = new ReinforcementPresentation(DataEntities);
      // Draws the crank points with the hooked bar's drawing settings, limited to the hook's place
      // area.
      reinPresentation.DrawShapeInArea(DataEntities.View, baseHookPoints, DataEntities.ReinforcementWithHook, new Point(), hookInfo.PlaceArea, hookInfo.HookedRebarDiameter);

      // The symbol sits at E and points from D to E, the direction in which the bar continues past
      // the crank.
      List<LineSegment> rebarStartSymbols = GetSymbolsAtStraightRebarEnds(rebarGeometry, rebarGeometry.DrawingReinforcement, baseHookPoints[3],
        new Vector(baseHookPoints[3] - baseHookPoints[2]), isStartHook, HookAtStraightEndSymbolHeight,
        (double)HookAtStraightEndSymbolWidth);
      if (rebarGeometry.DrawingReinforcement.Attributes.ReinforcementRepresentation == ReinforcementBase.ReinforcementRepresentationTypes.SingleLine)
      {
        DrawSymbolsAtStraightRebarEnds(DataEntities.View, rebarStartSymbols, color, LineTypes.SolidLine, RebarPaintingLineWidth);
      }
    }

    /// <summary>
    /// Draws the double-line outline as connected segments.
    /// </summary>
    private void DrawCrankingHookByDoubleLine(View view, DrawingColors color, LineTypes lineType, 
      double lineWidth, List<Point> shapeHookPoints)
    {
      DrawLines(view, shapeHookPoints, color, lineType, lineWidth);
    }

    /// <summary>
    /// Draws the single-line crank points as connected segments.
    /// </summary>
    private void DrawCrankingHookBySingleLine(View view, DrawingColors color, LineTypes lineType, double lineWidth, List<Point> baseHookPoints)
    {
      DrawLines(view, baseHookPoints, color, lineType, lineWidth);
    }

    /// <summary>
    /// Labels only the bar chosen by RebarWithHook. This happens only when the option is on, the
    /// list holds both geometries and that bar has at least one hook.
    /// </summary>
    private void DrawCrankingLengthText(List<RebarGeometry> rebarGeometries)
    {
      if (DataEntities.ShowCrankingLength && rebarGeometries.Count == 2)
      {
        RebarGeometry firstGeometry = rebarGeometries[0];
        RebarGeometry secondGeometry = rebarGeometries[1];

        if (firstGeometry.AreHooksAtStart || firstGeometry.AreHooksAtEnd)
        {
          if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst)
          {
            DrawCrankingLengthTextOnRebarHook(firstGeometry);
          }
        }

        if (secondGeometry.AreHooksAtStart || secondGeometry.AreHooksAtEnd)
        {
          if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtSecond)
          {
            DrawCrankingLengthTextOnRebarHook(secondGeometry);
          }
        }
      }
    }

    /// <summary>
    /// Start hooks and end hooks are labelled as separate groups, so equal lengths are merged only
    /// within one end.
    /// </summary>
    private void DrawCrankingLengthTextOnRebarHook(RebarGeometry rebarGeometry)
    {
      List<HookInfo> hookInfos = new List<HookInfo>();
      if (rebarGeometry.AreHooksAtStart)
      {
        hookInfos.Clear();
        foreach (HookInfo hookInfo in rebarGeometry.HooksAtStart)
        {
          hookInfos.Add(hookInfo);
        }
        DrawCrankingLengthTextOnRebarHooks(hookInfos);
      }
      if (rebarGeometry.AreHooksAtEnd)
      {
        hookInfos.Clear();
        foreach (HookInfo hookInfo in rebarGeometry.HooksAtEnd)
        {
          hookInfos.Add(hookInfo);
        }
        DrawCrankingLengthTextOnRebarHooks(hookInfos);
      }
    }

    /// <summary>
    /// Decides how many labels a group gets, then places them; an empty group places nothing.
    /// </summary>
    private void DrawCrankingLengthTextOnRebarHooks(List<HookInfo> hookInfos)
    {
      List<HookInfo> hookInfosToPutText = new List<HookInfo>();
      if (hookInfos.Count > 0)
      {
        if (hookInfos.Count == 1)
        {
          hookInfosToPutText.Add(hookInfos[0]);
        }
        else
        {
          // If every hook length matches the first within Compare's tolerance, one label is
          // placed; otherwise each hook gets its own. Example: 250, 250, 250 gives one label, and
          // 250, 250, 300 gives three.
          double firstHookLenth = hookInfos[0].HookLength;
          bool isAllHooksEqual = true;
          foreach (HookInfo hookInfo in hookInfos)
          {
            double hookLength = hookInfo.HookLength;
            if (Compare.NE(firstHookLenth, hookLength))
            {
              isAllHooksEqual = false;
            }
          }
          if (isAllHooksEqual)
          {
            HookInfo hook = hookInfos[0];
            hookInfosToPutText.Add(hook);
          }
          else
          {
            foreach (HookInfo hook in hookInfos)
            {
              hookInfosToPutText.Add(hook);
            }
          }
        }

        foreach (HookInfo hook in hookInfosToPutText)
        {
          PlaceTextCrankingLengthToHook(hook);
        }
      }
    }

    /// <summary>
    /// Inserts one drawing line with the given colour and line type; a null view or segment draws
    /// nothing.
    /// </summary>
    private void DrawLine(View view, LineSegment lineSegment, DrawingColors color,
      LineTypes lineType, double lineWidth)
    {
      if (view != null && lineSegment != (LineSegment)null)
      {
        Line line = new Line(view, lineSegment.Point1, lineSegment.Point2);
        line.Attributes = new Line.LineAttributes();
        line.Attributes.Line.Color = color;
        line.Attributes.Line.Type = lineType;
        line.Insert();
      }
    }

    /// <summary>
    /// Draws each consecutive pair of points as a line, so n points give up to n-1 lines; fewer
    /// than two points draw nothing.
    /// </summary>
    private void DrawLines(View view, List<Point> rebarLines, DrawingColors color,
      LineTypes lineType, double lineWidth)
    {
      if (rebarLines != null && rebarLines.Count >= 2)
      {
        for (int i = 0; i < rebarLines.Count - 1; i++)
        {
          LineSegment line = new LineSegment(rebarLines[i], rebarLines[i + 1]);
          // Zero-length pieces, such as those from repeated points, are skipped.
          if (!line.Point1.Equals(line.Point2))
          {
            DrawLine(view, line, color, lineType, lineWidth);
          }
        }
      }
    }

    /// <summary>
    /// Handles each stored hook of the bar, start hooks first and then end hooks, in the same three
    /// steps.
    /// </summary>
    private void DrawRebarHook(RebarGeometry rebarGeometry)
    {
      if (rebarGeometry != null)
      {
        foreach (HookInfo hookInfo in rebarGeometry.HooksAtStart)
        {
          LineSegment segmentHooked = hookInfo.SegmentLineHooked;
          if (segmentHooked != (LineSegment)null)
          {
            // The hooked segment's Point2 is the bar end that gets the crank;
            // GetMarksCollisionRebarGeometry stores straight start segments reversed so that their
            // start becomes Point2.
            Vector rebarVectorFromEndPointFirst = new Vector(segmentHooked.Point2 - segmentHooked.Point1);
            // The gum area is applied before any new line for this hook is inserted.
            Tools.GumTheArea(DataEntities.View, hookInfo.GumArea);
            DrawCrankingHook(DataEntities.View,rebarGeometry, hookInfo, rebarGeometry.Color, LineTypes.SolidLine,
              RebarPaintingLineWidth, segmentHooked.Point2, rebarVectorFromEndPointFirst, hookInfo.NotHookedRebarDiameter, true);
            // The other bar is redrawn after the crank, within the same place area.
            DrawRebarWithoutHook(DataEntities.View, rebarGeometry, hookInfo);
          }
        }
        foreach (HookInfo hookInfo in rebarGeometry.HooksAtEnd)
        {
          LineSegment segmentHooked = hookInfo.SegmentLineHooked;
          if (segmentHooked != (LineSegment)null)
          {
            Vector rebarVectorFromEndPointEnd = new Vector(segmentHooked.Point2 - segmentHooked.Point1);
            Tools.GumTheArea(DataEntities.View, hookInfo.GumArea);
            DrawCrankingHook(DataEntities.View, rebarGeometry, hookInfo, rebarGeometry.Color, LineTypes.SolidLine,
              RebarPaintingLineWidth, segmentHooked.Point2, rebarVectorFromEndPointEnd, hookInfo.NotHookedRebarDiameter, false);
            DrawRebarWithoutHook(DataEntities.View, rebarGeometry, hookInfo);

          }
        }
      }
    }

    /// <summary>
    /// Draws cranks only on the bar named by RebarWithHook; the other bar is redrawn straight
    /// inside each hook's place area by DrawRebarWithoutHook.
    /// </summary>
    private void DrawRebarHooks(List<RebarGeometry> rebarGeometries)
    {
      if (rebarGeometries.Count == 2)
      {
        RebarGeometry firstGeometry = rebarGeometries[0];
        RebarGeometry secondGeometry = rebarGeometries[1];

        if (firstGeometry.AreHooksAtStart || firstGeometry.AreHooksAtEnd)
        {
          if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst)
          {
            DrawRebarHook(firstGeometry);
          }
        }

        if (secondGeometry.AreHooksAtStart || secondGeometry.AreHooksAtEnd)
        {
          if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtSecond)
          {
            DrawRebarHook(secondGeometry);
          }
        }
      }
    }

    /// <summary>
    /// Redraws the not-hooked bar's segment with that bar's own drawing settings and diameter,
    /// inside the hook's place area. It then adds the bar's straight-end symbols when that bar is
    /// drawn as a single line.
    /// </summary>
    private void DrawRebarWithoutHook(View view, RebarGeometry rebarGeometry, HookInfo hookInfo)
    {
      if (view != null && hookInfo != null)
      {
        ReinforcementPresentation reinPresentation = new ReinforcementPresentation(DataEntities);
        List<Point> rebarLine = new List<Point>();
        // Point order matters: the end symbol is placed at Point2 and points from Point1 to
        // Point2.
        if (hookInfo.SegmentLineNotHooked != (LineSegment)null)
        {
          rebarLine.Add(hookInfo.SegmentLineNotHooked.Point1);
          rebarLine.Add(hookInfo.SegmentLineNotHooked.Point2);
        }
        ReinforcementBase drawingRein = DataEntities.ReinforcementWithoutHook;
        double actualRebarDiameter = hookInfo.NotHookedRebarDiameter;
        reinPresentation.DrawShapeInArea(view, rebarLine, drawingRein, new Point(), hookInfo.PlaceArea, actualRebarDiameter);

        if (rebarGeometry.NotHookedRebarGeometry != null)
        {
          List<LineSegment> notRebarEndStartSymbols = GetSymbolsAtStraightRebarEnds(rebarGeometry.NotHookedRebarGeometry, drawingRein, rebarLine[1],
            new Vector(rebarLine[1] - rebarLine[0]), hookInfo.LineSegmentNotHookedAtStart, HookAtStraightEndSymbolHeight,
            (double)HookAtStraightEndSymbolWidth);
          if (drawingRein.Attributes.ReinforcementRepresentation == ReinforcementBase.ReinforcementRepresentationTypes.SingleLine)
          {
            DrawSymbolsAtStraightRebarEnds(DataEntities.View, notRebarEndStartSymbols, drawingRein.Attributes.VisibleLines.Color, LineTypes.SolidLine, RebarPaintingLineWidth);
          }
        }
      }
    }

    /// <summary>
    /// Each symbol segment is drawn as its own two-point line.
    /// </summary>
    private void DrawSymbolsAtStraightRebarEnds(View view, List<LineSegment> startSymbols, DrawingColors color,
      LineTypes lineType, double lineWidth)
    {
      foreach (LineSegment line in startSymbols)
      {
        List<Point> points = new List<Point>();
        points.Add(line.Point1);
        points.Add(line.Point2);
        DrawLines(view, points, color, lineType, lineWidth);
      }
    }

    /// <summary>
    /// Builds prefix, formatted length and postfix in that order, or returns an empty string when
    /// cranking lengths are not shown.
    /// </summary>
    private string GetCrankingLengthString(View view, double lengthValue)
    {
      string crankingLengthString = string.Empty;

      if (DataEntities.ShowCrankingLength)
      {
        int format = DataEntities.FormatCrankingLength;
        int precision = DataEntities.PrecisionCrankingLength;
        int units = DataEntities.UnitCrankingLength;
        crankingLengthString = DataEntities.PrefixString;
        crankingLengthString += ReturnDimensionValue(view, lengthValue, format, precision, units);
        crankingLengthString += DataEntities.PostfixString;
      }

      return crankingLengthString;
    }

    /// <summary>
    /// Aprēķina maksīmālo attālumu starp diviem stieņiem un nosaka to savstarpējo stāvokli
    /// </summary>
    /// <param name="firstRebar">pirmais stienis</param>
    /// <param name="secondRebar">otrais stienis</param>
    /// <param name="segmentAtFirstStart">stieņa pirmā taisnā posma sakuma posms</param>
    /// <param name="segmentAtFirstEnd">stieņa pirmā taisnā posma beigu posms</param>
    /// <param name="segmentAtSecondStart">stieņa otra taisnā posma sakuma posms</param>
    /// <param name="segmentAtSecondEnd">stieņa otra taisnā posma beigu posms</param>
    /// <param name="hookAtFirstStart">flags pirmajam stienim, ja šī posma sakumā ir izlocīšana</param>
    /// <param name="hookAtFirstEnd">flags pirmajam stienim, ja šī posma beigās ir izlocīšana</param>
    /// <param name="hookAtSecondStart">flags otram stienim, ja tā posma sakumā ir izlocīšana</param>
    /// <param name="hookAtSecondEnd">flags otram stienim, ja tā posma beigās ir izlocīšana</param>
    /// <param name="distance">savstarpējais attālums starp stieņiem</param>
    /// <param name="distanceTolerance">attāusem pieļāujamā novirze</param>
    /// <param name="maximalVerticalDistance">attālums noteiktajai izlocīšanai</param>
    /// <param name="collisionArea">aplūkojamais bināris gareniskā stieņa izlocīšanai</param>
    /// <param name="placeArea">zona izlocītā segmenta izmēram</param>
    private void GetMarksCollisionRebarGeometry(List<Point> firstRebar, RebarGeometry firstRebarGeometry, int firstIndex,
     List<Point> secondRebar, RebarGeometry secondRebarGeometry, int secondIndex, ref LineSegment segmentAtFirstStart,
     ref LineSegment segmentAtFirstEnd, ref LineSegment segmentAtSecondStart, ref LineSegment segmentAtSecondEnd,
     ref bool hookAtFirstStart, ref bool hookAtFirstEnd, ref bool hookAtSecondStart, ref bool hookAtSecondEnd,
     ref double distance, double distanceTolerance, ref double maximalVerticalDistance,
      ref Polygon collisionArea, ref Polygon placeArea)
    {
      // These flag variables are shared by all the calls below.
      // GetCollisionsFlagsBetweenLineSegmentsOfRebars resets them at its start, so each call
      // reports only its own segment pair.
      bool isHookAtFirstStart = false;
      bool isHookAtFirstEnd = false;
      bool isHookAtSecondStart = false;
      bool isHookAtSecondEnd = false;
      double verticalDistanceBetweenHookHeightWithTolerance = 0;
      double firstRebarActualDiameter = 0;
      double secondRebarActualDiameter = 0;
      // Both outputs start at 0 and change only after successful calls.
      distance = 0;
      maximalVerticalDistance = 0;

      // Diameters are worked out once from grade, size and representation, and reused for every
      // segment pair.
      firstRebarActualDiameter = Tools.GetRebarActualDiameter(DataEntities.FirstModelRebarGrade, DataEntities.FirstModelRebarSize, DataEntities.FirstReinforcement.Attributes.ReinforcementRepresentation);
      secondRebarActualDiameter = Tools.GetRebarActualDiameter(DataEntities.SecondModelRebarGrade, DataEntities.SecondModelRebarSize, DataEntities.SecondReinforcement.Attributes.ReinforcementRepresentation);
      // Two points mean a straight bar; more than two mean a bent bar, whose first and last
      // segments are tested. A list with fewer than two points matches no case and leaves the
      // outputs as reset.
      if (firstRebar.Count == 2 && secondRebar.Count == 2)
      {
        LineSegment firstRebarSegm = new LineSegment(firstRebar[0], firstRebar[1]);
        LineSegment secondRebarSegm = new LineSegment(secondRebar[0], secondRebar[1]);

        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstRebarSegm , secondRebarSegm, 
          firstRebarActualDiameter, secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance, true, true, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart)
          {
            // For a start hook the straight segment is stored reversed, so its Point2 is the bar's
            // start, the end that DrawRebarHook cranks.
            LineSegment line = new LineSegment(firstRebarSegm.Point2, firstRebarSegm.Point1);
            segmentAtFirstStart = line;
            hookAtFirstStart = isHookAtFirstStart;
          }
          if (isHookAtFirstEnd)
          {
            // For an end hook the segment keeps its direction, with the bar's end already at
            // Point2.
            segmentAtFirstEnd = firstRebarSegm;
            hookAtFirstEnd = isHookAtFirstEnd;
          }
          if (isHookAtSecondStart)
          {
            LineSegment line = new LineSegment(secondRebarSegm.Point2, secondRebarSegm.Point1);
            segmentAtSecondStart = line;
            hookAtSecondStart = isHookAtSecondStart;
          }
          if (isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondRebarSegm;
            hookAtSecondEnd = isHookAtSecondEnd;
          }
        }
      }
      else if (firstRebar.Count == 2 && secondRebar.Count > 2)
      {

        LineSegment firstStraightSegment = new LineSegment(firstRebar[0], firstRebar[1]);
        LineSegment secondStartSegm = RebarGeometry.GetGeometryStartSegment(secondRebar);
        LineSegment secondEndSegm = RebarGeometry.GetGeometryEndSegment(secondRebar);

        // Each end segment of the bent bar is tested against the straight bar, and distance
        // becomes the larger of the two overlap lengths; 0 and 400 give 400.
        double distance1 = 0;
        double distance2 = 0;
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstStraightSegment, secondStartSegm, firstRebarActualDiameter,
          secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance1, true, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart)
          {
            LineSegment line = new LineSegment(firstStraightSegment.Point2, firstStraightSegment.Point1);
            segmentAtFirstStart = line;
            hookAtFirstStart = isHookAtFirstStart;
          }
          if (isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstStraightSegment;
            hookAtFirstEnd = isHookAtFirstEnd;
          }
          // The bent bar's segment is stored as returned by GetGeometryStartSegment or
          // GetGeometryEndSegment, under whichever start or end slot the flag names.
          if (isHookAtSecondStart)
          {
            segmentAtSecondStart = secondStartSegm;
            hookAtSecondStart = isHookAtSecondStart;
          }
          if (isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondStartSegm;
            hookAtSecondEnd = isHookAtSecondEnd;
          }
        }
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstStraightSegment, secondEndSegm, 
          firstRebarActualDiameter, secondRebarActualDiameter, ref isHookAtFirstStart 
          , ref isHookAtFirstEnd , ref isHookAtSecondStart ,ref isHookAtSecondEnd, 
          ref distance2, true, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart)
          {
            LineSegment line = new LineSegment(firstStraightSegment.Point2, firstStraightSegment.Point1);
            segmentAtFirstStart = line;
            hookAtFirstStart = isHookAtFirstStart;
          }
          if (isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstStraightSegment;
            hookAtFirstEnd = isHookAtFirstEnd;
          }
          if (isHookAtSecondStart)
          {
            segmentAtSecondStart = secondEndSegm;
            hookAtSecondStart = isHookAtSecondStart;
          }
          if (isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondEndSegm;
            hookAtSecondEnd = isHookAtSecondEnd;
          }
        }
        distance = Math.Max(distance1, distance2);
      }
      else if (firstRebar.Count > 2 && secondRebar.Count == 2)
      {
        // Mirror of the previous case, with the bent bar first.
        LineSegment firstStartSegm = RebarGeometry.GetGeometryStartSegment(firstRebar);
        LineSegment firstEndSegm = RebarGeometry.GetGeometryEndSegment(firstRebar);
        LineSegment secondStraightSegment = new LineSegment(secondRebar[0], secondRebar[1]);
        double distance1 = 0;
        double distance2 = 0;
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstStartSegm, secondStraightSegment, 
          firstRebarActualDiameter, secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance1, false, true, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart)
          {
            segmentAtFirstStart = firstStartSegm;
            hookAtFirstStart = isHookAtFirstStart;
          }
          if (isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstStartSegm;
            hookAtFirstEnd = isHookAtFirstEnd;
          }
          if (isHookAtSecondStart)
          {
            LineSegment line = new LineSegment(secondStraightSegment.Point2, secondStraightSegment.Point1);
            segmentAtSecondStart = line;
            hookAtSecondStart = isHookAtSecondStart;
          }
          if (isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondStraightSegment;
            hookAtSecondEnd = isHookAtSecondEnd;
          }
        }
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstEndSegm, secondStraightSegment, 
          firstRebarActualDiameter, secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance2, false, true, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart)
          {
            segmentAtFirstStart = firstEndSegm;
            hookAtFirstStart = isHookAtFirstStart;
          }
          if (isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstEndSegm;
            hookAtFirstEnd = isHookAtFirstEnd;
          }
          if (isHookAtSecondStart)
          {
            LineSegment line = new LineSegment(secondStraightSegment.Point2, secondStraightSegment.Point1);
            segmentAtSecondStart = line;
            hookAtSecondStart = isHookAtSecondStart;
          }
          if (isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondStraightSegment;
            hookAtSecondEnd = isHookAtSecondEnd;
          }
        }
        distance = Math.Max(distance1, distance2);
      }
      else if (firstRebar.Count > 2 && secondRebar.Count > 2)
      {
        // All four pairings of end segments are tested. Each slot takes the segment of the bar end
        // it came from, whichever end of that segment the overlap touched, and distance is the
        // overlap of the last pair that matched.
        LineSegment firstStartSegm = RebarGeometry.GetGeometryStartSegment(firstRebar);
        LineSegment firstEndSegm = RebarGeometry.GetGeometryEndSegment(firstRebar);
        LineSegment secondStartSegm = RebarGeometry.GetGeometryStartSegment(secondRebar);
        LineSegment secondEndSegm = RebarGeometry.GetGeometryEndSegment(secondRebar);

        double distance1 = 0;
        double distance2 = 0;
        double distance3 = 0;
        double distance4 = 0;
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstStartSegm, secondStartSegm, firstRebarActualDiameter,
          secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance1, false, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart || isHookAtFirstEnd)
          {
            segmentAtFirstStart = firstStartSegm;
            hookAtFirstStart = true;
          }
          if (isHookAtSecondStart || isHookAtSecondEnd)
          {
            segmentAtSecondStart = secondStartSegm;
            hookAtSecondStart = true;

          }
          distance = distance1;
        }
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstStartSegm, secondEndSegm, firstRebarActualDiameter,
          secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance2, false, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart || isHookAtFirstEnd)
          {
            segmentAtFirstStart = firstStartSegm;
            hookAtFirstStart = true;
          }
          if (isHookAtSecondStart || isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondEndSegm;
            hookAtSecondEnd = true;
          }
          distance = distance2;
        }
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstEndSegm, secondStartSegm, firstRebarActualDiameter, 
          secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance3, false, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart || isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstEndSegm;
            hookAtFirstEnd = true;
          }
          if (isHookAtSecondStart || isHookAtSecondEnd)
          {
            segmentAtSecondStart = secondStartSegm;
            hookAtSecondStart = true;
          }
          distance = distance3;
        }
        if (GetCollisionsFlagsBetweenLineSegmentsOfRebars(firstEndSegm, secondEndSegm, firstRebarActualDiameter,
          secondRebarActualDiameter, ref isHookAtFirstStart , ref isHookAtFirstEnd , ref isHookAtSecondStart ,
          ref isHookAtSecondEnd, ref distance4, false, false, distanceTolerance, ref verticalDistanceBetweenHookHeightWithTolerance,
          ref collisionArea, ref placeArea, DataEntities.RebarWithHook))
        {
          maximalVerticalDistance = Math.Max(maximalVerticalDistance, verticalDistanceBetweenHookHeightWithTolerance);
          if (isHookAtFirstStart || isHookAtFirstEnd)
          {
            segmentAtFirstEnd = firstEndSegm;
            hookAtFirstEnd = true;
          }
          if (isHookAtSecondStart || isHookAtSecondEnd)
          {
            segmentAtSecondEnd = secondEndSegm;
            hookAtSecondEnd = true;
          }
          distance = distance4;
        }
      }   
    }
    
    /// <summary>
    /// Builds one RebarGeometry for each model reinforcement that is set, first bar before second,
    /// so indexes 0 and 1 match the first and second bar.
    /// </summary>
    private void GetRebarGeometries(ref List<RebarGeometry> rebarGeometries)
    {
      double spaceBetweenRebars = DataEntities.SpaceBetweenRebars;
      double hookHeight = DataEntities.ActualHookHeight;
      double hookAngle = DataEntities.HookAngle;
      int parameterN = DataEntities.ParameterN;
      int parameterM = DataEntities.ParameterM;
      CrackingConstants.HookingTypeTypes hookingType = DataEntities.HookingType;

      #region (First added reinforcement)

      if (DataEntities.FirstModelReinforcement != null)
      {
        // Select loads the model bar's current data before its Father and geometry are read.
        DataEntities.FirstModelReinforcement.Select();

        // Each geometry gets the same hook settings, this object and the shared DataEntities.
        RebarGeometry firstRebarGeometry = new RebarGeometry(this, spaceBetweenRebars, hookHeight, hookAngle, parameterN, parameterM, hookingType, dataEntities);
        firstRebarGeometry.ReinforcementFatherPart = DataEntities.FirstModelReinforcement.Father as Part;
        firstRebarGeometry.Reinforcement = DataEntities.FirstModelReinforcement;
        firstRebarGeometry.DrawingReinforcement = dataEntities.FirstReinforcement;
        // The steps run in this order: visible positions, then points, then Project.
        // ProjectedRebarGeometry and VisibleRebarIndexes are what collision marking reads
        // afterwards.
        firstRebarGeometry.FillVisibleRebarPositions();
        firstRebarGeometry.FillRebarPoints();
        firstRebarGeometry.Project();
        firstRebarGeometry.Color = GetDrawingColor(DataEntities.FirstReinforcement);
        rebarGeometries.Add(firstRebarGeometry);
      }

      #endregion

      #region (Second added reinforcement)

      if (DataEntities.SecondModelReinforcement != null)
      {
        DataEntities.SecondModelReinforcement.Select();

        RebarGeometry secondRebarGeometry = new RebarGeometry(this, spaceBetweenRebars, hookHeight, hookAngle, parameterN, parameterM, hookingType, dataEntities);
        secondRebarGeometry.ReinforcementFatherPart = DataEntities.SecondModelReinforcement.Father as Part;
        secondRebarGeometry.Reinforcement = DataEntities.SecondModelReinforcement;
        secondRebarGeometry.DrawingReinforcement = dataEntities.SecondReinforcement;
        secondRebarGeometry.FillVisibleRebarPositions();
        secondRebarGeometry.FillRebarPoints();
        secondRebarGeometry.Project();
        secondRebarGeometry.Color = GetDrawingColor(DataEntities.SecondReinforcement);

        rebarGeometries.Add(secondRebarGeometry);
      }

      #endregion
    }

    /// <summary>
    /// Returns the symbol segments for a straight bar end at segmPoint facing segmVect, based on
    /// the bar's straight-end symbol type; the list is empty when no drawing reinforcement is
    /// given.
    /// </summary>
    private List<LineSegment> GetSymbolsAtStraightRebarEnds(RebarGeometry rebarGeometry, ReinforcementBase drawingReinforcement, Point segmPoint, Vector segmVect,
      bool isStartSegm, double hookHeight, double hookWidth)
    {
      List<LineSegment> rebarStartSymbols = new List<LineSegment>();

      if (drawingReinforcement != null)
      {
        List<LineSegment> linesAtStart = new List<LineSegment>();
        ReinforcementBase.StraightEndSymbolTypes straightEndSymbolType = Tools.GetSymbolAtStraightEnd(drawingReinforcement);
        // Only the bar's first projected position is passed as its reference geometry.
        List<Point> firstPartGeometry = rebarGeometry.ProjectedRebarGeometry[0];
        linesAtStart = Tools.GetSymbolHookOnRebarEndType(firstPartGeometry, segmPoint, segmVect, isStartSegm, 
          straightEndSymbolType, (double)HookAtStraightEndSymbolWidth, (double)HookAtStraightEndSymbolHeight);
        rebarStartSymbols.AddRange(linesAtStart);
      }
      return rebarStartSymbols;
    }

    private bool IsTwoSegmentsOverlapping(LineSegment firstSegment , 
      LineSegment secondSegment , 
      Vector axis) 
    {
      bool result = false;

      if (axis != (Vector)null && firstSegment != (LineSegment)null && secondSegment != (LineSegment)null)
      {
        // Tags the endpoints 0 and 1 for the first segment and 2 and 3 for the second, then orders
        // all four along the axis.
        List<IndexedPointItem> points = new List<IndexedPointItem>();
        IndexedPointItem item = new IndexedPointItem(0, firstSegment.Point1);
        points.Add(item);
        item = new IndexedPointItem(1, firstSegment.Point2);
        points.Add(item);
        item = new IndexedPointItem(2, secondSegment.Point1);
        points.Add(item);
        item = new IndexedPointItem(3, secondSegment.Point2);
        points.Add(item);
        IndexedPointItem.SortIndexedPoints(ref points, axis);
      }
      return result;
    }
   
    /// <summary>
    /// Tests every projected position of the first bar against every position of the second. For
    /// pairs that collide, it gums the end symbols in the way and stores HookInfo on the bar named
    /// by RebarWithHook.
    /// </summary>
    private void MarkCollisionsBetweenRebars(RebarGeometry firstRebarGeometry, RebarGeometry secondRebarGeometry)
    {
      if (firstRebarGeometry != null && secondRebarGeometry != null)
      {
        List<List<Point>> firstProjectedGeometry = firstRebarGeometry.ProjectedRebarGeometry;
        List<List<Point>> secondProjectedGeometry = secondRebarGeometry.ProjectedRebarGeometry;
        for (int i = 0; i < firstProjectedGeometry.Count; i++)
        {
          for (int j = 0; j < secondProjectedGeometry.Count; j++)
          {
            // Outputs are created fresh for each pair, so nothing carries over from one pair to
            // the next.
            bool isHookAtfirstStart = false;
            bool isHookAtfirstEnd = false;
            bool isHookAtSecondStart = false;
            bool isHookAtSecondEnd = false;
            double distance = 0;
            double maximalDistanceBetweenHooks = 0;
            LineSegment segmentAtFirstStart = new LineSegment();
            LineSegment segmentAtFirstEnd = new LineSegment();
            LineSegment segmentAtSecondStart = new LineSegment();
            LineSegment segmentAtSecondEnd = new LineSegment();
            Polygon collisionArea = new Polygon();
            Polygon placeArea = new Polygon();


            // Positions that are not in VisibleRebarIndexes are skipped.
            if (firstRebarGeometry.VisibleRebarIndexes.Contains(i) && secondRebarGeometry.VisibleRebarIndexes.Contains(j))
            {
              // By argument order, the overlap length comes back in maximalDistanceBetweenHooks
              // and the largest sideways offset comes back in distance.
              GetMarksCollisionRebarGeometry(firstProjectedGeometry[i], firstRebarGeometry, i, secondProjectedGeometry[j], secondRebarGeometry, j, 
                ref segmentAtFirstStart, ref segmentAtFirstEnd, ref segmentAtSecondStart, ref segmentAtSecondEnd, 
                ref isHookAtfirstStart, ref isHookAtfirstEnd, ref isHookAtSecondStart, ref isHookAtSecondEnd, ref maximalDistanceBetweenHooks,
                DataEntities.DistanceTolerance, ref distance, ref collisionArea, ref placeArea);
              
              LineSegment segmentHooked = null;
              string rebarGrade = DataEntities.FirstModelRebarGrade;
              string rebarSize = DataEntities.FirstModelRebarSize;
              ReinforcementBase.ReinforcementRepresentationTypes rebarRepresentation = DataEntities.FirstReinforcement.Attributes.ReinforcementRepresentation;
              string rebarGradeSecond = DataEntities.SecondModelRebarGrade;
              string rebarSizeSecond = DataEntities.SecondModelRebarSize;
              ReinforcementBase.ReinforcementRepresentationTypes rebarSecondRepresentation = DataEntities.SecondReinforcement.Attributes.ReinforcementRepresentation;
              double actualDiameterFirst = Tools.GetRebarActualDiameter(rebarGrade, rebarSize, rebarRepresentation);
              double actualDiameterSecond = Tools.GetRebarActualDiameter(rebarGradeSecond, rebarSizeSecond, rebarSecondRepresentation);
              // Starts as the overlap length; each branch that stores a hook resets it to the bar
              // spacing.
              double hookDistanceFromEnd = maximalDistanceBetweenHooks;
              double hookedRebarDiameter = 0;
              CrackingConstants.SymbolHooksOnRebarEndsTypes symbolType = CrackingConstants.SymbolHooksOnRebarEndsTypes.None;
              bool areHookingAtStart = true;
              ReinforcementBase.StraightEndSymbolTypes firstSymbolType = DataEntities.FirstRebarStraightEndSymbolType;
              ReinforcementBase.StraightEndSymbolTypes secondSymbolType = DataEntities.SecondRebarStraightEndSymbolType;
              // With the first bar hooked, the second bar's flagged segment (start checked before
              // end) is the crossed one, and its end symbols are gummed.
              if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtFirst)
              {
                if (isHookAtSecondStart)
                {
                  segmentHooked = segmentAtSecondStart;
                  areHookingAtStart = true;
                }
                else if (isHookAtSecondEnd)
                {
                  segmentHooked = segmentAtSecondEnd;
                  areHookingAtStart = false;
                }
                if (segmentHooked != (LineSegment)null)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentHooked, true, secondSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentHooked.Point1, segmentHooked.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }
                }
                if (isHookAtfirstStart)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentAtFirstStart, true, firstSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentAtFirstStart.Point1, segmentAtFirstStart.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }
                  // Gives hookedRebarDiameter for the first bar at this position's start; it is
                  // subtracted from the segment length to get the usable straight length.
                  Tools.CountDistanceFromEdgePointByRadius(DataEntities.FirstModelReinforcement, rebarSize, rebarGrade, rebarRepresentation, firstProjectedGeometry[i], true, ref hookedRebarDiameter);

                  // Checks whether overlap plus spacing fits in the usable straight length; if
                  // not, the shortfall comes off the spacing and off both polygons. Example: a 500
                  // segment with hookedRebarDiameter 40, overlap 400 and spacing 100 gives 460 -
                  // 500 = -40, so hookDistanceFromEnd becomes 60 and both areas are shortened by
                  // 40.
                  double tempLocalInterSegmLength1 = Tools.GetLineSegmentLength(segmentAtFirstStart) - hookedRebarDiameter;
                  double hookLength = (maximalDistanceBetweenHooks + DataEntities.SpaceBetweenRebars);
                  double diffBetweenPlaceAreaAndNotHooked = tempLocalInterSegmLength1 - hookLength;
                  hookDistanceFromEnd = DataEntities.SpaceBetweenRebars;
                  if (diffBetweenPlaceAreaAndNotHooked < 0)
                  {
                    hookDistanceFromEnd -= Math.Abs(diffBetweenPlaceAreaAndNotHooked);
                    Tools.ShortPolygonByXDirrectionValue(ref placeArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                    Tools.ShortPolygonByXDirrectionValue(ref collisionArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                  }

                  // Stores the hook with both position indexes, the hooked and crossed segments,
                  // both diameters (hooked bar first) and both areas.
                  firstRebarGeometry.AddHookInfoToStart(i, maximalDistanceBetweenHooks, hookDistanceFromEnd, j, segmentAtFirstStart,
                    segmentHooked, actualDiameterFirst, actualDiameterSecond, collisionArea, placeArea, areHookingAtStart);
                  // Links the other bar so that DrawRebarWithoutHook can find its straight-end
                  // symbols.
                  firstRebarGeometry.NotHookedRebarGeometry = secondRebarGeometry;
                }
                // The same steps for a hook at the first bar's end, with the edge distance
                // measured at the end.
                if (isHookAtfirstEnd)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentAtFirstEnd, true, firstSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentAtFirstEnd.Point1, segmentAtFirstEnd.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }

                  Tools.CountDistanceFromEdgePointByRadius(DataEntities.FirstModelReinforcement, rebarSize, rebarGrade, 
                    rebarRepresentation, firstProjectedGeometry[i], false, ref hookedRebarDiameter);

                  double tempLocalInterSegmLength2 = Tools.GetLineSegmentLength(segmentAtFirstEnd) - hookedRebarDiameter;
                  double hookLength = (maximalDistanceBetweenHooks + DataEntities.SpaceBetweenRebars);
                  double diffBetweenPlaceAreaAndNotHooked = tempLocalInterSegmLength2 - hookLength;
                  hookDistanceFromEnd = DataEntities.SpaceBetweenRebars;

                  if (diffBetweenPlaceAreaAndNotHooked < 0)
                  {
                    hookDistanceFromEnd -= Math.Abs(diffBetweenPlaceAreaAndNotHooked);
                    Tools.ShortPolygonByXDirrectionValue(ref placeArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                    Tools.ShortPolygonByXDirrectionValue(ref collisionArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                  }

                  firstRebarGeometry.AddHookInfoToEnd(i, maximalDistanceBetweenHooks, hookDistanceFromEnd, j, 
                    segmentAtFirstEnd, segmentHooked, actualDiameterFirst, actualDiameterSecond, collisionArea, placeArea, areHookingAtStart);
                  firstRebarGeometry.NotHookedRebarGeometry = secondRebarGeometry;
                }
              }
              // Mirror for the second bar hooked: the first bar's flagged segment is the crossed
              // one, and the second bar's diameter is passed first.
              if (DataEntities.RebarWithHook == CrackingConstants.RebarWithHookTypes.HookAtSecond)
              {
                if (isHookAtfirstStart)
                {
                  segmentHooked = segmentAtFirstStart;
                  areHookingAtStart = true;
                }
                else if (isHookAtfirstEnd)
                {
                  segmentHooked = segmentAtFirstEnd;
                  areHookingAtStart = false;
                }
                if (segmentHooked != (LineSegment)null)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentHooked, true, firstSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentHooked.Point1, segmentHooked.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }
                }
                if (isHookAtSecondStart)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentAtSecondStart, true, secondSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentAtSecondStart.Point1, segmentAtSecondStart.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }
                  Tools.CountDistanceFromEdgePointByRadius(DataEntities.SecondModelReinforcement, rebarSizeSecond, rebarGradeSecond, 
                    rebarSecondRepresentation, secondProjectedGeometry[j], true, ref hookedRebarDiameter);

                  double tempLocalInterSegmLength1Second = Tools.GetLineSegmentLength(segmentAtSecondStart) - hookedRebarDiameter;
                  double hookLength = (maximalDistanceBetweenHooks + DataEntities.SpaceBetweenRebars);
                  double diffBetweenPlaceAreaAndNotHooked = tempLocalInterSegmLength1Second - hookLength;
                  hookDistanceFromEnd = DataEntities.SpaceBetweenRebars;

                  if (diffBetweenPlaceAreaAndNotHooked < 0)
                  {
                    hookDistanceFromEnd -= Math.Abs(diffBetweenPlaceAreaAndNotHooked);
                    Tools.ShortPolygonByXDirrectionValue(ref placeArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                    Tools.ShortPolygonByXDirrectionValue(ref collisionArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                  }

                  // The second bar's own index j is passed in both index positions here.
                  secondRebarGeometry.AddHookInfoToStart(j, maximalDistanceBetweenHooks, hookDistanceFromEnd, j, segmentAtSecondStart,
                    segmentHooked, actualDiameterSecond, actualDiameterFirst, collisionArea, placeArea, areHookingAtStart);
                  secondRebarGeometry.NotHookedRebarGeometry = firstRebarGeometry;
                }
                if (isHookAtSecondEnd)
                {
                  symbolType = Tools.GetSymbolHookOnRebarEndType(segmentAtSecondEnd, true, secondSymbolType);
                  if (symbolType != CrackingConstants.SymbolHooksOnRebarEndsTypes.None)
                  {
                    Polygon symbolsPolygon = Tools.GetGumPolygonOfTheSymbolsOnEndOfRebars(segmentAtSecondEnd.Point1, segmentAtSecondEnd.Point2);
                    Tools.GumTheArea(DataEntities.View, symbolsPolygon);
                  }
                  Tools.CountDistanceFromEdgePointByRadius(DataEntities.SecondModelReinforcement, rebarSizeSecond, rebarGradeSecond, rebarSecondRepresentation, secondProjectedGeometry[j], false, ref hookedRebarDiameter);

                  double tempLocalInterSegmLength2Second = Tools.GetLineSegmentLength(segmentAtSecondEnd) - hookedRebarDiameter;
                  double hookLength = (maximalDistanceBetweenHooks + DataEntities.SpaceBetweenRebars);
                  double diffBetweenPlaceAreaAndNotHooked = tempLocalInterSegmLength2Second - hookLength;
                  hookDistanceFromEnd = DataEntities.SpaceBetweenRebars;

                  if (diffBetweenPlaceAreaAndNotHooked < 0)
                  {
                    hookDistanceFromEnd -= Math.Abs(diffBetweenPlaceAreaAndNotHooked);
                    Tools.ShortPolygonByXDirrectionValue(ref placeArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                    Tools.ShortPolygonByXDirrectionValue(ref collisionArea, Math.Abs(diffBetweenPlaceAreaAndNotHooked));
                  }

                  secondRebarGeometry.AddHookInfoToEnd(j, maximalDistanceBetweenHooks, hookDistanceFromEnd, j, segmentAtSecondEnd,
                    segmentHooked, actualDiameterSecond, actualDiameterFirst, collisionArea, placeArea, areHookingAtStart);
                  secondRebarGeometry.NotHookedRebarGeometry = firstRebarGeometry;
                }
              }
            }
          }
        }
      }      
    }

    /// <summary>
    /// Centres the cranking length on the D-to-E leg, lifted to one side and turned to the leg's
    /// angle. Nothing is placed when no text segment was stored.
    /// </summary>
    private void PlaceTextCrankingLengthToHook(HookInfo hookInfo)
    {
      if (hookInfo != null && hookInfo.LinesegmentToPlaceText != (LineSegment)null)
      {
        LineSegment pointsToCount = hookInfo.LinesegmentToPlaceText;
        Vector vector = new Vector(pointsToCount.Point2 - pointsToCount.Point1);
        double distance = Distance.PointToPoint(pointsToCount.Point1, pointsToCount.Point2);
        // Midpoint of the leg.
        Point point = new Point(pointsToCount.Point1 + (Point)(vector.GetNormal() * distance * 0.5));

        // Clockwise perpendicular, flipped with InverseOrientation so that the label sits on the
        // same side as the crank's rise.
        Vector rotatedVectorBy90Grad = new Vector(vector.Y, -vector.X, 0.0f);
        if (hookInfo.InverseOrientation)
        {
          rotatedVectorBy90Grad *= -1;
        }

        Text.TextAttributes handlerTextAttributes = new Text.TextAttributes(dataEntities.TextProperties);
        // The offset is font height times view scale times 0.65, plus half the hooked diameter.
        // Example: height 2.5 at scale 20 gives 32.5, plus 8 for a 16 diameter gives 40.5.
        double heightOfText = handlerTextAttributes.Font.Height * dataEntities.View.Attributes.Scale * ScaleHeightResizerConstant;
        heightOfText += hookInfo.HookedRebarDiameter * 0.5d;
        Point placingPoint = point + (Point)(rotatedVectorBy90Grad.GetNormal() * heightOfText);
        double labelAngle = 0;
        Tools.CountLabelAngleFromVector(vector, ref labelAngle);
        handlerTextAttributes.Angle = labelAngle;
        handlerTextAttributes.PreferredPlacing = PreferredTextPlacingTypes.PointPlacingType();

        // The label text is the hook length formatted through ReturnDimensionValue.
        string crankingLengthInString = GetCrankingLengthString(dataEntities.View, hookInfo.HookLength);
        Text text = new Text(dataEntities.View, placingPoint, crankingLengthInString, handlerTextAttributes);
        text.Insert();
      }
    }

    /// <summary>
    /// Formats a length the way a drawing dimension would: it creates a temporary dimension in the
    /// view, reads its value text and deletes the dimension again.
    /// </summary>
    private string ReturnDimensionValue(View view, double distance, int format, int precision, int units)
    {
      string result = string.Empty;
      bool isMinusNeeded = false;

      if (view != null)
      {
        StraightDimension straightDimension = null;
        // Defaults used when a code is not in the switches below: no decimals, precision 1/1 and
        // automatic units.
        DimensionSetBaseAttributes.DimensionValueFormats dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.NoDecimals;
        DimensionSetBaseAttributes.DimensionValuePrecisions dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerOne;
        DimensionSetBaseAttributes.DimensionValueUnits dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Automatic;
        // Codes 1 to 7 select the decimal or fraction format.
        switch (format)
        {
          case 1:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.OneOptionalDecimal;
            break;
          case 2:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.OneDecimal;
            break;
          case 3:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.TwoOptionalDecimals;
            break;
          case 4:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.TwoDecimals;
            break;
          case 5:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.ThreeOptionalDecimals;
            break;
          case 6:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.ThreeDecimals;
            break;
          case 7:
            dimensionValueFormats = DimensionSetBaseAttributes.DimensionValueFormats.Fractions;
            break;
        }
        // Codes 1 to 9 select the rounding step.
        switch (precision)
        {
          case 1:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTwo;
            break;
          case 2:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThree;
            break;
          case 3:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerFour;
            break;
          case 4:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerEight;
            break;
          case 5:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerSixteen;
            break;
          case 6:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThirtyTwo;
            break;
          case 7:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerTen;
            break;
          case 8:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerHundred;
            break;
          case 9:
            dimensionValuePrecisions = DimensionSetBaseAttributes.DimensionValuePrecisions.OnePerThousand;
            break;
        }
        // Codes 1 to 3 select metric units. Codes 4 and 5 both set inches, and code 5 also turns
        // the result into total inches further down.
        switch (units)
        {
          case 1:
            dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Millimeter;
            break;
          case 2:
            dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Centimeter;
            break;
          case 3:
            dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Meter;
            break;
          case 4:
            dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Inch;
            break;
          case 5:
            dimensionValueUnits = DimensionSetBaseAttributes.DimensionValueUnits.Inch;
            break;
        }

        DimensionSetBaseAttributes.DimensionFormatAttributes formatAttributes =
          new DimensionSetBaseAttributes.DimensionFormatAttributes(dimensionValuePrecisions, dimensionValueFormats,
            dimensionValueUnits);
        ModelObject modelObject = null;

        // A null model object gives default dimension attributes, and the chosen format is applied
        // on top.
        StraightDimensionSet.StraightDimensionSetAttributes attributes = new StraightDimensionSet.StraightDimensionSetAttributes(modelObject);
        attributes.Format = formatAttributes;
        StraightDimensionSetHandler handler = new StraightDimensionSetHandler();

        // The dimension runs along X from 0 to distance, with Y as its direction vector and zero
        // offset.
        PointList points = new PointList();
        points.Add(new Point(0, 0, 0));
        points.Add(new Point(distance, 0, 0));
        StraightDimensionSet straightDimenSet = handler.CreateDimensionSet(view, points, new Vector(0, 1, 0), 0, attributes);
        // The sign is noted before the text is read, because it is written back by hand.
        if (distance < 0)
        {
          isMinusNeeded = true;
        }
        // Takes the first StraightDimension that the set returns.
        DrawingObjectEnumerator doe = straightDimenSet.GetObjects();
        bool isItemFound = true;
        while (doe.MoveNext() && isItemFound != false)
        {
          if (doe.Current as StraightDimension != null)
          {
            straightDimension = (StraightDimension)doe.Current;
            isItemFound = false;
          }
        }
        ContainerElement value = straightDimension.Value;
        // The unformatted string is cut by two characters at each end, so a string of length 8
        // keeps 4 characters from index 2. Strings of 4 characters or fewer become 0, and no minus
        // is added then.
        result = value.GetUnformattedString();
        #region (workaround)
        if (result.Length > 4)
        {
          result = result.Substring(2, result.Length - 4);
          if (isMinusNeeded)
          {
            result = "-" + result;
          }
        }
        else
        {
          result = "0";
        }
        #endregion
        // Unit code 5 runs the value through ReturnInches.
        if (units == 5)
        {
          result = ReturnInches(result);
        }
        // The temporary set and its dimension are deleted so that nothing stays in the drawing.
        straightDimenSet.Delete();
        if (straightDimension != null)
        {
          straightDimension.Delete();
        }
      }
      return result;
    }

    /// <summary>
    /// Pārbauda vai divu līniju segmeniem ir vienādas pozīcijas
    /// </summary>
    private bool TwoLineSegmentsEqual(LineSegment lineSegmentFirst, LineSegment lineSegmentSecond)
    {
      // Equal means the same two points in either order. The second segment's points are sorted
      // along the first segment's direction, then compared exactly with the first segment's Point1
      // and Point2.
      bool isEqual = false;
      if (lineSegmentFirst != (LineSegment)null && lineSegmentSecond != (LineSegment)null)
      {
        Vector firstLineSegmentVector = new Vector(lineSegmentFirst.Point2 - lineSegmentFirst.Point1);
        List<Point> secondLineSegmentPointList = new List<Point>();
        secondLineSegmentPointList.Add(lineSegmentSecond.Point1);
        secondLineSegmentPointList.Add(lineSegmentSecond.Point2);

        RebarGeometry.SortPointListByAxis(ref secondLineSegmentPointList, firstLineSegmentVector);

        if (lineSegmentFirst.Point1.Equals(secondLineSegmentPointList[0]) && lineSegmentFirst.Point2.Equals(secondLineSegmentPointList[1]))
        {
          isEqual = true;
        }
      }
      return isEqual;
    }

    #endregion
  }
}
