/*
 * Builds the geometry and drawing objects that mark rebar groups in a Tekla Structures drawing
 * view. It finds where rebar segments cross a reference line and compares those crossing points
 * for ordering. It then creates the text marks and draws the leader, distribution and ending
 * lines. The intersection helpers fill caller-supplied point lists and the shared rebarVector and
 * lineAndSymbolList fields. The line methods read and update shared instance state (view, line1,
 * line2, minIntersect, maxIntersect, lineA and LineList), and DrawEndingLine can move line1's
 * start point to minIntersect, so the order of calls changes what later methods draw. Each line
 * takes its colour and type from Data and is inserted into the drawing unless the configured type
 * index is 7.
 */
using System.Collections.Generic;
using cs_net_lib;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        /// <summary>
        /// Method is main for adding intersection points into list
        /// </summary>
        /// <param name="rebarPointList"></param>
        /// <param name="number"></param>
        /// <param name="origin"></param>
        /// <param name="pointList"></param>
        /// <param name="vector"></param>
        /// <param name="perpendVector"></param>
        /// <param name="vectorRebar"></param>
        /// <returns></returns>
        private Tekla.Structures.Geometry3d.Point AddIntersect(System.Collections.ArrayList rebarPointList, int number,
          Tekla.Structures.Geometry3d.Point origin,
          ref System.Collections.Generic.List<Tekla.Structures.Geometry3d.Point> pointList,
          Tekla.Structures.Geometry3d.Vector vector,
          Tekla.Structures.Geometry3d.Vector perpendVector,
          ref Tekla.Structures.Geometry3d.Vector vectorRebar)
        {
            // Takes the segment between rebarPointList[number] and rebarPointList[number + 1] and
            // intersects it with the line through origin along vector. It returns null when both
            // end points were already in pointList, so each segment is handled once across
            // repeated calls that share the list. Example: points (0,0,0) and (0,1000,0) with
            // origin (500,300,0) and vector (1,0,0) give direction (0,1000,0) and intersection
            // (0,300,0). The direction actually used is passed back through vectorRebar.
            Tekla.Structures.Geometry3d.Point result = null;
            bool flag = false;

            // Each end point is added to pointList only if IsPointInList does not find it there,
            // so the list gathers distinct rebar points over all calls.
            if (!IsPointInList((rebarPointList[number] as Tekla.Structures.Geometry3d.Point), pointList, true))
            {
                pointList.Add(rebarPointList[number] as Tekla.Structures.Geometry3d.Point);
                flag = true;
            }

            if (!IsPointInList((rebarPointList[number + 1] as Tekla.Structures.Geometry3d.Point), pointList, true))
            {
                pointList.Add(rebarPointList[number + 1] as Tekla.Structures.Geometry3d.Point);
                flag = true;
            }

            if (flag)
            {
                // nastaveni girding vektoru
                vectorRebar = new Tekla.Structures.Geometry3d.Vector(
                  ((Tekla.Structures.Geometry3d.Point)rebarPointList[number + 1] - (Tekla.Structures.Geometry3d.Point)rebarPointList[number]));
                // A null or zero perpendVector means the segment's own direction is kept and also
                // stored in the rebarVector field. Otherwise perpendVector replaces the direction,
                // and rebarVector is left as it was.
                if (perpendVector == null ||
                    Tekla.Structures.Geometry3d.Point.AreEqual(perpendVector, new Tekla.Structures.Geometry3d.Vector(0, 0, 0)))
                {
                    rebarVector = new Tekla.Structures.Geometry3d.Vector(vectorRebar);
                }
                else
                {
                    vectorRebar = new Tekla.Structures.Geometry3d.Vector(perpendVector);
                }

                // sestrojeni a ulozeni pruniku
                Tekla.Structures.Geometry3d.Point intersect = new Tekla.Structures.Geometry3d.Point(); ;
                // LineToLine returns the shortest segment between the two lines, or null when they
                // do not meet in a usable way. In that case the else branch retries with a
                // direction taken from the rebar group.
                Tekla.Structures.Geometry3d.LineSegment inter =
                  Tekla.Structures.Geometry3d.Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(rebarPointList[number] as Tekla.Structures.Geometry3d.Point, vectorRebar)
                  , new Tekla.Structures.Geometry3d.Line(origin, vector));
                if (inter != null)
                {
                    // When Point1 has a nonzero Z and a Point2 exists, Point2 is taken as the
                    // crossing. Otherwise Point1 is used.
                    if (cs_net_lib.Compare.NZ(inter.Point1.Z) && inter.Point2 != null)
                    {
                        intersect = new Tekla.Structures.Geometry3d.Point(inter.Point2);
                    }
                    else
                    {
                        intersect = new Tekla.Structures.Geometry3d.Point(inter.Point1);
                    }
                }
                else
                {
                    // GetRebarVector takes number by reference and may change it, so the retry
                    // builds its line from whichever rebarPointList entry number points to
                    // afterwards. A null direction skips the retry.
                    vectorRebar = GetRebarVector(rebarGroup, ref number);
                    if (vectorRebar != null)
                    {
                        // The fallback direction is also stored in the shared rebarVector field
                        // before the retry.
                        rebarVector = new Tekla.Structures.Geometry3d.Vector(vectorRebar);
                        inter = Tekla.Structures.Geometry3d.Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(rebarPointList[number] as Tekla.Structures.Geometry3d.Point, vectorRebar)
                          , new Tekla.Structures.Geometry3d.Line(origin, vector));
                        if (inter != null)
                        {
                            if (cs_net_lib.Compare.NZ(inter.Point1.Z) && inter.Point2 != null)
                            {
                                intersect = new Tekla.Structures.Geometry3d.Point(inter.Point2);
                            }
                            else
                            {
                                intersect = new Tekla.Structures.Geometry3d.Point(inter.Point1);
                            }
                        }
                    }
                }

                if (intersect != null)
                {
                    result = intersect;
                }
            }

            return result;
        }

        /// <summary>
        /// Check if two lines are parallel 
        /// </summary>
        /// <param name="lineX"></param>
        /// <param name="lineY"></param>
        /// <returns></returns>
        private bool AreLinesParallel(Tekla.Structures.Drawing.Line lineX, Tekla.Structures.Drawing.Line lineY)
        {
            // Both direction vectors are normalized, so line length does not matter. Lines count
            // as parallel when the directions are equal or exactly opposite within the tolerance
            // of Point.AreEqual, e.g. (0,0)-(10,0) and (5,3)-(-20,3).
            bool areLinesParallel = false;

            Tekla.Structures.Geometry3d.Vector vectorX = new Tekla.Structures.Geometry3d.Vector(lineX.EndPoint - lineX.StartPoint);
            vectorX.Normalize();
            Tekla.Structures.Geometry3d.Vector vectorY = new Tekla.Structures.Geometry3d.Vector(lineY.EndPoint - lineY.StartPoint);
            vectorY.Normalize();

            if (Tekla.Structures.Geometry3d.Point.AreEqual(vectorX, vectorY) ||
                Tekla.Structures.Geometry3d.Point.AreEqual(vectorX * -1, vectorY))
            {
                areLinesParallel = true;
            }

            return areLinesParallel;
        }

        /// <summary>
        /// Compares intersect points by X and then by Y coordinate
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <returns></returns>
        private int CompareIntersectDistances(LineAndSymbol item1, LineAndSymbol item2)
        {
            // Comparison for sorting LineAndSymbol items by their Point: X first, then Y, using
            // the tolerant comparisons of cs_net_lib.Compare. Points equal under Point.AreEqual
            // give 0. Example: (100,50) against (100,20) gives 1, and (100,20) against (200,0)
            // gives -1.
            int result = 0;
            Tekla.Structures.Geometry3d.Point point1 = item1.Point;
            Tekla.Structures.Geometry3d.Point point2 = item2.Point;
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(point1, point2))
            {
                // The Y test is reached only when X is equal within tolerance. If Y is not
                // greater, the result is -1.
                if (cs_net_lib.Compare.GT(point1.X, point2.X))
                {
                    result = 1;
                }
                else if (cs_net_lib.Compare.LT(point1.X, point2.X))
                {
                    result = -1;
                }
                else if (cs_net_lib.Compare.GT(point1.Y, point2.Y))
                {
                    result = 1;
                }
                else
                {
                    result = -1;
                }
            }
            return result;
        }

        /// <summary>
        /// Control if points are on line
        /// </summary>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="origin"></param>
        /// <param name="controlPoint3"></param>
        private Tekla.Structures.Geometry3d.Point CompareThreePoints(Tekla.Structures.Geometry3d.Point point1,
          Tekla.Structures.Geometry3d.Point point2, Tekla.Structures.Geometry3d.Point origin, bool controlPoint3)
        {
            // Projects origin onto the line from point1 toward point2 and returns the projected
            // point. The result stays null when point1 and point2 coincide.
            Tekla.Structures.Geometry3d.Point result = null;
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(point1, point2))
            {
                // urceni vzdalenosti origin bodu z od bodu point1 ve smeru point2, tj. prumet 
                Tekla.Structures.Geometry3d.Vector vector = new Tekla.Structures.Geometry3d.Vector(point2 - point1);
                vector.Normalize();
                Tekla.Structures.Geometry3d.Vector v3 = new Tekla.Structures.Geometry3d.Vector(origin - point1);
                // z is the signed distance from point1 to origin's projection, measured along the
                // unit direction toward point2.
                double z = vector.Dot(v3);

                // porovnani vzdalenosti z s delkou usecky point1, point2
                double distPoints = Tekla.Structures.Geometry3d.Distance.PointToPoint(point1, point2);
                // Because && binds tighter than ||, controlPoint3 set to true accepts any
                // projection, even one outside the segment. Otherwise z must lie strictly between
                // 0 and the segment length. Example: point1 (0,0,0), point2 (1000,0,0) and origin
                // (300,200,0) give z = 300 and return (300,0,0). Origin (-50,10,0) gives z = -50
                // and returns null.
                if (cs_net_lib.Compare.GT(distPoints, z) && cs_net_lib.Compare.GT(z, 0) || controlPoint3)
                {
                    result = new Tekla.Structures.Geometry3d.Point(point1 + (vector * z));
                }
            }

            return result;
        }

        /// <summary>
        /// Counting prunik between primary/drawing rebars
        /// </summary>
        /// <param name="result"></param>
        /// <param name="resultRebarPointList"></param>
        /// <param name="rebarVector"></param>
        /// <param name="rebars"></param>
        /// <param name="vectorRebar"></param>
        /// <param name="numberRebar"></param>
        /// <param name="mainIntersectParams"></param>
        private void CountAndSetIntersections(System.Collections.Generic.List<Tekla.Structures.Geometry3d.Point> result,
          System.Collections.Generic.List<Tekla.Structures.Geometry3d.Point> resultRebarPointList,
          Tekla.Structures.Geometry3d.Vector rebarVector,
          System.Collections.ArrayList rebars,
          Tekla.Structures.Geometry3d.Vector vectorRebar,
          int numberRebar,
          MainIntersectParams mainIntersectParams)
        {
            // Unpacks the shared parameters and then decides, by the kind of model object, where
            // to take the part solid and the rebar count from. Only the single-rebar case adds to
            // lineAndSymbolList here. Group and set cases hand their work to
            // SetNotCustomizedIntersect or SetCustomizedIntersect.
            Tekla.Structures.Drawing.ReinforcementBase drawing = mainIntersectParams.Reinforcement;
            Tekla.Structures.Geometry3d.Point origin = mainIntersectParams.Origin;
            Tekla.Structures.Geometry3d.Vector vector = mainIntersectParams.Vector;
            Tekla.Structures.Model.RebarSet rebarSet = mainIntersectParams.RebarSet;

            Tekla.Structures.Drawing.ReinforcementGroup drawingGroup = null;
            Tekla.Structures.Model.RebarGroup modelRebarGroup = null;
            Tekla.Structures.Model.SingleRebar modelRebar = null;
            Tekla.Structures.Model.Solid solid = null;
            int rebarCount = 0;
            if (mainIntersectParams.RebarGroup != null)
            {
                // A model RebarGroup gives the solid of its father Part. The drawing object is
                // then expected to be a ReinforcementGroup.
                if (mainIntersectParams.RebarGroup is Tekla.Structures.Model.RebarGroup)
                {
                    modelRebarGroup = mainIntersectParams.RebarGroup as Tekla.Structures.Model.RebarGroup;
                    solid = (modelRebarGroup.Father as Tekla.Structures.Model.Part).GetSolid();
                    drawingGroup = drawing as Tekla.Structures.Drawing.ReinforcementGroup;
                    // Select loads the group from the model before its rebar count is read.
                    modelRebarGroup.Select();
                    rebarCount = modelRebarGroup.GetNumberOfRebars();
                }
                else
                {
                    // Any RebarGroup value that is not a model RebarGroup is treated as a
                    // SingleRebar. For a single rebar no count is taken, so rebarCount stays 0.
                    modelRebar = mainIntersectParams.RebarGroup as Tekla.Structures.Model.SingleRebar;
                    solid = (modelRebar.Father as Tekla.Structures.Model.Part).GetSolid();
                }
            }
            else
            {
                // With no RebarGroup, the first entry of RebarList supplies the part solid and the
                // list length is the rebar count. RebarList must therefore hold at least one item
                // here.
                mainIntersectParams.RebarList[0].Select();
                solid = (mainIntersectParams.RebarList[0].Father as Tekla.Structures.Model.Part).GetSolid();
                rebarCount = mainIntersectParams.RebarList.Count;
            }
            // Intersections from visibility settings are only worked out for groups and rebar
            // sets. A single rebar skips this block.
            if (modelRebarGroup != null || rebarSet != null)
            {

                Tekla.Structures.Drawing.ReinforcementBase.ReinforcementVisibilityTypes reinforcementVisibility;
                if (drawingGroup != null)
                {
                    reinforcementVisibility = drawingGroup.Attributes.ReinforcementVisibility;
                }
                else
                {
                    // Without a ReinforcementGroup, the drawing object is selected and read as a
                    // ReinforcementSetGroup to get its visibility setting.
                    drawing.Select();
                    reinforcementVisibility = (drawing as Tekla.Structures.Drawing.ReinforcementSetGroup).Attributes.ReinforcementVisibility;
                }

                // Starts from the default value and fills in the fields that both intersection
                // setters read.
                IntersectParams iParams = default(IntersectParams);
                iParams.RebarVector = rebarVector;
                iParams.RebarCount = rebarCount;
                iParams.DrawingGroup = drawingGroup;
                iParams.RebarSolid = solid;
                iParams.ResultRebarPointList = resultRebarPointList;
                iParams.Result = result;

                // Any visibility other than Customized is handled from the rebar list. Customized
                // visibility is only handled when a drawing ReinforcementGroup exists, so a
                // customized rebar set adds nothing here.
                if (reinforcementVisibility != Tekla.Structures.Drawing.ReinforcementBase.ReinforcementVisibilityTypes.Customized)
                {
                    SetNotCustomizedIntersect(reinforcementVisibility, mainIntersectParams.RebarList, iParams);
                }
                else
                {
                    if (drawingGroup != null)
                    {
                        SetCustomizedIntersect(iParams, rebars, modelRebarGroup, vectorRebar, origin, vector, numberRebar);
                    }
                }
            }

            // For a single rebar, one line and symbol entry is built from the first result point
            // and the first rebar point, marked with true. Both lists must hold at least one
            // element.
            if (modelRebar != null && result != null)
            {
                lineAndSymbolList.Add(LineAndSymbolCalculation(result[0], true, solid, resultRebarPointList[0], rebarVector));

            }
        }

        /// <summary>
        /// Creates drawing mark with / without extramark
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="items"></param>
        /// <param name="extraItems"></param>
        /// <param name="rowDistance"></param>
        /// <param name="markIndex"></param>
        /// <param name="isRebarSet"></param>
        /// <param name="extraMark"></param>
        /// <returns></returns>
        private cs_net_lib.Drawings.DrawingMark CreateDrawingMark(RebarStruct rebar, string items, string extraItems,
          double rowDistance, int markIndex, bool isRebarSet, out cs_net_lib.Drawings.DrawingMark extraMark)
        {
            // markIndex 2 and 3 choose the second and third mark settings. Any other value,
            // including 1, 0 or negative numbers, falls back to the first set.
            string markText;
            string markExtraMark;
            int extraMarkText;
            switch (markIndex)
            {
                // marks settings for marks 2
                case 2:
                    markText = Data.TextMark2;
                    markExtraMark = Data.TextExtraMark2;
                    extraMarkText = Data.CreateExtraMark2;
                    break;
                // marks settings for marks 3
                case 3:
                    markText = Data.TextMark3;
                    markExtraMark = Data.TextExtraMark3;
                    extraMarkText = Data.CreateExtraMark3;
                    break;
                // marks settings for marks 1
                default:
                    markText = Data.TextMark1;
                    markExtraMark = Data.TextExtraMark1;
                    extraMarkText = Data.CreateExtraMark1;
                    break;
            }

            cs_net_lib.Drawings.DrawingMark result = null;
            // extraMark stays null unless extraItems is non-empty.
            extraMark = null;

            //if extramark test line is not empty, set extramark text to 0
            if (extraItems != string.Empty)
            {
                // The CreateExtraMark value passed to the main mark is forced to 0 whenever
                // separate extra items exist. The extra text is then carried by a second mark,
                // which is also built with 0 and uses the extra-mark text setting for both of its
                // text arguments.
                extraMarkText = 0;
            }

            //create drawingmark
            if (!isRebarSet)
            {
                // Without a rebar set, the constructor overload without a reinforcement list is
                // used.
                result = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase, items, markText, markExtraMark,
                  extraMarkText, rowDistance);

                if (extraItems != string.Empty)
                {
                    extraMark = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase, extraItems, markExtraMark,
                       markExtraMark, 0, rowDistance);
                }

            }
            else
            {
                // For a rebar set, the overload that also takes rebar.ReinforcementList is used
                // for both the main mark and the extra mark.
                result = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase, items, markText, markExtraMark,
                  extraMarkText, rebar.ReinforcementList, rowDistance);

                if (extraItems != string.Empty)
                {
                    extraMark = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase, extraItems, markExtraMark,
                       markExtraMark, 0, rebar.ReinforcementList, rowDistance);
                }
            }

            return result;
        }

        /// <summary>
        /// Creates drawing mark
        /// </summary>
        /// <param name="rebar"></param>
        /// <param name="rowDistance"></param>
        /// <param name="markIndex"></param>
        /// <param name="textLineList"></param>
        /// <param name="index"></param>
        /// <param name="pullOut"></param>
        /// <param name="extraTextLineList"></param>
        /// <returns></returns>
        private System.Collections.Generic.List<cs_net_lib.Drawings.DrawingMark> CreateDrawingMarkWithTextLines(RebarStruct rebar,
          double rowDistance, int markIndex, System.Collections.Generic.List<cs_net_lib.Drawings.DrawingMark.TextLine> textLineList,
          int index, cs_net_lib.Drawings.DrawingMark.TextItem pullOut, System.Collections.Generic.List<cs_net_lib.Drawings.DrawingMark.TextLine> extraTextLineList)
        {
            // Works like CreateDrawingMark, but builds the marks from prepared text lines for one
            // reinforcement, rebar.ReinforcementList[index]. index must be a valid position in
            // that list.
            string markText;
            string markExtraMark;
            int extraMarkText;
            switch (markIndex)
            {
                // marks settings for marks 2
                case 2:
                    markText = Data.TextMark2;
                    markExtraMark = Data.TextExtraMark2;
                    extraMarkText = Data.CreateExtraMark2;
                    break;
                // marks settings for marks 3
                case 3:
                    markText = Data.TextMark3;
                    markExtraMark = Data.TextExtraMark3;
                    extraMarkText = Data.CreateExtraMark3;
                    break;
                // marks settings for marks 1
                default:
                    markText = Data.TextMark1;
                    markExtraMark = Data.TextExtraMark1;
                    extraMarkText = Data.CreateExtraMark1;
                    break;
            }

            // A non-null, non-empty extraTextLineList sets the main mark's CreateExtraMark value
            // to 0, and a second mark is built from those lines.
            if (extraTextLineList != null && extraTextLineList.Count > 0)
            {
                extraMarkText = 0;
            }

            // The main mark gets the pullOut item. The extra mark is built with null in that place
            // and 0 as its CreateExtraMark value.
            cs_net_lib.Drawings.DrawingMark extraMark = null;

            //create drawingmark
            cs_net_lib.Drawings.DrawingMark result = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase,
              markText, markExtraMark, extraMarkText, rebar.ReinforcementList[index], textLineList, pullOut, rowDistance);

            if (extraTextLineList != null && extraTextLineList.Count > 0)
            {
                extraMark = new cs_net_lib.Drawings.DrawingMark(rebar.ReinforcementBase, markExtraMark, markExtraMark,
                0, rebar.ReinforcementList[index], extraTextLineList, null, rowDistance);
            }

            // The list always has two entries: the main mark first, then the extra mark, which is
            // null when there were no extra text lines.
            return new System.Collections.Generic.List<cs_net_lib.Drawings.DrawingMark>() { result, extraMark };
        }

        /// <summary>
        /// Draws ending line
        /// </summary>
        /// <param name="point2"></param>
        /// <param name="vectorLine1"></param>
        /// <param name="vectorLine2"></param>
        /// <param name="orientationOrigin"></param>
        /// <param name="point3"></param>
        /// <returns></returns>
        private Tekla.Structures.Drawing.Line DrawEndingLine(Tekla.Structures.Geometry3d.Point point2,
          Tekla.Structures.Geometry3d.Vector vectorLine1, Tekla.Structures.Geometry3d.Vector vectorLine2,
          int orientationOrigin, Tekla.Structures.Geometry3d.Point point3)
        {
            // p2Line1 is the signed distance from line2's start to point2, measured along
            // vectorLine2. It is later adjusted by SetEndingLineDistances and
            // SetEndingLineProperties. This method reads and changes the fields line1, lineA and
            // LineList, and the returned line may be one that has not been inserted.
            Tekla.Structures.Drawing.Line result = null;
            Tekla.Structures.Drawing.Line line3Custom = null;
            Tekla.Structures.Drawing.Line line4 = null;

            // nalezeni vzdalenosti mezi primkami
            double p2Line1 = vectorLine2.Dot(new Tekla.Structures.Geometry3d.Vector(point2 - line2.StartPoint));
            // multipleMinus starts as the given orientation and is negated when line1 and line2 do
            // not start at the same point. The helpers use it as a direction sign.
            int multipleMinus = orientationOrigin;

            // nastaveni polohy minIntersect pokud je linie(tOrigin) je na linii 2 
            if (Tekla.Structures.Geometry3d.Point.AreEqual(line1.StartPoint, line2.StartPoint))
            {
                // This changes the shared line1 field: its start moves to minIntersect, so later
                // methods that read line1.StartPoint draw from there. The line created next joins
                // the moved start to line2's start and is only returned, not inserted.
                line1.StartPoint = minIntersect;

                result = new Tekla.Structures.Drawing.Line(view, line1.StartPoint, line2.StartPoint);
            }
            else
            {
                multipleMinus = multipleMinus * -1;
            }

            // vypocteni vzdalenosti primek pro urceni delky linie
            double p2p3Distance;
            // Adjusts p2Line1 and returns the distance between point2 and the other reference
            // point. Both values feed the later ending-line setup.
            SetEndingLineDistances(point2, ref p2Line1, out p2p3Distance);

            // pokracovani pokud bod2 opravdu neni shodny s bodem line1.StartPoint
            if (cs_net_lib.Compare.GT(p2Line1, view.Attributes.Scale / 10))
            {
                // The ending geometry is built only when the distance exceeds one tenth of the
                // view scale. Example: at scale 20 the threshold is 2, so a distance of 1.5 leaves
                // result as it was before this block.
                SetEndingLineProperties(point2, p2p3Distance, ref p2Line1);

                // prvek s xLenght/yLenght
                if ((parallelLinesX || parallelLinesY) && Data.MarkSubType != CreateMarking.MarkSubType.NormalLine)
                {

                    // Lines parallel to an axis use the parallel variant unless the sub-type is
                    // NormalLine. Every other case, NormalLine included, takes the non-parallel
                    // branch with both vectors passed as a list.
                    result = SetEndingLineForParallelLines(point2, vectorLine1, vectorLine2, p2Line1, multipleMinus, out line3Custom, out line4);

                }
                // klasicka priska - u nuly nastavi doraz bodu point2, jinak co nej. linie
                else
                {
                    List<Tekla.Structures.Geometry3d.Vector> vectorList = new List<Tekla.Structures.Geometry3d.Vector>();
                    vectorList.Add(vectorLine1);
                    vectorList.Add(vectorLine2);
                    result = SetEndingLineForNotParallelLines(point2, point3, vectorList, p2Line1, multipleMinus, out line3Custom, out line4);
                }

                // line3Custom is styled and drawn only when its two end points differ. It is
                // recorded in LineList only if IsLineInList does not already find it.
                if (line3Custom != null && !cs_net_lib.Geo.CompareTwoPoints3D(line3Custom.StartPoint, line3Custom.EndPoint))
                {
                    line3Custom.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                    line3Custom.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    // Type index 7 skips Insert, but the line is still recorded in LineList and
                    // can become lineA.
                    if (Data.LineTypeLeader != 7)
                    {
                        line3Custom.Insert();
                    }
                    if (!this.IsLineInList(line3Custom))
                    {
                        LineList.Add(new Tekla.Structures.Geometry3d.Line(line3Custom.StartPoint, line3Custom.EndPoint));
                    }
                }

                // lineA is chosen here only when it is unset or has zero length, so an earlier
                // leader choice takes priority.
                if (lineA == null || Tekla.Structures.Geometry3d.Point.AreEqual(this.lineA.StartPoint, this.lineA.EndPoint))
                {
                    // line4 becomes lineA only when it exists and is not parallel to line1.
                    // Otherwise line3Custom is used.
                    if (line4 == null || this.AreLinesParallel(this.line1, line4))
                    {
                        this.lineA = line3Custom;
                    }
                    else
                    {
                        this.lineA = line4;
                        this.LineList.Add(new Tekla.Structures.Geometry3d.Line(line3Custom.StartPoint, line3Custom.EndPoint));
                    }

                    if (this.lineA != null)
                    {
                        // The chosen lineA is added to LineList without the duplicate check used
                        // elsewhere.
                        this.LineList.Add(new Tekla.Structures.Geometry3d.Line(this.lineA.StartPoint, this.lineA.EndPoint));
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Draws first lines (line1 and/or line2)
        /// </summary>
        private void DrawIntersectionLine()
        {
            // nastaveni mezi maximalni bod a minimalni prunikem
            Tekla.Structures.Drawing.Line line1 = new Tekla.Structures.Drawing.Line(this.view, this.line1.StartPoint, this.minIntersect);
            // The leader from line1's start to minIntersect is inserted only when line1's start
            // does not project strictly inside the segment from maxIntersect to minIntersect and
            // the leader has nonzero length. Unlike the distribution line, this leader is not
            // added to LineList.
            if (this.CompareThreePoints(this.maxIntersect, this.minIntersect, this.line1.StartPoint, false) == null &&
                !Tekla.Structures.Geometry3d.Point.AreEqual(line1.StartPoint, line1.EndPoint))
            {
                line1.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line1.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line1.Insert();
                }
            }

            // The distribution line joining the extreme intersections uses the distribution colour
            // and type, not the leader settings. It is drawn only when those intersections differ.
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(this.maxIntersect, this.minIntersect))
            {
                Tekla.Structures.Drawing.Line distributionLine = new Tekla.Structures.Drawing.Line(this.view, this.maxIntersect, this.minIntersect);

                distributionLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorDistribution);
                distributionLine.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeDistribution];
                if (Data.LineTypeDistribution != 7)
                {
                    distributionLine.Insert();
                }

                if (!IsLineInList(distributionLine))
                {
                    LineList.Add(new Tekla.Structures.Geometry3d.Line(distributionLine.StartPoint, distributionLine.EndPoint));
                }
            }
        }

        /// <summary>
        /// Draws line3 for default orientaion
        /// </summary>
        private void DrawLine3()
        {
            Tekla.Structures.Drawing.Line line3;
            // With PerpendicularLine as the main type and points spaced from P1, the leader runs
            // from line2 toward line1. In every other case it runs from line1 toward line2.
            bool scaling = Data.MarkPointsType == CreateMarking.MarkPointsType.LinesDecreaseFromPointP1 ||
              Data.MarkPointsType == CreateMarking.MarkPointsType.LinesIncreaseFromPointP1;
            if (Data.MarkMainType == CreateMarking.MarkMainType.PerpendicularLine && scaling)
            {
                line3 = new Tekla.Structures.Drawing.Line(this.view, this.line2.StartPoint, this.line1.StartPoint);
            }
            else
            {
                line3 = new Tekla.Structures.Drawing.Line(this.view, this.line1.StartPoint, this.line2.StartPoint);
            }

            line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
            line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
            if (Data.LineTypeLeader != 7)
            {
                line3.Insert();
            }

            // lineA is replaced by this line even when type index 7 skipped its insertion.
            this.lineA = line3;

            if (!IsLineInList(line3))
            {
                LineList.Add(new Tekla.Structures.Geometry3d.Line(line3.StartPoint, line3.EndPoint));
            }


        }

        /// <summary>
        /// Draws line3 if orientation is DLAUH
        /// </summary>
        /// <param name="line3Origin"></param>
        /// <param name="pointList"></param>
        /// <param name="vectorList"></param>
        /// <param name="orientation"></param>
        /// <param name="result"></param>
        private void DrawLine3(Tekla.Structures.Drawing.Line line3Origin, List<Tekla.Structures.Geometry3d.Point> pointList,
          List<Tekla.Structures.Geometry3d.Vector> vectorList, int orientation, ref Tekla.Structures.Drawing.Line result)
        {
            // pointList must hold at least three points. Only the first two decide whether the
            // leader lies on an axis, and the second and third are passed to DrawEndingLine.
            Tekla.Structures.Geometry3d.Point point1 = pointList[0];
            Tekla.Structures.Geometry3d.Point point2 = pointList[1];
            Tekla.Structures.Geometry3d.Point point3 = pointList[2];

            Tekla.Structures.Drawing.Line line3 = line3Origin;
            // A custom ending line is requested only for non-standard endings, when no line3Origin
            // was supplied, and not when lines are parallel to Y while point1 and point2 share the
            // same X.
            if (Data.MarkEndingType != CreateMarking.MarkEndingType.StandardLine)
            {
                bool xDirection = parallelLinesY && cs_net_lib.Compare.EQ(point1.X, point2.X);
                if (!xDirection)
                {
                    if (line3 == null)
                    {
                        line3 = DrawEndingLine(point2, vectorList[0], vectorList[1], orientation, point3);
                    }
                }

            }

            // When no ending line was produced, the leader falls back to the straight segment from
            // line1's start to line2's start.
            if (line3 == null)
            {
                line3 = new Tekla.Structures.Drawing.Line(this.view, this.line1.StartPoint, this.line2.StartPoint);
            }

            // xYAxis is true when point1 and point2 share X or Y within tolerance.
            bool xYAxis = cs_net_lib.Compare.EQ(point1.X, point2.X) || cs_net_lib.Compare.EQ(point1.Y, point2.Y);
            bool parallelPerpendicular = Data.MarkMainType == default(CreateMarking.MarkMainType) ||
              Data.MarkMainType == CreateMarking.MarkMainType.LineWithAngles;

            // The leader is skipped when it has zero length, or when all of these hold together:
            // it lies on an axis, the main type is the default or LineWithAngles, the points type
            // is not the default, and PropertyALineSymbol is greater than 0.
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(line3.StartPoint, line3.EndPoint) && (!xYAxis || !parallelPerpendicular ||
              Data.MarkPointsType == default(CreateMarking.MarkPointsType) || !cs_net_lib.Compare.GT(Data.PropertyALineSymbol, 0)))
            {
                line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line3.Insert();
                }

                // nastaveni line3 pokud pokud linie nejsou vuci sobe rovnobezne => pokud maji rozdilny smer
                if (!AreLinesParallel(line3, this.line1))
                {
                    // lineA only takes this leader when it is not parallel to line1, so a
                    // collinear leader leaves the earlier lineA in place.
                    lineA = line3;
                }

                if (!this.IsLineInList(line3))
                {
                    this.LineList.Add(new Tekla.Structures.Geometry3d.Line(line3.StartPoint, line3.EndPoint));
                }
            }

            // result is always set to line2, whether or not a leader was drawn.
            result = this.line2;
        }

        /// <summary>
        /// Draws line3
        /// </summary>
        /// <param name="line3"></param>
        /// <param name="insertLine3"></param>
        private void DrawLine3Custom(Tekla.Structures.Drawing.Line line3, bool insertLine3)
        {
            // parallelAnyAxis is true for the main types that are parallel with the X or Y axis.
            bool parallelAnyAxis = Data.MarkMainType == CreateMarking.MarkMainType.ParallelWithXAxis
              || Data.MarkMainType == CreateMarking.MarkMainType.ParallelWithYAxis;

            // The line is drawn if it exists and has length. It is skipped only when three things
            // hold together: the main type is parallel to an axis, the points type is
            // LinesDecreaseToPointP2 or LinesDecreaseFromPointP1, and insertLine3 is true.
            if (line3 != null && !Tekla.Structures.Geometry3d.Point.AreEqual(line3.StartPoint, line3.EndPoint) &&
              (!parallelAnyAxis || (Data.MarkPointsType != CreateMarking.MarkPointsType.LinesDecreaseToPointP2
              && Data.MarkPointsType != CreateMarking.MarkPointsType.LinesDecreaseFromPointP1) || !insertLine3))
            {
                line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line3.Insert();
                }

                // An existing lineA is kept. The new line becomes lineA, and is recorded in
                // LineList, only when no leader has been chosen yet.
                if (this.lineA == null)
                {
                    this.lineA = line3;

                    if (!IsLineInList(line3))
                    {
                        LineList.Add(new Tekla.Structures.Geometry3d.Line(line3.StartPoint, line3.EndPoint));
                    }
                }
            }
        }

        /// <summary>
        /// Draws line3 to the symbol point
        /// </summary>
        /// <param name="point3"></param>
        /// <param name="vectorRebar"></param>
        /// <param name="move"></param>
        /// <param name="lastPoint"></param>
        /// <param name="drawSymbolParam"></param>
        private void DrawLine3(Tekla.Structures.Geometry3d.Point point3,
          Tekla.Structures.Geometry3d.Vector vectorRebar, double move,
          Tekla.Structures.Geometry3d.Point lastPoint, DrawSymbolParams drawSymbolParam)
        {
            // None of the lines drawn by this overload are added to LineList.
            Tekla.Structures.Drawing.Line line3;

            // Here scaling is true for the PerpendicularLine and ParallelAndPerpendicular main
            // types, unlike the parameterless DrawLine3.
            bool scaling = Data.MarkMainType == CreateMarking.MarkMainType.PerpendicularLine ||
              Data.MarkMainType == CreateMarking.MarkMainType.ParallelAndPerpendicular;

            // The symbol leader is drawn when DistanceA is nonzero and differs from
            // PropertyALineSymbol, and in addition the points are spaced from P1, the lines are
            // parallel to an axis, or scaling applies.
            if (cs_net_lib.Compare.NZ(drawSymbolParam.DistanceA) && cs_net_lib.Compare.NE(drawSymbolParam.DistanceA, Data.PropertyALineSymbol)
              && (Data.MarkPointsType == CreateMarking.MarkPointsType.LinesDecreaseFromPointP1 ||
              Data.MarkPointsType == CreateMarking.MarkPointsType.LinesIncreaseFromPointP1 ||
              this.parallelLinesX || this.parallelLinesY || scaling))
            {
                if (lastPoint == null || cs_net_lib.Geo.CompareTwoPoints3D(lastPoint, new Tekla.Structures.Geometry3d.Point(0, 0, 0)))
                {
                    // A null last point, or one at the origin, means the leader starts at point3
                    // moved along vectorRebar by (MoveSummary - move) times Orientation. Example:
                    // MoveSummary 300, move 100, Orientation -1, vectorRebar (1,0,0) and point3
                    // (0,0,0) give a start of (-200,0,0).
                    line3 = new Tekla.Structures.Drawing.Line(this.view, new Tekla.Structures.Geometry3d.Point(point3 + vectorRebar *
                      (drawSymbolParam.MoveSummary - move) * drawSymbolParam.Orientation), point3);
                }
                else
                {
                    // Otherwise the leader joins the last good line's origin to lastPoint.
                    line3 = new Tekla.Structures.Drawing.Line(this.view, drawSymbolParam.LastGoodLine.Origin, lastPoint);
                }

                line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line3.Insert();
                }
            }
            else
            {
                // vykresleni line3 mezi line1 a line2
                if (this.endPointLine2 != null)
                {
                    // With an end point set for line2, the line drawn extends from line2's end to
                    // that point.
                    line3 = new Tekla.Structures.Drawing.Line(this.view, this.line2.EndPoint, this.endPointLine2);
                    line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                    line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    if (Data.LineTypeLeader != 7)
                    {
                        line3.Insert();
                    }
                }
                // pokud line3 existuje vykresli
                else if (lineA != null)
                {
                    // Otherwise the current lineA is styled with the leader settings and inserted
                    // again. It stays the same object, so the style change also shows wherever
                    // lineA is used.
                    line3 = this.lineA;
                    line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                    line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    if (Data.LineTypeLeader != 7)
                    {
                        line3.Insert();
                    }
                }
            }
        }

        /// <summary>
        /// Draws line3 if orientation is LUAD
        /// </summary>
        /// <param name="pointList"></param>
        /// <param name="vectorList"></param>
        /// <param name="result"></param>
        private Tekla.Structures.Drawing.Line DrawLine45(ref List<Tekla.Structures.Geometry3d.Point> pointList,
          List<Tekla.Structures.Geometry3d.Vector> vectorList, ref Tekla.Structures.Drawing.Line result)
        {
            // Uses pointList entries 1 to 3, so the list needs at least four points. Entry 0 is
            // not read.
            Tekla.Structures.Geometry3d.Point point1 = pointList[1];
            Tekla.Structures.Geometry3d.Point point2 = pointList[2];
            Tekla.Structures.Geometry3d.Point point3 = pointList[3];

            // result is set to line2 before anything is drawn, so the caller receives it on every
            // path.
            result = this.line2;

            Tekla.Structures.Drawing.Line line3Custom = null;
            // Non-standard endings build an ending line from point1 with orientation 1.
            if (Data.MarkEndingType != CreateMarking.MarkEndingType.StandardLine)
            {
                line3Custom = DrawEndingLine(point1, vectorList[0], vectorList[1], 1, point2);
                if (line3Custom != null)
                {
                    // When an ending line was made, point3 moves back along the first vector by
                    // PropertyC. Example: vectorList[0] (1,0,0), PropertyC 50 and point3 (500,0,0)
                    // give (450,0,0).
                    point3 -= (Tekla.Structures.Geometry3d.Point)(vectorList[0] * Data.PropertyC);
                }
            }

            Tekla.Structures.Drawing.Line line3;
            // kontrola zda je bod line2.StartPoint a point3 odlisny
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(line2.StartPoint, point3))
            {
                // The segment to point3 starts at the custom ending line's end when one exists.
                // Otherwise it starts at line2's start. It is drawn only when line2's start and
                // point3 differ.
                if (Data.MarkEndingType != CreateMarking.MarkEndingType.StandardLine && line3Custom != null)
                {
                    line3 = new Tekla.Structures.Drawing.Line(this.view, new Tekla.Structures.Geometry3d.Point(line3Custom.EndPoint), point3);
                }
                else
                {
                    line3 = new Tekla.Structures.Drawing.Line(this.view, new Tekla.Structures.Geometry3d.Point(line2.StartPoint), point3);
                }

                line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line3.Insert();
                }

                if (!this.IsLineInList(line3))
                {
                    this.LineList.Add(new Tekla.Structures.Geometry3d.Line(line3.StartPoint, line3.EndPoint));
                }
            }

            // pokud si nejsou point1 a point3 rovny vytvori line3Line2 z point3 k point1
            if (!Tekla.Structures.Geometry3d.Point.AreEqual(line1.StartPoint, point3))
            {
                // The segment from line1's start to point3 becomes lineA, replacing any earlier
                // choice.
                line3 = new Tekla.Structures.Drawing.Line(this.view, new Tekla.Structures.Geometry3d.Point(line1.StartPoint), point3);
                line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                if (Data.LineTypeLeader != 7)
                {
                    line3.Insert();
                }

                this.lineA = line3;

                if (!this.IsLineInList(line3))
                {
                    LineList.Add(new Tekla.Structures.Geometry3d.Line(line3.StartPoint, line3.EndPoint));
                }
            }

            // The possibly moved point3 is written back through the ref list, so the caller sees
            // the shifted position.
            pointList[3] = point3;

            // Returns the custom ending line, or null when the ending is standard or
            // DrawEndingLine produced none.
            return line3Custom;
        }
    }
}
