using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using TSM = Tekla.Structures.Model;

namespace DimensioningTool
{
    /// <summary>
    /// Class for storing info of single dimension line.
    /// </summary>
    public class LineInfo
    {
        private Vector _upDirection;
        private LineSegment _line;
        private List<Point> _points;
        private double _basePositionCorrection;
        private TSM.ModelObject _modelObject;
        private bool _isSkewed;
        private bool _isInternal;
        private bool _isHorizontal;

        public Vector UpDirection
        {
            get { return _upDirection; }
            set { _upDirection = value; }
        }

        public LineSegment Line
        {
            get { return _line; }
            set { _line = value; }
        }

        public List<Point> Points
        {
            get { return _points; }
            set { _points = value; }
        }

        public double BasePositionCorrection
        {
            get { return _basePositionCorrection; }
            set { _basePositionCorrection = value; }
        }

        public TSM.ModelObject ModelObject
        {
            get { return _modelObject; }
            set { _modelObject = value; }
        }

        public bool IsSkewed
        {
            get { return _isSkewed; }
            set { _isSkewed = value; }
        }

        public bool IsInternal
        {
            get { return _isInternal; }
            set { _isInternal = value; }
        }

        public bool IsHorizontal
        {
            get { return _isHorizontal; }
            set { _isHorizontal = value; }
        }

        /// <summary>
        /// Constructor of typical DimensionLine
        /// </summary>
        /// <param name="upDirection"> UpDirection of dimension line </param>
        /// <param name="line"> Line of dimension line </param>
        /// <param name="points"> Points list of arch </param>
        public LineInfo(Vector upDirection, LineSegment line = null, List<Point> points = null)
        {
            // New lines start as horizontal, not skewed and not internal, with no correction and
            // no model object.
            UpDirection = upDirection;
            Line = line;
            Points = points;
            BasePositionCorrection = 0;
            ModelObject = null;
            IsSkewed = false;
            IsInternal = false;
            IsHorizontal = true;
        }

        /// <summary>
        /// Copy LineInfo to new LineInfo
        /// </summary>
        /// <param name="lineInfo"></param>
        public LineInfo(LineInfo lineInfo)
        {
            // The copy gets its own vector, segment and points, so changing them leaves the source
            // unchanged. The model object is the same shared reference. UpDirection must not be
            // null, while a null segment or point list stays null.
            this.UpDirection = new Vector(lineInfo.UpDirection.X, lineInfo.UpDirection.Y, lineInfo.UpDirection.Z);
            if (lineInfo.Line != null)
            {
                this.Line = new LineSegment(new Point(lineInfo.Line.Point1), new Point(lineInfo.Line.Point2));
            }
            if (lineInfo.Points != null)
            {
                this.Points = new List<Point>(lineInfo.Points.Count);
                foreach (var point in lineInfo.Points)
                {
                    this.Points.Add(new Point(point));
                }
            }
            this.BasePositionCorrection = lineInfo.BasePositionCorrection;
            this.ModelObject = lineInfo.ModelObject;
            this.IsSkewed = lineInfo.IsSkewed;
            this.IsInternal = lineInfo.IsInternal;
            this.IsHorizontal = lineInfo.IsHorizontal;
        }

        /// <summary>
        /// Checks if two lines are identical (if they have same point or container intersection points) without checking up direction
        /// </summary>
        /// <param name="firstLine"> Line to check </param>
        /// <param name="secondLine"> Line to check </param>
        /// <returns> Are two lines identical </returns>
        public static bool AreLinesIdentical(LineInfo firstLine, LineInfo secondLine)
        {
            // With both point lists present, lines match when every point of the shorter list is
            // in the longer one; e.g. A-B matches A-B-C. An empty shorter list matches any other
            // list.
            if (firstLine.Points != null && secondLine.Points != null)
            {
                if (firstLine.Points.Count <= secondLine.Points.Count)
                {
                    foreach (Point point in firstLine.Points)
                    {
                        if (secondLine.Points.Contains(point) == false)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    foreach (Point point in secondLine.Points)
                    {
                        if (firstLine.Points.Contains(point) == false)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            else
            {
                // When either point list is null, the segments are compared instead, and a null
                // segment on either side gives false.
                if (firstLine.Line != null && secondLine.Line != null)
                {
                    if (firstLine.Line == secondLine.Line)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Checks if two lines are identical (if they have same point or container intersection points) with optional check of up direction
        /// </summary>
        /// <param name="firstLine"> Line to check </param>
        /// <param name="secondLine"> Line to check </param>
        /// <param name="checkUpDirection"> When true checks also if lines have same up direction </param>
        /// <returns> Are two lines identical </returns>
        public static bool AreLinesIdentical(LineInfo firstLine, LineInfo secondLine, bool checkUpDirection)
        {
            bool areIdentical = false;
            if (AreLinesIdentical(firstLine, secondLine))
            {
                areIdentical = true;
                if (checkUpDirection)
                {
                    // The angle is truncated to an int, so any angle below 1 counts as the same
                    // direction; e.g. 0.8 passes, 1.2 does not.
                    double angle = firstLine.UpDirection.GetAngleBetween(secondLine.UpDirection);
                    if ((int)angle != 0)
                    {
                        areIdentical = false;
                    }
                }
            }

            return areIdentical;
        }
        
    }
}
