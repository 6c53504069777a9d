// $Id: 72b01883cce7954effdb2b336e8f39d92ddcc0db $
namespace NeutralFileIO.NeutralFileImport
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NeutralFileIO.CXL;
    using NeutralFileIO.Tools;

    /// <summary>
    /// A polygon section shape read from the neutral file and classified as a standard shape.
    /// </summary>
    public class PolygonShape
    {
        /// <summary>
        /// The curves making up the outline of the shape.
        /// </summary>
        private readonly CurveArray curveArray = new CurveArray();

        /// <summary>
        /// Initializes a new instance of the PolygonShape class.
        /// </summary>
        /// <param name="fastrakShapeItem">The shape item read from the file</param>
        /// <param name="metric">True if this is to be treating as metrics</param>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "Reviewed.")]
        public PolygonShape(ShapeItem fastrakShapeItem, bool metric = true)
        {
            this.Rotation = 0;
            bool startCurveArray = true;
            this.GeomParams = null;
            this.ShapeType = ConcreteShapeType.Unknown;

            // The "$" prefix marks polygon sections, which CompareProfileNames keys by size alone.
            // Trim drops padding, so " C1 " becomes "$C1".
            this.ShapeName = "$" + fastrakShapeItem.ShapeName.Trim();

            // With no vertices the outline stays empty, but classification below still runs on it.
            if (fastrakShapeItem.PolygonVertices != null && fastrakShapeItem.PolygonVertices.PolygonVertexList != null
                && fastrakShapeItem.PolygonVertices.PolygonVertexList.Any())
            {
                Xyz arcPoint = null;
                Xyz lastPoint = null;

                foreach (PolygonVertex vertex in fastrakShapeItem.PolygonVertices.PolygonVertexList)
                {
                    this.ProcessVertex(vertex, ref startCurveArray, ref arcPoint, ref lastPoint);
                }

                // Processing the first vertex again adds the closing curve back to the start, so
                // the file does not need to repeat its first point.
                PolygonVertex firstVertex = fastrakShapeItem.PolygonVertices.PolygonVertexList[0];
                this.ProcessVertex(firstVertex, ref startCurveArray, ref arcPoint, ref lastPoint);
            }

            this.GetStandardShape(metric);
        }

        /// <summary>
        /// The conceptual shapes of our profile 
        /// </summary>
        public enum ConcreteShapeType
        {
            /// <summary>
            /// Unknown value
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// A rectangle
            /// </summary>
            Rectangle,

            /// <summary>
            /// A circle
            /// </summary>
            Circle,

            /// <summary>
            /// A trapezium
            /// </summary>
            Trapezium,

            /// <summary>
            /// A free from profile but recognisable by our converter
            /// </summary>
            Other, 
        }

        /// <summary>
        /// Gets or sets the parameters for the shapes
        /// </summary>
        public Dictionary<string, double> GeomParams { get; set; }

        /// <summary>
        /// Gets or sets a value indicating what type of profile we are.
        /// </summary>
        public ConcreteShapeType ShapeType { get; set; }

        /// <summary>
        /// Gets or sets the rotation of the section when it is generated in the model.
        /// </summary>
        public double Rotation { get; set; }

        /// <summary>
        /// Gets or sets the name of the shape in fastrak.
        /// </summary>
        public string ShapeName { get; set; }

        /// <summary>
        /// Gets or sets this shape in Orion notation.
        /// </summary>
        public string StandardShape { get; set; }

        /// <summary>
        /// Gets a standard shape for our profile
        /// </summary>
        /// <param name="metric">True if this is to be treating as metrics</param>
        private void GetStandardShape(bool metric)
        {
            // is this a rectangle
            double maxx;
            double maxy;
            double minx;
            double miny;

            // Checks run in a fixed order, and a rectangle or circle stops here. For example, x
            // from 0 to 300 and y from 0 to 500 gives "500*300", depth first. "0.##" keeps at most
            // two decimals, so 312.456 prints as 312.46, using the current culture's separator.
            if (OrionShapeTools.IsSimpleRectangle(this.curveArray, out minx, out miny, out maxx, out maxy))
            {
                double depth = maxy - miny;
                double width = maxx - minx;
                this.ShapeType = ConcreteShapeType.Rectangle;
                this.StandardShape = string.Format("{0}*{1}", depth.ToString("0.##"), width.ToString("0.##"));
                return;
            }

            double centerx;
            double centery;
            double diam;

            if (OrionShapeTools.IsCircle(this.curveArray, out centerx, out centery, out diam))
            {
                // A diameter of 450 gives "D450".
                this.StandardShape = "D" + diam.ToString("0.##");
                this.ShapeType = ConcreteShapeType.Circle;
                return;
            }

            double minx1;
            double maxx1;
            double minx2;
            double maxx2;

            RegularPolygonType regPolyType;
            double rotation;
            string saShapeName;
            Dictionary<string, double> geomParams;

            // only actual trapezium profiles for now
            if (OrionShapeTools.IsOffsetRectangle(this.curveArray, out minx, out maxx, out minx1, out maxx1, out minx2, out maxx2))
            {
                double depth = maxx - minx;
                double width1 = maxx1 - minx1;
                double width2 = maxx2 - minx2;
                // Depth comes from the x extents here, e.g. depth 400 with widths 300 and 200
                // gives "TRPZM400*300-200".
                this.StandardShape = "TRPZM" + depth.ToString("0.##") + "*" + width1.ToString("0.##") + "-" + width2.ToString("0.##");
                this.ShapeType = ConcreteShapeType.Trapezium;
            }

            // This is not an else. A trapezium that also matches a standard shape takes the
            // standard name, rotation and parameters instead.
            if (OrionShapeTools.IsStandardShape(metric, this.curveArray, out regPolyType, out rotation, out saShapeName, out geomParams))
            {
                if (regPolyType != RegularPolygonType.None)
                {
                    this.StandardShape = saShapeName;
                    this.Rotation = rotation;
                    this.GeomParams = geomParams;
                    this.ShapeType = ConcreteShapeType.Other;
                }
            }
        }

        /// <summary>
        /// Adds the curve ending at the given vertex to the outline.
        /// </summary>
        /// <param name="vertex">The vertex to process.</param>
        /// <param name="firstVertex">True if this is the first vertex of the outline.</param>
        /// <param name="arcPoint">The pending middle point of an arc, or null.</param>
        /// <param name="lastPoint">The end point of the previous curve.</param>
        private void ProcessVertex(PolygonVertex vertex, ref bool firstVertex, ref Xyz arcPoint, ref Xyz lastPoint)
        {
            // The first call only records the start point and adds no curve.
            if (firstVertex)
            {
                // take the 0th vertex as the start
                firstVertex = false;
                lastPoint = new Xyz(vertex.X, vertex.Y, 0);
            }
            else
            {
                // check if this vertex is the middle of an arc
                if (vertex.ArcFlag != 0)
                {
                    // A flagged vertex adds no curve yet; it waits for the next unflagged vertex
                    // to end the arc. A second flagged vertex in a row replaces the first.
                    arcPoint = new Xyz(vertex.X, vertex.Y, 0);
                }
                else
                {
                    // check if the previous vertex was the start of an arc
                    if (arcPoint != null)
                    {
                        // we have an arc, so create an arc
                        // the previous vertex is start, arcPoint is middleOfArc
                        // and this vertex is end of arc
                        var lastVertexArc = new Xyz(vertex.X, vertex.Y, 0);
                        // The arc runs from the previous end point, through the stored middle
                        // point, to this vertex. The middle point is then cleared.
                        var arcZero = new Arc(lastPoint, lastVertexArc, arcPoint, vertex.ArcFlag);
                        this.curveArray.Add(arcZero);
                        arcPoint = null;
                        lastPoint = lastVertexArc;
                    }
                    else
                    {
                        // no arc.  Just add a line
                        var lastVertexZero = new Xyz(vertex.X, vertex.Y, 0);
                        var sl = new GarvanexLine(lastPoint, lastVertexZero);
                        this.curveArray.Add(sl);
                        lastPoint = lastVertexZero;
                    }
                }
            }
        }
    }
}
