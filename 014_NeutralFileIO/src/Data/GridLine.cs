using System;
using Tekla.Structures.Geometry3d;


namespace NeutralFileIO.Data
{
    /// <summary>
    /// Generic class to store parsed element data for grid lines
    /// </summary>
    public class GridLine
    {
        private readonly Point end;
        private readonly string name;
        private readonly Point start;
        public GridLine(string name, Point start, Point end)
        {
            // Points are copied, so later changes to the caller's points do not move this grid
            // line.
            this.start = new Point(start);
            this.end = new Point(end);
            this.name = name;
            // GridGuid is empty, not null, when no identifier is given.
            GridGuid = string.Empty;
        }

        public GridLine(string name, Point start, Point end, string guid)
        {
            this.start = new Point(start);
            this.end = new Point(end);
            this.name = name;
            GridGuid = guid;
        }

        /// <summary>
        /// Grid line start point
        /// </summary>
        public Point Start
        {
            get { return start; }
        }

        public string GridGuid { get; set; }

        /// <summary>
        /// Grid line end point
        /// </summary>
        public Point Finish
        {
            get { return end; }
        }

        /// <summary>
        /// Grid line name, should be unique
        /// </summary>
        public String Name
        {
            // An empty trim set removes trailing white space; a null name would throw here.
            get { return name.TrimEnd(new char[0]); }
        }

        /// <summary>
        /// Length of the gridline
        /// </summary>
        public double Length
        {
            // Straight-line distance, e.g. (0,0,0) to (3000,4000,0) gives 5000.
            get { return Tekla.Structures.Geometry3d.Distance.PointToPoint(start, end); }
        }

        public bool IsPerpendicularMatch(GridLine checkLine)
        {
            return false;
        }

        public bool IsParallelMatch(GridLine checkLine)
        {
            return false;
        }
    }
}
