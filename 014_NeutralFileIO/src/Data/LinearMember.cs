namespace NeutralFileIO.Data
{
    using System;
    using Tekla.Structures.Geometry3d;

    /// <summary>
    /// Represents a linear member.
    /// </summary>
    public class LinearMember : MemberExtrusion
    {
        private Point start;
        private Point arc;
        private bool hasArcPoint;
        private Point end;
        private double[] startOffset;
        private double[] endOffset;

        public LinearMember()
            : base(MemberBase.MemberTypes.Linear)
        {
            // Apply the default value.
            this.start = new Point(0.0d, 0.0d, 0.0d);
            this.arc = new Point(0.0d, 0.0d, 0.0d);
            // HasArcPoint only turns true through the PointOnArc setter and is never reset.
            this.hasArcPoint = false;
            this.end = new Point(0.0d, 0.0d, 0.0d);
            this.ArcRadius = 0.0d;
            this.IsTwinProfile = false;
            this.IsMetricProfile = true;
            this.TwinProfileType = TwinProfileTypes.NotTwin;
            // The start node number is -1 until a value is assigned.
            this.StartNodeNumber = -1;
            this.GravityOnly = false;
        }

        public bool GravityOnly { get; set; }

        /// <summary>
        /// Specifies the type of twin profile.
        /// </summary>
        public enum TwinProfileTypes
        {
            NotTwin,
            ShortLegs,
            LongLegs,
            EqualAngles,
            ToeToToe
        }

        public TwinProfileTypes TwinProfileType { get; set; }

        public int StartNodeNumber { get; set; }

        public bool IsMetricProfile { get; set; }

        public bool IsTwinProfile { get; set; }

        public string TaperString { get; set; }

        /// <summary>
        /// Gets or sets the start point of the member.
        /// </summary>
        public Point MemberStart
        {
            get { return this.start; }
            set { this.start = value; }
        }

        /// <summary>
        /// Gets or sets the end point of the member.
        /// </summary>
        public Point MemberEnd
        {
            get { return this.end; }
            set { this.end = value; }
        }

        public Point TsStartPoint
        {
            get
            {
                // The offset point is built fresh on each call, e.g. start (1000,0,0) with
                // StartOffsetX 50 gives (1050,0,0). MemberStart itself is left unchanged.
                Point pt = new Point(
                    this.MemberStart.X + this.StartOffsetX, this.MemberStart.Y + this.StartOffsetY, this.MemberStart.Z + this.StartOffsetZ);
                return pt;
            }
        }

        public Point TsEndPoint
        {
            get
            {
                Point pt = new Point(
                    this.MemberEnd.X + this.EndOffsetX, this.MemberEnd.Y + this.EndOffsetY, this.MemberEnd.Z + this.EndOffsetZ);
                return pt;
            }
        }

        /// <summary>
        /// Gets or sets a point on the arc of a member (if member is bent).
        /// </summary>
        public Point PointOnArc
        {
            get { return this.arc; }
            set
            {
                this.arc = value;
                // Any assignment counts as having an arc point, even the origin.
                this.hasArcPoint = true;
            }
        }

        public bool HasArcPoint { get { return this.hasArcPoint; } }

        /// <summary>
        /// Gets or sets the arc radius of the member.
        /// </summary>
        public double ArcRadius { get; set; }

        /// <summary>
        /// Gets the length of the member.
        /// </summary>
        public double Length
        {
            // Measured between the unoffset points, so end offsets do not change Length or
            // IsValid.
            get { return Distance.PointToPoint(this.start, this.end); }
        }

        /// <summary>
        /// Gets a value indicating whether the linear member is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                {
                    return false;
                }

                // Length must exceed 1.0, so a member built with the default coincident points is
                // never valid.
                return !string.IsNullOrEmpty(this.MemberSize) && this.Length > 1.0d && this.MemberId > 0;
            }
        }

        #region End Offsets

        public double StartOffsetX { get { return this.GetEndOffset(1, 0); } set { this.SetEndOffset(1, 0, value); } }

        public double StartOffsetY { get { return this.GetEndOffset(1, 1); } set { this.SetEndOffset(1, 1, value); } }

        public double StartOffsetZ { get { return this.GetEndOffset(1, 2); } set { this.SetEndOffset(1, 2, value); } }

        public double EndOffsetX { get { return this.GetEndOffset(2, 0); } set { this.SetEndOffset(2, 0, value); } }

        public double EndOffsetY { get { return this.GetEndOffset(2, 1); } set { this.SetEndOffset(2, 1, value); } }

        public double EndOffsetZ { get { return this.GetEndOffset(2, 2); } set { this.SetEndOffset(2, 2, value); } }

        /// <summary>
        /// Gets a value indicating whether the member is primarily horizontal.
        /// </summary>
        public sealed override bool IsHorizontal
        {
            // This uses a 1.0 tolerance on Z only; a zero-length member is both horizontal and
            // vertical.
            get { return Math.Abs(this.start.Z - this.end.Z) < 1.0d; }
        }

        /// <summary>
        /// Gets a value indicating whether the member is primarily vertical.
        /// </summary>
        public sealed override bool IsVertical
        {
            get
            {
                return Math.Abs(this.start.X - this.end.X) < 1.0d && Math.Abs(this.start.Y - this.end.Y) < 1.0d;
            }
        }

        private double GetEndOffset(int memberEnd, int direction)
        {
            // memberEnd 1 selects the start offsets and any other value the end offsets; direction
            // 0, 1, 2 is X, Y, Z.
            double[] point = memberEnd == 1 ? this.startOffset : this.endOffset;

            if (point != null)
            {
                // An unset end reads as zero offset on all axes.
                return point[direction];
            }

            return 0.0d;
        }

        private void SetEndOffset(int memberEnd, int direction, double offset)
        {
            // Each offset array is allocated on its first write, so unset ends cost no storage.
            if (memberEnd == 1 && this.startOffset == null)
            {
                this.startOffset = new double[3];
            }
            else if (memberEnd == 2 && this.endOffset == null)
            {
                this.endOffset = new double[3];
            }

            if (memberEnd == 1)
            {
                this.startOffset[direction] = offset;
            }
            else
            {
                this.endOffset[direction] = offset;
            }
        }
        #endregion
    }

}
