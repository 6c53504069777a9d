using System.Collections.Generic;
using cs_net_lib;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using static cs_net_lib.Drawings;
using Line = Tekla.Structures.Drawing.Line;

namespace RebarGroupMarking
{
    public partial class CreateMarking
    {
        /// <summary>D1 counts only in (0, P2P3], as for the E subtype.</summary>
        private void SetLinesPropertiesMarkSubType4CheckD1Property(double distanceP2P3, ref LineProperties properties)
        {
            if (Compare.GT(Data.PropertyD1, 0.0) && Compare.LE(Data.PropertyD1, distanceP2P3))
            {
                properties.ExistD1Property = true;
            }
        }

        /// <summary>
        /// The H-or-V subtype reads H and V, the V-or-E subtype V and E (E only below P1P3); each
        /// counts when positive.
        /// </summary>
        private void SetLinesPropertiesMarkSubTypeWithout4(Point point2, Point point3, LineDistances lineDistances, ref LineProperties properties)
        {
            SetLinesPropertiesMarkSubType4CheckD1Property(lineDistances.DistanceP2P3, ref properties);
            properties.ExistVProperty = Compare.GT(Data.PropertyV, 0.0);
            if (Data.MarkSubType == MarkSubType.DefinedByHPropertyOrVProperty)
            {
                properties.ExistHProperty = Compare.GT(Data.PropertyH, 0.0);
            }
            else
            {
                properties.ExistEProperty = Compare.GT(Data.PropertyE, 0.0) && Compare.LT(Data.PropertyE, lineDistances.DistanceP1P3);
            }
        }

        /// <summary>
        /// The direction of the marks' line: from point3 through point2, along the axis for the axis
        /// types; along the distribution line (point5 to point4) for the perpendicular types. When
        /// those points meet, the bar direction (turned for the perpendicular types) or the axis.
        /// </summary>
        private Vector SetMarkLineVector(Point point1, Point point2, Point point3, Point point4, Point point5)
        {
            bool alongDistribution = Data.MarkMainType == MarkMainType.PerpendicularLine || Data.MarkMainType == MarkMainType.ParallelAndPerpendicular;
            Vector vector = alongDistribution ? new Vector(point4 - point5) : new Vector(point2 - point3);
            vector.Z = 0.0;
            if (Data.MarkMainType == MarkMainType.ParallelWithXAxis)
            {
                vector.Y = 0.0;
            }
            if (Data.MarkMainType == MarkMainType.ParallelWithYAxis)
            {
                vector.X = 0.0;
            }
            if (Compare.ZR(vector.X) && Compare.ZR(vector.Y))
            {
                if (Data.MarkMainType == MarkMainType.ParallelWithXAxis || Data.MarkMainType == MarkMainType.ParallelWithYAxis)
                {
                    vector = Data.MarkMainType == MarkMainType.ParallelWithXAxis ? new Vector(1.0, 0.0, 0.0) : new Vector(0.0, 1.0, 0.0);
                }
                else
                {
                    vector = alongDistribution ? new Vector(-rebarVector.Y, rebarVector.X, 0.0) : new Vector(rebarVector.X, rebarVector.Y, 0.0);
                }
            }
            vector.Normalize();
            return vector;
        }

        /// <summary>
        /// The crossings of a group or set that the drawing does not customise: the bars its
        /// visibility shows are visible (a set's bars are walked in reverse); the others are hidden
        /// bars, only the first and last with FirstAndLast 1, none with NoLineNoSymbolNoHelpLine.
        /// </summary>
        private void SetNotCustomizedIntersect(ReinforcementBase.ReinforcementVisibilityTypes visibility, List<Reinforcement> rebarList, IntersectParams intersectParams)
        {
            List<int> visiblePositions = GetVisibleRebarPositionsFromReinforcementGroup(intersectParams.RebarCount - 1, visibility, rebarList != null);
            int last = intersectParams.Result.Count - 1;
            for (int i = 0; i <= last; i++)
            {
                bool visible = visiblePositions.Contains(i);
                if (visible || (Data.SmallLineOptionNotVisualized != SmallLineOption.NoLineNoSymbolNoHelpLine && (Data.FirstAndLast != 1 || i == 0 || i == last)))
                {
                    lineAndSymbolList.Add(LineAndSymbolCalculation(intersectParams.Result[i], visible, intersectParams.RebarSolid, intersectParams.ResultRebarPointList[i], intersectParams.RebarVector));
                }
            }
        }

