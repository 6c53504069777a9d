/*
 * Holds up to two drawing lines and two arcs that together make one drawn shape, with a shared
 * color and line type applied when they are inserted. Callers set Line1, Line2, Bending1 and
 * Bending2 and then call InsertLineInArea and InsertBending. InsertLineInArea clips each line to a
 * polygon before inserting it and, depending on LineType, adds lines joining the ends of Line1 and
 * Line2. Both methods return false when nothing was assigned or when any insert fails.
 */
using System;
using Tekla.Structures.Drawing;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;
using Arc = Tekla.Structures.Drawing.Arc;
using Line = Tekla.Structures.Drawing.Line;
using Polygon = Tekla.Structures.Model.Polygon;

namespace CrankingOfOverlappingRebars {
    public class CreatedLine {
        /// <summary>
        /// Defaults are Color1 and a solid line; LineStart and LineEnd can only be set by
        /// InsertLineInArea.
        /// </summary>
        public CreatedLine(TypeOfLine typeOfLine) {
            LineType = typeOfLine;
            Color = DrawingColors.Color1;
            Type = LineTypes.SolidLine;
            Bending1 = null;
            Bending2 = null;
            Line1 = null;
            Line2 = null;
            LineEnd = null;
            LineStart = null;
        }
        public Arc Bending1 { get; set; }
        public Arc Bending2 { get; set; }
        public DrawingColors Color { get; set; }
        public Line Line1 { get; set; }
        public Line Line2 { get; set; }
        public Line LineEnd { private set; get; }
        public Line LineStart { private set; get; }

        public TypeOfLine LineType { get; set; }
        public LineTypes Type { get; set; }

        /// <summary>
        /// With both arcs null the result is false although nothing failed; with one arc set, the
        /// null one counts as success.
        /// </summary>
        public bool InsertBending() {
            var result = Bending1 != null || Bending2 != null;

            result &= InsertBending(Bending1);
            result &= InsertBending(Bending2);

            return result;
        }

        /// <summary>
        /// Joining lines need both lines and success of all earlier inserts. Start adds only the
        /// line between the start points, End only the one between the end points, StartEnd both,
        /// Normal none. They use the points Line1 and Line2 hold after clipping. Example, neither
        /// line cut: StartEnd with Line1 (0,0)-(100,0) and Line2 (0,20)-(100,20) adds (0,0)-(0,20)
        /// and (100,0)-(100,20).
        /// </summary>
        public bool InsertLineInArea(Polygon placeArea) {
            var result = (Line1 != null || Line2 != null);

            result &= InsertLineInArea(Line1, placeArea);
            result &= InsertLineInArea(Line2, placeArea);

            if (LineType != TypeOfLine.Normal) {
                if (result && Line1 != null && Line2 != null) {
                    if (LineType != TypeOfLine.End) {
                        LineStart = new Line(Line1.GetView(), Line1.StartPoint, Line2.StartPoint);
                        result &= InsertLineInArea(LineStart, placeArea);
                    }
                    if (LineType != TypeOfLine.Start) {
                        LineEnd = new Line(Line1.GetView(), Line1.EndPoint, Line2.EndPoint);
                        result &= InsertLineInArea(LineEnd, placeArea);
                    }
                }
            }
            return result;
        }

        private bool InsertBending(Arc bending) {
            var result = true;

            if (bending != null) {
                bending.Attributes.Line.Color = Color;
                bending.Attributes.Line.Type = Type;
                result &= bending.Insert();
            }

            return result;
        }

        /// <summary>
        /// Every piece returned by CutLineByPolygon2D is written into the same Line object and
        /// Insert is called once per piece, so afterwards the line holds the last piece's points. A
        /// null polygon or a null cut result inserts nothing and counts as success.
        /// </summary>
        private bool InsertLineInArea(Line line, Polygon placeArea) {
            var result = true;

            if (line != null && placeArea != null) {
                var sourceLineSegment = new LineSegment(line.StartPoint, line.EndPoint);
                var cutLines = cs_net_lib.Geo.CutLineByPolygon2D(sourceLineSegment, placeArea, true);
                if (cutLines != null) {
                    foreach (var lineSegment in cutLines) {
                        if (lineSegment != null) {
                            line.StartPoint = lineSegment.Point1;
                            line.EndPoint = lineSegment.Point2;
                            line.Attributes.Line.Color = Color;
                            line.Attributes.Line.Type = Type;
                            result &= line.Insert();
                        }
                    }
                }
            }

            return result;
        }

        public enum TypeOfLine {
            Start,
            End,
            Normal,
            StartEnd
        }
    }
}
