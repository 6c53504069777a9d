/*
 * Draws the marking for a group of rebars in a drawing view: symbols along the bars, leader,
 * distribution and main lines, rows of text marks, and the helper geometry these need. The methods
 * share instance state instead of passing it: line1 and line2 describe the base and main lines,
 * lineA, minIntersect and maxIntersect hold intersection results, and rebarVector, listPoint,
 * parallelLinesX/Y and LineList are written here and read by other steps. FindPoint3Internal
 * computes a base point and sets rebarVector, which DrawSymbolLineAndSetParams then uses to offset
 * each symbol. DrawLinesAndEndingLine either hands off to DrawPerpendMainLine, which may call
 * DrawMainLine3 and DrawSpecialEndingLine, or runs DrawLines, which reshapes the points through
 * the SetLinesOption helpers in a fixed order. Wherever a line type equals Constants.LineTypes[7],
 * or the leader type index is 7, the line is built but not inserted into the drawing.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures.Model;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Drawing;
using Tekla.Structures.Drawing.UI;
using DrawingObject = Tekla.Structures.Drawing.DrawingObject;
using Line = Tekla.Structures.Drawing.Line;
using System.Linq.Expressions;
using System.Windows.Forms.VisualStyles;
using Tekla.Structures.Model.UI;
using Tekla.Structures;
using cs_net_lib;
using static cs_net_lib.Drawings;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        /// <summary>
        /// Rysuje symbole na prętach.
        /// </summary>
        /// <param name="symbolList">Lista symboli do narysowania.</param>
        /// <param name="point3">Pierwszy punkt.</param>
        /// <param name="vectorRebar">Wektor kierunkowy pręta.</param>
        private void DrawSymbols(List<LineAndSymbol> symbolList, Point point3, Vector vectorRebar)
        {
            // orient is +1 by default and becomes -1 for the two "from point P1" layouts, so
            // symbols are laid out in the opposite direction.
            int orient = 1;
            SetRebarVectorOrientation(vectorRebar);
            if (Data.MarkPointsType == MarkPointsType.LinesDecreaseFromPointP1 ||
                Data.MarkPointsType == MarkPointsType.LinesIncreaseFromPointP1)
            {
                orient = -1;
            }
            var orientation2 = orient;
            // For a line parallel to the X axis with the H/V subtype, a slanted line1 (neither X
            // nor Y constant) flips the orientation passed on once more; orient itself is kept for
            // nothing else here.
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis
                && Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty
                && Compare.NE(line1.StartPoint.X, line1.EndPoint.X)
                && Compare.NE(line1.StartPoint.Y, line1.EndPoint.Y))
            {
                orientation2 = -orient;
            }
            var distanceA = 0.0;

            // Only the X and Y components are used below, so the angle is measured in the drawing
            // plane even if the vectors have a Z part.
            Vector lineVector = new Vector(line1.EndPoint - line1.StartPoint);
            lineVector.Normalize();
            double lengthRebar = Math.Sqrt(vectorRebar.X * vectorRebar.X + vectorRebar.Y * vectorRebar.Y);
            double lengthLine = Math.Sqrt(lineVector.X * lineVector.X + lineVector.Y * lineVector.Y);
            // Angle between the rebar and line1 from the dot product divided by the product of
            // lengths; for example, rebar (1,0) and line (0.707,0.707) give cos = 0.707 and angle
            // = π/4.
            double angle = Math.Acos((vectorRebar.X * lineVector.X + vectorRebar.Y * lineVector.Y) / (lengthRebar * lengthLine));
            // Math.Acos never returns a negative number; if its argument is NaN, for example from
            // a zero-length vector, the comparison is false and distanceA stays 0.
            if (angle >= 0)
            {
                // Converts the required perpendicular spacing into spacing measured along line1:
                // with PropertyALineSymbol = 10, an angle of 90° gives 10 and an angle of 30°
                // gives 20.
                distanceA = Data.PropertyALineSymbol / Math.Sin(angle);
            }
            // listPoint is checked after the symbol loop, so it is reset here; the check then
            // depends only on points gathered during this call.
            listPoint = new List<Point>();
            endPointLine2 = null;
            Tekla.Structures.Geometry3d.Point lineA2 = DrawSymbolLineAndSetParams(symbolList, point3, vectorRebar, distanceA, orientation2, out DrawSymbolParams drawSymbolParam);
            if (listPoint != null && listPoint.Count > 0)
            {
                // The closing line is drawn only when the symbol pass produced at least one point.
                DrawLine3(point3, vectorRebar, distanceA, lineA2, drawSymbolParam);
            }
        }

        /// <summary>
        /// Rysuje linię tekstową do oznaczenia prętów.
        /// </summary>
        /// <param name="line">Linia geometryczna danych dla prętów.</param>
        /// <param name="point">Pozycja linii geometrycznej.</param>
        private void DrawTextLine(Line line, Point point)
        {
            // Both values are overwritten: textOrientation by the out parameter below, and
            // labelOrientation in the Mark3 branch.
            int textOrientation = -1;
            int labelOrientation = -1;

            Vector vector, vector2, vector4;
            // Returns the point the marks start from; vector2 is the side-offset direction for the
            // rows and vector4 the direction past the line end used for the third mark.
            Point startPointOfLine = SetDrawTextVectorAndOrientation(line, point, out textOrientation, out vector, out vector2, out vector4);

            // Each mark object updates its symbol and pull-out angle from the line before any
            // sizes are measured below.
            foreach (MarkObject markObject in resultList)
            {
                markObject.SetSymbolAndPullOutAngle(line);
            }
            // RowDistance is clamped to the range 0.5–1.5 and then scaled by the view: with scale
            // 20, a value of 2 gives 30, 0.3 gives 10 and 1 gives 20.
            double rowDistance = Data.RowDistance * view.Attributes.Scale;
            if (Compare.GT(Data.RowDistance, 1.5))
            {
                rowDistance = 1.5 * view.Attributes.Scale;
            }
            if (Compare.LT(Data.RowDistance, 0.5))
            {
                rowDistance = 0.5 * view.Attributes.Scale; // rowDistance jest zależne od skali.
            }

            // Besides the largest mark size, the helper reports the height and width of the end
            // marks through out parameters, and these set the end-mark offsets.
            double maxMarkSize = GetMaxMarkSize(rowDistance, out double endMarksHeight, out double endMarksWidth);
            // Upper rows start above the tallest mark and move toward the line, while lower rows
            // start one row distance away and move outward; for example, maxMarkSize 40 and
            // rowDistance 20 give upOffset 60, which drops to 25 after an upper mark 15 high.
            double upOffset = maxMarkSize + rowDistance;
            // End marks start half their total height from the anchor and step in the other
            // direction as each one is drawn.
            double endOffset = endMarksHeight / 2.0;
            double downOffset = rowDistance;

            Point p = null;
            // The end-mark anchor sits Mark3Distance past the line end along vector4; when
            // textOrientation is 1 it is pushed further by the end-mark width and the labels flip
            // to the other side.
            if (Data.CreateMark3)
            {
                if (textOrientation == 1)
                {
                    p = new Point(line.EndPoint + vector4 * Data.Mark3Distance);
                    p = p + vector4 * endMarksWidth;
                    labelOrientation = -1;
                }
                else
                {
                    p = new Point(line.EndPoint + vector4 * Data.Mark3Distance);
                    labelOrientation = 1;
                }
            }
            // markLine keeps the original end points unless textOrientation is 1, in which case it
            // runs from startPointOfLine back to line.StartPoint; every mark row is drawn against
            // it.
            Line markLine = new Line(view, line.StartPoint, line.EndPoint);
            if (textOrientation == 1)
            {
                markLine.StartPoint = startPointOfLine;
                markLine.EndPoint = line.StartPoint;
            }

            // Only the first result object's end marks are drawn with the angle applied; the flag
            // is cleared after the first pass even if nothing was drawn in it.
            bool needSetAngle = true;
            for (int i = 0; i < resultList.Count; i++)
            {
                DrawingMarksCreator marksUp = resultList[i].MarksUp;
                DrawingMarksCreator marksDown = resultList[i].MarksDown;
                DrawingMarksCreator marksEnd = resultList[i].MarksEnd;
                // Empty or missing mark sets are skipped, so their rows consume no offset.
                if (Data.CreateMark1 && marksUp != null && marksUp.TotalSize.Width > 0)
                {
                    // Upper marks use vector2 * -textOrientation and lower marks vector2 *
                    // textOrientation, so the two stacks sit on opposite sides of the line.
                    marksUp.Draw(markLine, new Point(startPointOfLine + vector2 * (-textOrientation) * upOffset), true);
                    upOffset -= rowDistance + marksUp.TotalSize.Height;
                }
                if (Data.CreateMark2 && marksDown != null && marksDown.TotalSize.Width > 0)
                {
                    marksDown.Draw(markLine, new Point(startPointOfLine + vector2 * textOrientation * downOffset), true);
                    downOffset += rowDistance + marksDown.TotalSize.Height;
                }
                if (Data.CreateMark3 && marksEnd != null && marksEnd.TotalSize.Width > 0)
                {
                    marksEnd.Draw(markLine, p + vector2 * labelOrientation * endOffset, needSetAngle);
                    endOffset -= rowDistance + marksEnd.TotalSize.Height;
                }
                needSetAngle = false;
            }
        }

        /// <summary>
        /// Rysuje wymagany typ linii.
        /// </summary>
        /// <param name="line">Kolejna linia.</param>
        private void DrawLineBetweenIntersection(Line line)
        {
            // The leader from line1's start to minIntersect is considered only when line1 has
            // length; CompareThreePoints must return null and the leader must have length before
            // it is styled.
            if (!Point.AreEqual(line1.StartPoint, line1.EndPoint))
            {
                Line line3 = new Line(view, line1.StartPoint, minIntersect);
                if (CompareThreePoints(maxIntersect, minIntersect, line1.StartPoint, false) == null && !Point.AreEqual(line3.StartPoint, line3.EndPoint))
                {
                    int colorLineLeader = Data.LineColorLeader;
                    line3.Attributes.Line.Color = GetTeklaColourByComboboxIndex(colorLineLeader);
                    line3.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    // Leader type index 7 skips insertion, so the leader is built and styled but
                    // not added to the drawing.
                    if (Data.LineTypeLeader != 7)
                    {
                        line3.Insert();
                    }
                }
            }
            // The given line is inserted only if it has length and its type is not
            // Constants.LineTypes[7]; the same steps appear in DrawLineWithIntersectsPoints.
            if (!Point.AreEqual(line.StartPoint, line.EndPoint) && line.Attributes.Line.Type != Constants.LineTypes[7])
            {
                line.Insert();
            }
        }

        /// <summary>
        /// Rysuje linię odniesienia do punktów przecięcia oraz podaną linię.
        /// </summary>
        /// <param name="line">Linia do narysowania.</param>
        private void DrawLineWithIntersectsPoints(Line line)
        {
            // Same leader logic as DrawLineBetweenIntersection: a leader from line1's start to
            // minIntersect, styled with the leader colour and type, and not inserted when the type
            // index is 7.
            if (!Point.AreEqual(line1.StartPoint, line1.EndPoint))
            {
                Line leaderLine = new Line(view, line1.StartPoint, minIntersect);
                if (CompareThreePoints(maxIntersect, minIntersect, line1.StartPoint, false) == null && !Point.AreEqual(leaderLine.StartPoint, leaderLine.EndPoint))
                {
                    leaderLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorLeader);
                    leaderLine.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeLeader];
                    if (Data.LineTypeLeader != 7)
                    {
                        leaderLine.Insert();
                    }
                }
            }
            // The passed line is skipped when it has zero length or uses Constants.LineTypes[7].
            if (!Point.AreEqual(line.StartPoint, line.EndPoint) && line.Attributes.Line.Type != Constants.LineTypes[7])
            {
                line.Insert();
            }
        }

        /// <summary>
        /// Rysuje linię rozkładu, linie główne oraz linię końcową.
        /// </summary>
        /// <param name="point1">Pierwszy punkt.</param>
        /// <param name="point2">Drugi punkt.</param>
        /// <param name="point3">Trzeci punkt.</param>
        /// <param name="drawLine">Flaga - true jeżeli rysujemy linię między przecięciami.</param>
        private void DrawLinesAndEndingLine(Point point1, Point point2, Point point3, bool drawLine)
        {
            // The distribution line spans the two extreme intersections, maxIntersect to
            // minIntersect, and takes its colour and type from the distribution settings.
            Line distributionLine = new Line(view, maxIntersect, minIntersect);
            distributionLine.Attributes.Line.Color = GetTeklaColourByComboboxIndex(Data.LineColorDistribution);
            distributionLine.Attributes.Line.Type = Constants.LineTypes[Data.LineTypeDistribution];
            // A subtype counts as defined unless it is NotCreated or DefinedByEProperty.
            bool isSubTypeDefined = Data.MarkSubType != MarkSubType.NotCreated && Data.MarkSubType != MarkSubType.DefinedByEProperty;
            // These two flags catch an axis-parallel mark whose line1 runs along the other axis,
            // for example ParallelWithYAxis with a horizontal line1 (equal start and end Y).
            bool isVerticalWithYAxis = Data.MarkMainType == MarkMainType.ParallelWithYAxis && isSubTypeDefined && Compare.EQ(line1.StartPoint.Y, line1.EndPoint.Y);
            bool isHorizontalWithXAxis = Data.MarkMainType == MarkMainType.ParallelWithXAxis && isSubTypeDefined && Compare.EQ(line1.StartPoint.X, line1.EndPoint.X);
            // These cases are drawn entirely by the perpendicular path, and the method returns
            // before DrawLines is reached.
            if (Data.MarkSubType == MarkSubType.NotCreated || Data.MarkMainType == MarkMainType.PerpendicularLine ||
                Data.MarkMainType == MarkMainType.ParallelAndPerpendicular || isVerticalWithYAxis || isHorizontalWithXAxis)
            {
                DrawPerpendMainLine(point1, point2, point3, distributionLine);
                return;
            }
            if (drawLine)
            {
                // The distribution line is drawn only for multiple mark points or when the symbol
                // spacing A is zero or negative, and only if the caller asked for it.
                if (Data.MarkPointsType == MarkPointsType.Multiple || Compare.LE(Data.PropertyALineSymbol, 0))
                {
                    DrawLineBetweenIntersection(distributionLine);
                }
            }
            // The variable is reused for DrawLines' result; when that result is non-null it
            // becomes the new line2 and is recorded once in LineList as a geometry line.
            distributionLine = DrawLines(point3, point2, point1);
            if (distributionLine != null)
            {
                line2 = distributionLine;
                if (!IsLineInList(line2))
                {
                    LineList.Add(new Tekla.Structures.Geometry3d.Line(line2.StartPoint, line2.EndPoint));
                }
            }
        }

        /// <summary>
        /// Draeaw lines.
        /// </summary>
        /// <param name="point3">Punkt trzeci.</param>
        /// <param name="point2">Drugi punkt.</param>
        /// <param name="point1">Pierwszy punkt.</param>
        /// <returns>Wymiarowana linia drawing w celu analizy.</returns>
        private Line DrawLines(Point point3, Point point2, Point point1)
        {
            Line lineA2 = null;
            // Unit directions of line1 and line2 are passed to the option helpers as vectors[0]
            // and vectors[1].
            Vector lineVector = new Vector(line1.EndPoint - line1.StartPoint);
            lineVector.Normalize();
            Vector lineVector2 = new Vector(line2.EndPoint - line2.StartPoint);
            lineVector2.Normalize();

            // default
            Line line3 = null;

            // pTemp fills the fourth slot of points; the helpers receive the list by ref and may
            // replace any of its entries.
            Point pTemp = new Point();

            // The gap between point3 and point2 is rounded to three decimals before it drives the
            // line distances.
            double distanceA = Math.Round(Distance.PointToPoint(point3, point2), 3);
            bool isReadyFor2dLine = false;
            // These shared fields are cleared first so that only the helpers called below decide
            // their values for this drawing.
            parallelLinesX = false;
            parallelLinesY = false;
            textPoint = null;
            lineA = null;

            List<Point> points = new List<Point>();
            points.Add(point1);
            points.Add(point2);
            points.Add(point3);
            points.Add(pTemp);

            List<Vector> vectors = new List<Vector>();
            vectors.Add(lineVector);
            vectors.Add(lineVector2);

            LineDistances lineDistances = SetLinesDistances(points, vectors, distanceA, out Point pToMove);
            LineProperties lineProperties = SetLinesProperties(point2, point3, lineDistances);

            // Tutaj następuje zmiana współrzędnych punktów.
            bool isNotDrawing = SetLinesOption0And4(ref points, vectors, lineDistances, ref line3, ref lineProperties, ref isReadyFor2dLine, ref lineA2);

            SetLinesOption2(ref points, vectors, pToMove, lineDistances, lineProperties, ref isReadyFor2dLine, ref lineA2);
            int orient = SetLinesOption3(ref points, vectors, lineDistances, lineProperties, ref isReadyFor2dLine, ref lineA2);
            // The ending line is drawn when a helper marked the 2D line as ready or an ending type
            // is chosen, but never when the first helper reported isNotDrawing.
            if (isReadyFor2dLine || Data.MarkEndingType != MarkEndingType.NotCreated)
            {
                if (!isNotDrawing)
                {
                    DrawLine3(line3, points, vectors, orient, ref lineA2);
                }
            }

            if (Data.MarkPointsType == MarkPointsType.Multiple || Compare.LE(Data.PropertyALineSymbol, 0))
            {
                DrawIntersectionLine();
            }

            // line2 is inserted when mark 1 or mark 2 is enabled, or when it is longer than 2.0
            // drawing units, and only if its type is not Constants.LineTypes[7].
            if ((Data.CreateMark1 || Data.CreateMark2 || Compare.GT(Distance.PointToPoint(line2.StartPoint, line2.EndPoint), 2.0)) && line2.Attributes.Line.Type != Constants.LineTypes[7])
            {
                line2.Insert();
            }
            if (!IsLineInList(line2))
            {
                LineList.Add(new Tekla.Structures.Geometry3d.Line(line2.StartPoint, line2.EndPoint));
            }

            // Returns null unless one of the helpers assigned lineA2.
            return lineA2;
        }

        /// <summary>
        /// Rysuje linie główną poprzeczną dłuższą na prętach.
        /// </summary>
        /// <param name="point1">Punkt pierwszy.</param>
        /// <param name="point2">Punkt drugi.</param>
        private void DrawMainLine3(Point point1, Point point2)
        {
            // direction stays 1 unless point1 lies beyond point2 on the tested axis; only one of
            // the two axis blocks can run, because they require different main types.
            int direction = 1;
            bool isMoved = false;
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis
                && Compare.EQ(line1.EndPoint.Y, line2.EndPoint.Y)
                && Data.MarkEndingType == MarkEndingType.NotCreated)
            {
                // For an X-parallel mark whose line ends share Y and that has no ending type,
                // line1 starts at point2's X and line2 is shifted vertically by the Y gap:
                // point1.Y = 100 and point2.Y = 40 move line2 down by 60.
                line1.StartPoint.X = point2.X;
                if (Compare.GT(point1.Y, point2.Y))
                {
                    direction = -1;
                }
                double distanceY = Math.Abs(point1.Y - point2.Y);
                line2.StartPoint.Y += distanceY * direction;
                line2.EndPoint.Y += distanceY * direction;
                isMoved = true;
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis
                && Compare.EQ(line1.EndPoint.X, line2.EndPoint.X)
                && Data.MarkEndingType == MarkEndingType.NotCreated)
            {
                // The Y-parallel case mirrors the X case: line1 starts at point2's Y and line2
                // shifts horizontally by |point1.X − point2.X|, negative when point1.X is larger.
                line1.StartPoint.Y = point2.Y;
                double distanceX = Math.Abs(point1.X - point2.X);
                if (Compare.GT(point1.X, point2.X))
                {
                    direction = -1;
                }
                line2.StartPoint.X += distanceX * direction;
                line2.EndPoint.X += distanceX * direction;
                isMoved = true;
            }
            if (Data.MarkMainType == MarkMainType.PerpendicularLine
                && Data.MarkEndingType == MarkEndingType.NotCreated)
            {
                // For a perpendicular main line, line2 moves toward point2 (away from it for the
                // P1 layouts) by half the total symbol span.
                Vector vector = new Vector(point2 - line2.StartPoint);
                vector.Normalize();
                if (Data.MarkPointsType == MarkPointsType.LinesDecreaseFromPointP1 ||
                    Data.MarkPointsType == MarkPointsType.LinesIncreaseFromPointP1)
                {
                    vector *= -1.0;
                }
                // The span is the spacing times the gaps between symbols: A = 50 and 5 symbols
                // give 200, so line2 shifts by 100.
                double symbolsLength = Data.PropertyALineSymbol * (lineAndSymbolList.Count - 1);
                line2.StartPoint = new Point((Point)(line2.StartPoint + vector * (symbolsLength / 2.0)));
                line2.EndPoint = new Point((Point)(line2.EndPoint + vector * (symbolsLength / 2.0)));
                isMoved = true;
            }
            // The parameterless DrawLine3 runs only if a block moved the lines and line1 and line2
            // no longer start at the same point.
            if (isMoved && !Point.AreEqual(line1.StartPoint, line2.StartPoint))
            {
                DrawLine3();
            }
        }

        /// <summary>
        /// Rysuje główną linię poprzeczną.
        /// </summary>
        /// <param name="point1">Pierwszy punkt.</param>
        /// <param name="point2">Drugi punkt.</param>
        /// <param name="point3">Punkt trzeci.</param>
        /// <param name="line">Linia wymiarowa.</param>
        private void DrawPerpendMainLine(Point point1, Point point2, Point point3, Line line)
        {
            // DrawMainLine3 is used only for single-point layouts with positive spacing A, and
            // only for the unset subtype or the perpendicular main types.
            if (Data.MarkSubType == MarkSubType.NotCreated || Data.MarkMainType == MarkMainType.PerpendicularLine ||
                Data.MarkMainType == MarkMainType.ParallelAndPerpendicular)
            {
                if (Data.MarkPointsType != MarkPointsType.Multiple && Compare.GT(Data.PropertyALineSymbol, 0))
                {
                    DrawMainLine3(point1, point2);
                }
            }
            // Line properties are set after any moves by DrawMainLine3 and before the ending line
            // and line2 are drawn.
            SetPerpendMainLineProperties();

            if (Data.MarkEndingType != MarkEndingType.NotCreated)
            {
                DrawSpecialEndingLine(point2, point3);
            }

            // Leaders and the distribution line are drawn only for multiple mark points or when
            // spacing A is zero or negative.
            if (Data.MarkPointsType == MarkPointsType.Multiple || Compare.LE(Data.PropertyALineSymbol, 0))
            {
                DrawLineWithIntersectsPoints(line);
            }
            if ((Data.CreateMark1 || Data.CreateMark2 || Compare.GT(Distance.PointToPoint(line2.StartPoint, line2.EndPoint), 2.0)) && line2.Attributes.Line.Type != Constants.LineTypes[7])
            {
                line2.Insert();
            }
            // line2 is recorded in LineList only once and only if it is not parallel to line1.
            if (!IsLineInList(line2) && !AreLinesParallel(line1, line2))
            {
                LineList.Add(new Tekla.Structures.Geometry3d.Line(line2.StartPoint, line2.EndPoint));
            }
        }

        /// <summary>
        /// Rysuje linię specjalnie końcową.
        /// </summary>
        /// <param name="point2">Pierwszy punkt.</param>
        /// <param name="point3">Trzeci punkt.</param>
        private void DrawSpecialEndingLine(Point point2, Point point3)
        {
            Vector vector = new Vector(line1.EndPoint - line1.StartPoint);
            vector.Normalize();
            Vector vector2 = new Vector(line2.EndPoint - line2.StartPoint);
            vector2.Normalize();
            // DrawEndingLine receives both unit directions and the orientation 1; a null result
            // sends control into the fallback below.
            Line line3 = DrawEndingLine(point2, vector, vector2, 1, point3);
            if (line3 == null)
            {
                // When the lines are axis-parallel and CompareThreePoints returns non-null for
                // line1 and point2, the fallback ending runs from line2's start to point2 and
                // line2 is shifted by that same vector, so it now starts at point2.
                if (parallelLinesX || parallelLinesY)
                {
                    if (CompareThreePoints(line1.StartPoint, line1.EndPoint, point2, false) != null && Data.MarkPointsType != MarkPointsType.Multiple && Compare.GT(Data.PropertyALineSymbol, 0))
                    {
                        line3 = new Line(view, line2.StartPoint, point2);
                        Vector vector3 = new Vector(point2 - line2.StartPoint);
                        line2.StartPoint = line2.StartPoint + vector3;
                        line2.EndPoint += vector3;
                    }
                }
            }
            // The extra special line is requested only for an ending type set with a subtype other
            // than E, positive spacing A, and lines that are not axis-parallel.
            bool isEndingWithoutE = Data.MarkEndingType != MarkEndingType.NotCreated && Data.MarkSubType != MarkSubType.DefinedByEProperty;
            bool addSpecialLine = isEndingWithoutE && Data.PropertyALineSymbol > 0.0 && !parallelLinesX && !parallelLinesY;
            DrawLine3Custom(line3, addSpecialLine);
        }

        /// <summary>
        /// Rysowanie linii symbolu i ustawianie parametrów.
        /// </summary>
        /// <param name="symbolList">Symbole do rysowania.</param>
        /// <param name="point3">Trzeci punkt.</param>
        /// <param name="vectorRebar">Wektor pręta.</param>
        /// <param name="move">Wartość ruchu.</param>
        /// <param name="orientation2">Orientacja drugiej linii.</param>
        /// <param name="drawSymbolParam">Linia symbolu.</param>
        private Point DrawSymbolLineAndSetParams(List<LineAndSymbol> symbolList, Point point3, Vector vectorRebar, double move, int orientation2, out DrawSymbolParams drawSymbolParam)
        {
            Point point = null;
            int j = symbolList.Count;
            int startIndex = 0;
            int direction = 1;
            Tekla.Structures.Geometry3d.Line lineThickAndConstant = null;
            // For axis-parallel or perpendicular marks the symbols follow lineA, so lineA must
            // already hold points here or the access throws; otherwise they follow line2.
            if (parallelLinesX || parallelLinesY || Data.MarkMainType == MarkMainType.PerpendicularLine ||
                Data.MarkMainType == MarkMainType.ParallelAndPerpendicular)
            {
                lineThickAndConstant = new Tekla.Structures.Geometry3d.Line(lineA.StartPoint, lineA.EndPoint);
            }
            else
            {
                lineThickAndConstant = new Tekla.Structures.Geometry3d.Line(line2.StartPoint, line2.EndPoint);
            }
            if (Data.MarkPointsType == MarkPointsType.LinesDecreaseFromPointP1 || Data.MarkPointsType == MarkPointsType.LinesIncreaseFromPointP1)
            {
                direction = -1;
            }
            // The parameters start at zero and are passed by ref to DrawLine on each pass, so
            // whatever DrawLine leaves in DistanceA sets the offset of the next symbol; the first
            // symbol is placed with no offset.
            drawSymbolParam = default(DrawSymbolParams);
            drawSymbolParam.DistanceA = 0;
            drawSymbolParam.MoveSummary = 0;
            drawSymbolParam.LastGoodLine = lineThickAndConstant;
            drawSymbolParam.Orientation = orientation2;
            // The "decrease" layouts walk the symbols from last to first and all other layouts
            // from first to last; an empty list draws nothing and returns null.
            if (Data.MarkPointsType == MarkPointsType.LinesDecreaseToPointP2 || Data.MarkPointsType == MarkPointsType.LinesDecreaseFromPointP1)
            {
                for (int i = j - 1; i >= startIndex; i--)
                {
                    SetAndDrawSymbol(symbolList[i],
                        new Vector((Point)(rebarVector * drawSymbolParam.DistanceA * direction)));
                    DrawLine(symbolList[i].Point, point3, direction, vectorRebar, move, ref drawSymbolParam, ref point);
                }
            }
            else
            {
                for (int i = startIndex; i < j; i++)
                {
                    SetAndDrawSymbol(symbolList[i],
                        new Vector((Point)(rebarVector * drawSymbolParam.DistanceA * direction)));
                    DrawLine(symbolList[i].Point, point3, direction, vectorRebar, move, ref drawSymbolParam, ref point);
                }
            }
            // Returns the point DrawLine last wrote through its ref parameter, or null if it never
            // wrote one.
            return point;
        }

        /// <summary>
        /// Tworzy listę struktur prętów z grup, prętów pojedynczych i zestawów prętów.
        /// </summary>
        /// <returns>Lista struktur prętów.</returns>
        private List<RebarStruct> FillResultList()
        {
            // The order of the result is fixed: reinforcement groups first, then single bars, then
            // rebar sets, each in its source order.
            List<RebarStruct> rebarStructs = new List<RebarStruct>();
            if (rebarList.Count > 0)
            {
                for (int i = 0; i < rebarList.Count; i++)
                {
                    RebarStruct rebarStruct = default(RebarStruct);
                    rebarStruct.ReinforcementBase = rebarList[i].ReinforcementGroup;
                    // Groups and single bars get a new empty list; only rebar sets carry their
                    // single-bar list.
                    rebarStruct.ReinforcementList = new List<Tekla.Structures.Model.Reinforcement>();
                    rebarStructs.Add(rebarStruct);
                }
            }
            if (rebarSingle.Count > 0)
            {
                for (int i = 0; i < rebarSingle.Count; i++)
                {
                    RebarStruct rebarStruct = default(RebarStruct);
                    rebarStruct.ReinforcementBase = rebarSingle[i].ReinforcementSingle;
                    rebarStruct.ReinforcementList = new List<Tekla.Structures.Model.Reinforcement>();
                    rebarStructs.Add(rebarStruct);
                }
            }
            if (rebarSetList.Count > 0)
            {
                for (int i = 0; i < rebarSetList.Count; i++)
                {
                    RebarStruct rebarStruct = default(RebarStruct);
                    RebarSetGroup rebarSetGroup = rebarSetList[i];
                    rebarStruct.ReinforcementBase = rebarSetGroup.ReinforcementSetGroup;
                    rebarStruct.ReinforcementList = rebarSetList[i].SingleRebarList;
                    rebarStructs.Add(rebarStruct);
                }
            }
            return rebarStructs;
        }

        /// <summary>
        /// Znajduje punkt przecięcia po przesunięciu dwóch linii.
        /// </summary>
        /// <param name="point">Punkt startowy vectora.</param>
        /// <param name="vector">Wektor pręta.</param>
        /// <param name="line">Linia symbolu.</param>
        /// <param name="isPerpendicular">Linia wektoru prostopadły</param>
        /// <returns>Nowy punkt przecięcia.</returns>
        private Point FindLineIntersect(Point point, Vector vector, Line line, bool isPerpendicular)
        {
            // The line's points are flattened to Z = 0 so that the intersection is found in the
            // drawing plane.
            line.StartPoint.Z = 0.0;
            line.EndPoint.Z = 0.0;
            Vector perpend = vector;
            // The perpendicular is the rebar direction turned 90° in XY: (1,0,0) becomes (0,−1,0)
            // and (0,1,0) becomes (−1,0,0). The plane then has this vector as its normal.
            if (isPerpendicular)
            {
                if (Compare.NZ(vector.X))
                {
                    perpend = new Vector(vector.Y, -1.0 * vector.X, vector.Z);
                }
                else
                {
                    perpend = new Vector(-1.0 * vector.Y, vector.X, vector.Z);
                }
            }
            // Without the perpendicular option the plane's normal is the rebar vector itself, so
            // the result is where the line crosses the plane across the bar at point.
            GeometricPlane geometricPlane = new GeometricPlane(point, perpend);
            Point intersection = Intersection.LineToPlane(new Tekla.Structures.Geometry3d.Line(line.StartPoint, line.EndPoint), geometricPlane);
            return intersection;
        }

        /// <summary>
        /// Znajduje punkt przecięcia po przesunięciu dwóch linii.
        /// </summary>
        /// <param name="point1">Trzeci punkt.</param>
        /// <param name="point2">Punkt druty.</param>
        /// <param name="rebar">Bazowy pręt.</param>
        /// <param name="newVector">Wynikowy wektor.</param>
        /// <param name="perpendVector">Wektor prostopadły.</param>
        /// <returns>Nowy punkt.</returns>
        private Point FindPoint3Internal(Point point1, Point point2, Tekla.Structures.Model.Reinforcement rebar, ref Vector newVector, ref Vector perpendVector)
        {
            Point point = new Point();
            // First attempt: the foot of the line through point1 along perpendVector on the line
            // through point2 along newVector; Point1 of the segment lies on that first line.
            LineSegment lineSegment = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(point2, newVector), new Tekla.Structures.Geometry3d.Line(point1, perpendVector));
            if (lineSegment != null)
            {
                point = new Point(lineSegment.Point1);
            }
            else
            {
                // When the first attempt fails, both vectors are rebuilt from the bar's local X
                // axis and their roles are swapped in the second intersection; a vertical axis
                // swaps X and Z instead of turning in XY.
                newVector = rebar.GetCoordinateSystem().AxisX;
                perpendVector = new Vector(newVector.Y, -1.0 * newVector.X, newVector.Z);
                if (Compare.NZ(newVector.X) || Compare.NZ(newVector.Y))
                {
                    newVector.Z = 0.0;
                }
                else
                {
                    perpendVector = new Vector(newVector.Z, newVector.Y, newVector.X);
                }
                lineSegment = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(point2, perpendVector), new Tekla.Structures.Geometry3d.Line(point1, newVector));
                if (lineSegment != null)
                {
                    point = new Point(lineSegment.Point1);
                }
            }
            // If the found point is point2 itself, rebarVector takes newVector, flipped so that
            // its dot product with point2 − point1 is positive; otherwise it points from the found
            // point to point2. It is normalized in both cases.
            if (Point.AreEqual(point2, point))
            {
                rebarVector = newVector;
                double dot = rebarVector.Dot(new Vector(point2 - point1));
                if (Compare.LE(dot, 0))
                {
                    rebarVector *= -1.0;
                }
            }
            else
            {
                rebarVector = new Vector(point2 - point);
            }
            rebarVector.Normalize();
            // For angled marks, point3 and point4 tilt the two legs by A2 and A1 degrees, and the
            // new point is where the tilted legs intersect.
            if (Data.MarkMainType == MarkMainType.LineWithAngles
                && (Math.Abs(Data.PropertyA1) > 0 || Math.Abs(Data.PropertyA2) > 0))
            {
                Point point3 = new Point(point);
                Point point4 = new Point(point);
                Vector vector = new Vector(point1 - point);
                vector.Normalize();
                Vector vector2 = new Vector(point2 - point);
                vector2.Normalize();
                if (Math.Abs(Data.PropertyA2) > 0)
                {
                    // Out-of-range angles are written back into Data, so the reset lasts into
                    // later calls: |A2| ≥ 80 becomes 0.
                    if (Compare.GE(Math.Abs(Data.PropertyA2), 80))
                    {
                        Data.PropertyA2 = 0;
                    }
                    double angleA2 = (Data.PropertyA2 * Math.PI) / 180.0;
                    // The offset is the leg length times the tangent: A2 = 45° with 100 from
                    // point1 to the point gives 100 toward point2.
                    double offsetA2 = Distance.PointToPoint(point1, point) * Math.Tan(angleA2);
                    point3 = point + vector2 * offsetA2;
                }
                if (Math.Abs(Data.PropertyA1) > 0)
                {
                    // |A1| ≥ 91 is reset to 30 in Data before the offset along the direction to
                    // point1 is computed.
                    if (Compare.GE(Math.Abs(Data.PropertyA1), 91))
                    {
                        Data.PropertyA1 = 30;
                    }
                    double angleA1 = (Data.PropertyA1 * Math.PI) / 180.0;
                    double offsetA1 = Distance.PointToPoint(point2, point) * Math.Tan(angleA1);
                    point4 = point + vector * offsetA1;
                }
                // If either angle is zero its helper point stays at the base point, so that leg is
                // not tilted; if the tilted lines do not intersect, the base point is returned.
                lineSegment = Intersection.LineToLine(new Tekla.Structures.Geometry3d.Line(point2, point4), new Tekla.Structures.Geometry3d.Line(point1, point3));
                if (lineSegment != null)
                {
                    point = new Point(lineSegment.Point1);
                }
            }
            return point;
        }
    }
}