        /// <summary>
        /// Without an ending, the perpendicular path has no axis-parallel lines and no text point of
        /// their own; the ParallelAndPerpendicular leg lineB joining line1 to line2 is drawn here.
        /// </summary>
        private void SetPerpendMainLineProperties()
        {
            parallelLinesX = false;
            parallelLinesY = false;
            textPoint = null;
            if (lineB != null && Data.MarkEndingType == MarkEndingType.NotCreated && !Point.AreEqual(lineB.StartPoint, lineB.EndPoint))
            {
                if (Data.LineTypeLeader != EmptyLineType)
                {
                    lineB.Insert();
                }
                if (!IsLineInList(lineB))
                {
                    LineList.Add(new Tekla.Structures.Geometry3d.Line(lineB.StartPoint, lineB.EndPoint));
                }
            }
        }

        /// <summary>The symbols step along rebarVector, turned to the side the symbol line runs to.</summary>
        private void SetRebarVectorOrientation(Vector vectorRebar)
        {
            rebarVector.Normalize();
            if (Compare.LT(rebarVector.Dot(vectorRebar), 0.0))
            {
                rebarVector *= -1.0;
            }
        }

        /// <summary>
        /// One MarkObject per picked group, bar and set with its marks above (mark 1), below (mark 2)
        /// and at the end (mark 3); objects with the same texts are counted once, written "Nx" before.
        /// </summary>
        private List<MarkObject> SetResultList()
        {
            var result = new List<MarkObject>();
            double rowDistance = Data.RowDistance * view.Attributes.Scale;
            string[] items = { Data.Mark1Items1, Data.Mark2Items1, Data.Mark3Items1 };
            string[] extraItems = { Data.ExtraMark1Items1, Data.ExtraMark2Items1, Data.ExtraMark3Items1 };
            string[] texts = { Data.TextMark1, Data.TextMark2, Data.TextMark3 };
            int[] createExtraMarks = { Data.CreateExtraMark1, Data.CreateExtraMark2, Data.CreateExtraMark3 };
            foreach (RebarStruct rebar in FillResultList())
            {
                var creators = new DrawingMarksCreator[3];
                for (int i = 0; i < 3; i++)
                {
                    DrawingMark extraMark;
                    DrawingMark mark = CreateDrawingMark(rebar, items[i], extraItems[i], rowDistance, i + 1, rebar.ReinforcementList.Count > 0, out extraMark);
                    creators[i] = GetDrawingMarksCreator(mark, extraMark, texts[i], createExtraMarks[i], rowDistance);
                }
                var markObject = new MarkObject(creators[0], creators[1], creators[2], rebar.ReinforcementBase, 1);
                MarkObject same = result.Find(m => m.CompareTextObj(markObject));
                if (same != null)
                {
                    same.IncrementCount();
                }
                else
                {
                    result.Add(markObject);
                }
            }
            foreach (MarkObject markObject in result.FindAll(m => m.Count > 1))
            {
                markObject.AddBeforeText(markObject.Count + "x");
            }
            return result;
        }

        /// <summary>
        /// lineA runs along the distribution line, so the symbols step across it: the symbol line
        /// turns towards point3 and rebarVector follows it.
        /// </summary>
        private void SetSymbolLineAndRebarVector(Point point3, ref Vector symbolLine)
        {
            symbolLine = new Vector(-symbolLine.Y, symbolLine.X, 0.0);
            if (Compare.LT(symbolLine.Dot(new Vector(point3 - lineA.StartPoint)), 0.0))
            {
                symbolLine *= -1.0;
            }
            symbolLine.Normalize();
            rebarVector = new Vector(symbolLine);
        }

        /// <summary>
        /// Marks read from left to right, or upwards: a line running to the left or straight down is
        /// read from its end (orientationChange 1, textPoint its end) and vectorLine stays against
        /// it; otherwise vectorLine turns along the line. vectorLine is made a unit vector.
        /// </summary>
        private void SetTextLineVector(Line line, ref Vector vectorLine, ref int orientationChange, ref Point textPoint)
        {
            if (Compare.LT(line.EndPoint.X, line.StartPoint.X)
                || (Compare.EQ(line.EndPoint.X, line.StartPoint.X) && Compare.LT(line.EndPoint.Y, line.StartPoint.Y)))
            {
                orientationChange = 1;
                textPoint = new Point(line.EndPoint);
            }
            else
            {
                vectorLine = vectorLine * -1.0;
            }
            vectorLine.Normalize();
        }
    }
}
