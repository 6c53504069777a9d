using System;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Data
{
    public abstract class MemberOperationsBase
    {
        public enum MemberOperationType
        {
            NotSet = 0,
            Cut = 1,
            Hole = 2
        }

        private Int32 parentMemberId;

        /// <summary>
        /// Both ids start at 0, so IsValid stays false until ParentMemberId is set above 0.
        /// </summary>
        protected MemberOperationsBase(MemberOperationType mt)
        {
            this.ParentFittingId = this.parentMemberId = 0;
            Type = mt;
            OwnerConnectionId = 0;
        }

        public Int32 OwnerConnectionId { get; set; }

        /// <summary>
        /// Cs model id
        /// </summary>
        public Int32 ParentFittingId { get; set; }

        /// <summary>
        /// DevId
        /// </summary>
        public Int32 ParentMemberId
        {
            get { return parentMemberId; }
            set { parentMemberId = value; }
        }

        public MemberOperationType Type { get; private set; }

        public virtual bool IsValid()
        {
            return parentMemberId > 0 && !Type.Equals(MemberOperationType.NotSet);
        }

        protected void SetMopType(MemberOperationType memberOperationType)
        {
            Type = memberOperationType;
        }
    }

    public class CutHole : MemberOperationsBase, IMemPoly
    {
        /// <summary>
        ///  The identifier of the cutting member
        /// </summary>
        private Int32 cutAgainstMemberId;

        /// <summary>
        ///  Cut depth (if 0, then cut depth is infinitely deep)
        /// </summary>
        private double cutDepth;

        private readonly Polygon3Dn polyline;
        public double CutAgainstMemberClearance { get; set; }

        public CutHole()
            : base(MemberOperationType.Cut)
        {

            this.NumHolesInX = this.NumHolesInY = 1;
            polyline = new Polygon3Dn();
        }
        /// <summary>
        /// Any type other than Cut or Hole becomes NotSet, which makes IsValid fail. Only holes get
        /// a closed polyline.
        /// </summary>
        public CutHole(MemberOperationType cutOrHole)
            : base(cutOrHole)
        {
            if (cutOrHole != MemberOperationType.Cut && cutOrHole != MemberOperationType.Hole)
            {
                this.SetMopType(MemberOperationType.NotSet);
            }
            this.NumHolesInX = this.NumHolesInY = 1;
            polyline = new Polygon3Dn { IsClosed = cutOrHole == MemberOperationType.Hole };
        }
        /// <summary>
        ///  The identifier of the cutting member
        /// </summary>		
        public Int32 CutAgainstMemberId
        {
            get { return cutAgainstMemberId; }
            set { cutAgainstMemberId = value; }
        }

        /// <summary>
        ///  Cut depth (if 0, then cut depth is infinitely deep)
        /// </summary>
        public double Depth
        {
            get { return cutDepth; }
            set { cutDepth = value; }
        }

        public int NumHolesInX { get; set; }
        public int NumHolesInY { get; set; }

        /// <summary>
        /// Always 36; the setter discards the value.
        /// </summary>
        public int NumSegmentsPerCircle
        {
            get { return 36; }
            set { return; }
        }

        /// <summary>
        /// Spacing between X Hole
        /// </summary>
        public double PitchX { get; set; }
        public double PitchY { get; set; }

        /// <summary>
        /// Number of vertices in the polyline
        /// </summary>
        public int TotalNumberOfVertices
        {
            get
            {
                return polyline.TotalNumberOfVertices;
            }
        }
        public Point UcsOrigin
        {
            get
            {
                return polyline.UcsOrigin;
            }
            set
            {
                polyline.UcsOrigin = value;
            }
        }
        /// <summary>
        /// In general, x-axis and y-axis are not orthogonal. Zaxis = X axis x Y axis. 
        /// </summary>
        public Point UcsPointX
        {
            get
            {
                return polyline.UcsPointX;
            }
            set
            {
                polyline.UcsPointX = value;
            }
        }

        public Point UcsPointY
        {
            get
            {
                return polyline.UcsPointY;
            }
            set
            {
                polyline.UcsPointY = value;
            }
        }

        public static void ProcessCutAgainstMemberLine(CutHole cutOrHole, string value)
        {
            string ln = value;
            // The characters of the string are used as separators, so this splits on spaces and
            // empty entries from runs of spaces are dropped. The clearance is the third token, so
            // at least three are needed.
            string[] subparts = ln.Split("  ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            cutOrHole.CutAgainstMemberId = Convert.ToInt32(subparts[0]);
            cutOrHole.CutAgainstMemberClearance = Convert.ToDouble(subparts[2]);
        }

        public static void ProcessParentLine(CutHole cutOrHole, string value)
        {
            string ln = value;
            // Expects "memberId" or "memberId fittingId"; the fitting id is set only when there
            // are exactly two tokens.
            string[] subparts = ln.Split(' ');
            cutOrHole.ParentMemberId = Convert.ToInt32(subparts[0]);
            if (subparts.Length == 2)
            {
                cutOrHole.ParentFittingId = Convert.ToInt32(subparts[1]);
            }

        }

        public static void ProcessPitchLine(CutHole cutOrHole, string value)
        {
            string ln = value;
            // Semicolon-separated; with one value PitchY keeps its previous value.
            string[] subparts = ln.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            cutOrHole.PitchX = Convert.ToDouble(subparts[0]);
            if (subparts.Length == 2)
            {
                cutOrHole.PitchY = Convert.ToDouble(subparts[1]);
            }
        }

        public static void ProcessNumHoleLine(CutHole cutOrHole, string value)
        {
            string ln = value;
            // With a single count NumHolesInY keeps the 1 set in the constructor.
            string[] subparts = ln.Split("  ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            cutOrHole.NumHolesInX = Convert.ToInt32(subparts[0]);
            if (subparts.Length == 2)
            {
                cutOrHole.NumHolesInY = Convert.ToInt32(subparts[1]);
            }
        }

        /// <summary>
        /// Add a polyline vertex
        /// </summary>
        public void AddPolyVertex(Point vert, Polygon3Dn.ArcStatus arcStatus)
        {
            // Ccw maps to 1, NotArc to 0 and any other status to -1.
            polyline.AddPolyVertex(vert, arcStatus.Equals(Polygon3Dn.ArcStatus.Ccw) ? 1 : (arcStatus.Equals(Polygon3Dn.ArcStatus.NotArc)) ? 0 : -1);
        }

        /// <summary>  
        /// Adjust closed polyline
        ///  If the polyline is a cut and consists of two aligned vertices,
        ///  lengthen the cut beyond the next frame before cutting to ensure that it enters the original frame = true adjustment of cut line
        /// </summary>
        public void AdjustClosedPolyline(double maxlength)
        {
            if (Type == MemberOperationType.Hole)
            {
                AdjustCircularHole();
            }
            else
            {
                AdjustCutPolyline(maxlength);
            }
        }

        public void AdjustCircularHole() { Polygon3Dn.MakeCircularPolyline(polyline); }

        public void AdjustCutPolyline(double maxLength)
        {
            // Extension length never drops below 500.
            if (maxLength < 500.0)
            {
                maxLength = 500.0;
            }

            int n = polyline.TotalNumberOfVertices; // Selvitetään linjan pisteiden lkm						

            Point[] pp = new Point[2];
            polyline.GetVertexI(0, out pp[0]);
            polyline.GetVertexI(1, out pp[1]);
            double dx = pp[1].X - pp[0].X;
            double dy = pp[1].Y - pp[0].Y;
            double d = Math.Sqrt(dx * dx + dy * dy);
            // A first segment already longer than 90% of the extension is left as it is, e.g. with
            // 500 anything over 450.
            if (d > 0.9 * maxLength)
            {
                return;
            }

            // Normalized offset vector
            dx = dx / d;
            dy = dy / d;

            // Two vertices become a four-corner polygon; three or more are extended at both ends.
            // Fewer than two are not handled here.
            if (n == 2)
            {
                ChangeCutPolylineToRectangle(maxLength, pp, dx, dy);
            }
            else if (n > 2)
            {
                ExtendAndClosePolyline(maxLength, n, pp, dx, dy);
            }
        }

        public Point CalPointOnArcI(int i, double t) { return polyline.GetPointOnArcI(i, t); }

        public Polygon3Dn GetPolygon() { return polyline; }

        /// <summary>
        /// Get the i:nth corner point of the polyline
        /// </summary>
        public Polygon3Dn.ArcStatus GetVertexI(int i, out Point vertex)
        {
            return polyline.GetVertexI(i, out vertex);
        }

        public bool IsDepthInfinite()
        {
            // Depths below 0.1 count as infinite, matching the rule that 0 means infinitely deep.
            return cutDepth < 0.1;
        }

        public override bool IsValid()
        {
            if (!base.IsValid()) return false;

            // Valid with at least two vertices, or with a cutting member to cut against instead.
            return TotalNumberOfVertices > 1 || cutAgainstMemberId > 0;
        }

        public void SetUcs3P(Point ucsp0, Point ucspx, Point ucspy)
        {
            polyline.SetUCS3Dp(ucsp0, ucspx, ucspy);
        }
        /// <summary>
        /// If the polyline cut comprises two vertices that are on the same line, it is lengthened from
        /// its start towards the end so that it extends beyond of it by the width of the cut member = the polyline becomes a rectangle
        /// </summary>
        private void ChangeCutPolylineToRectangle(double maxLength, Point[] pp, double dx, double dy)
        {
            //Construct a new polyline
            pp[0] += new Vector(-dx * maxLength, -dy * maxLength, 0.0);
            pp[1] += new Vector(dx * maxLength, dy * maxLength, 0.0);

            Point p2 = pp[0] + new Vector(-dy * maxLength, dx * maxLength, 0.0);
            Point p3 = pp[1] + new Vector(-dy * maxLength, dx * maxLength, 0.0);

            // The two original vertices are replaced by the four corners in this order.
            polyline.ClearPoints();
            polyline.AddPolyVertex(p2, 0);
            polyline.AddPolyVertex(pp[0], 0);
            polyline.AddPolyVertex(pp[1], 0);
            polyline.AddPolyVertex(p3, 0);
        }

        /// <summary>
        ///  Modify a polyline that is closed (IsClosed) and consists of more than two points so that it
        /// extends at its "start" and "end" through the cut member (or fastener). If the polyline cut consists
        /// of more than three vertices, shift the start and end vertex by the width of the cutting member and extend
        /// the second end of the polyline line straight out so that it extends beyond the cutting member
        /// </summary>	
        private void ExtendAndClosePolyline(double maxLength, int n, Point[] pp, double dx, double dy)
        {
            Point[] p = new Point[2];

            //Take the last two points of the polyline
            polyline.GetVertexI(n - 2, out p[0]);
            polyline.GetVertexI(n - 1, out p[1]);

            //Calculate unit vector ending at the last point of the polyline
            double dx2 = p[1].X - p[0].X;
            double dy2 = p[1].Y - p[0].Y;
            double d = Math.Sqrt(dx2 * dx2 + dy2 * dy2);
            dx2 = dx2 / d;
            dy2 = dy2 / d;

            //Set the new first and last point for the polyline
            polyline.ModifyVertI(0, pp[0] + new Vector(-dx * maxLength, -dy * maxLength, 0.0));
            polyline.ModifyVertI(n - 1, p[1] + new Vector(dx2 * maxLength, dy2 * maxLength, 0.0));

            //If the hole polyline is not closed, we add two points
            //so that the polyline is closed
            if (dx * dx2 + dy * dy2 > 0.0)
            {
                Point p3 = p[1] + new Vector(-dy2 * maxLength, dx2 * maxLength, 0.0);
                polyline.AddPolyVertex(p3, 0);

                if (dx * dx2 + dy * dy2 > 0.5)
                {
                    polyline.AddPolyVertex(p3 + new Vector(-dx * maxLength, -dy * maxLength, 0.0), 0);
                }
            }
        }
    }
}
