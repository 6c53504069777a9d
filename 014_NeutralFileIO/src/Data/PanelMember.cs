/*
 * Describes a panel member as a closed outline polygon placed in a local coordinate system given
 * by an origin, an X-axis point and a Y-axis point. Vertices are added one at a time with an arc
 * status and read back by index or as points along an arc. Horizontal and vertical tests work on
 * the three coordinate system points with a tolerance of 1.0.
 */
using System;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Data
{
    public class PanelMember : MemberBase, IMemPoly
    {
        private readonly Polygon3Dn polyline;

        public PanelMember() : base(MemberTypes.Panel) 
        {
            polyline = new Polygon3Dn {IsClosed = true};
            // Both constructors set 36 segments per circle.
            NumSegmentsPerCircle = 36;
        }

        public PanelMember(Point ucsp0,
                           Point ucspx,
                           Point ucspy) : base(MemberTypes.Panel) 
        {
            polyline = new Polygon3Dn(ucsp0, ucspx, ucspy) {IsClosed = true};
            NumSegmentsPerCircle = 36;
        }

        public sealed override bool IsHorizontal 
        {
            get
            {
                // Horizontal when both axis points lie within 1.0 of the origin's Z. For example,
                // origin Z 0 with axis points at Z 0.5 and 0.8 is horizontal.
                return Math.Abs(UcsOrigin.Z - this.UcsPointX.Z) < 1.0 && Math.Abs(this.UcsOrigin.Z - this.UcsPointY.Z) < 1.0;
            }
        }

        public sealed override bool IsVertical 
        {
            get
            {
                var dpX = UcsPointX.X - UcsOrigin.X;
                var dpY = UcsPointX.Y - UcsOrigin.Y;
                var duX = UcsPointY.X - UcsOrigin.X;
                var duY = UcsPointY.Y - UcsOrigin.Y;
                // Z part of the cross product of the two axes projected onto XY; near zero means
                // the panel plane contains the vertical direction. For example, origin (0,0,0), X
                // point (1000,0,0) and Y point (0,0,1000) give 1000*0 - 0*0 = 0, so the panel is
                // vertical. The tolerance applies to this unnormalised value, so longer axes make
                // the test stricter.
                var z = dpX * duY - duX * dpY;
                var vertical = Math.Abs(z) < 1.0;

                return vertical;
            }
        }

        public double Thickness { get; set; }

        public string PanelType { get; set; }

        public double OffsetZ { get; set; }

        public int NumSegmentsPerCircle { get; set; }

        #region IMemPoly properties
        public int TotalNumberOfVertices {get {return polyline.TotalNumberOfVertices;}}

        public Point UcsOrigin
        {
            get{ return polyline.UcsOrigin;}
            set{ polyline.UcsOrigin = value;}
        }

        public Point UcsPointX
        {
            get{ return polyline.UcsPointX;}
            set{ polyline.UcsPointX = value;}
        }

        public Point UcsPointY
        {
            get{ return polyline.UcsPointY;}
            set{ polyline.UcsPointY = value;}
        }
        #endregion

        public void SetVerticalAlign(int va) 
        {
            // The argument is scaled by ten before it reaches SetSectionAlignment; for example, 2
            // becomes 20.
            SetSectionAlignment(va * 10);
        }

        public void SetUcs3P(Point ucsp0, Point ucspx, Point ucspy)
        {
            polyline.SetUCS3Dp(ucsp0, ucspx, ucspy);
        }
        #region IMemPoly
        public void AddPolyVertex(Point vert, Polygon3Dn.ArcStatus arcStatus)
        {
            if (arcStatus != Polygon3Dn.ArcStatus.NotArc)
            {
                // Converts the arc status to the integer the polygon expects: Ccw becomes 1, any
                // other arc status becomes -1, and NotArc becomes 0.
                var arc = arcStatus != Polygon3Dn.ArcStatus.Ccw ? -1 : 1;
                polyline.AddPolyVertex(vert, arc);
            }
            else
            {
                polyline.AddPolyVertex(vert, 0);
            }
        }

        public Polygon3Dn.ArcStatus GetVertexI(int i, out Point vert)
        {
            return polyline.GetVertexI(i, out vert);
        }

        public Point CalPointOnArcI(int i, double t)
        {
            return polyline.GetPointOnArcI(i, t);
        }

        public Polygon3Dn GetPolygon() 
        {
            // Returns the panel's own polygon instance, so edits made through it change this
            // panel.
            return this.polyline;
        }
        #endregion
    }
}
