using System;
using NeutralFileIO.Tools;
using Tekla.Structures.Geometry3d;
using System.Xml.Serialization;
using Tekla.Structures.Model.UI;

namespace NeutralFileIO.Data
{
    /// <summary>
    /// Member whose shape is an open Polygon3Dn in its own UCS.
    /// </summary>
    public class PolyMember : MemberExtrusion, IMemPoly
    {
        private readonly Polygon3Dn polyline;

        public PolyMember() : base(MemberBase.MemberTypes.PolyMember)
        {
            polyline = new Polygon3Dn
            {
                IsClosed = false
            };
            // Default facet density per full circle.
            NumSegmentsPerCircle = 36;
        }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        /// <param name="ucsp0"></param>
        /// <param name="ucspx"></param>
        /// <param name="ucspy"></param>
        public PolyMember(Point ucsp0, Point ucspx, Point ucspy) : base(MemberBase.MemberTypes.PolyMember)
        {
            polyline = new Polygon3Dn(ucsp0, ucspx, ucspy)
            {
                IsClosed = false
            };
            NumSegmentsPerCircle = 36;
        }

        /// <summary>
        /// Horizontal when both axis points lie within 1 unit of the origin's Z.
        /// </summary>
        public sealed override bool IsHorizontal => Math.Abs(UcsOrigin.Z - UcsPointX.Z) < 1 && Math.Abs(UcsOrigin.Z - UcsPointY.Z) < 1;

        public sealed override bool IsVertical
        {
            get
            {
                double v1x = UcsPointX.X - UcsOrigin.X;
                double v1y = UcsPointX.Y - UcsOrigin.Y;
                double v2x = UcsPointY.X - UcsOrigin.X;
                double v2y = UcsPointY.Y - UcsOrigin.Y;
                // Z of the cross product of the two in-plane axes projected onto XY. It is zero
                // when the plane contains the vertical. The threshold is absolute, so it scales
                // with the axis points' spacing.
                double v0 = v1x * v2y - v2x * v1y;
                return Math.Abs(v0) < 1;
            }
        }

        public int TotalNumberOfVertices { get => polyline.TotalNumberOfVertices; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsOrigin { get => polyline.UcsOrigin; set => polyline.UcsOrigin = value; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsPointX { get => polyline.UcsPointX; set => polyline.UcsPointX = value; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsPointY { get => polyline.UcsPointY; set => polyline.UcsPointY = value; }

        public int NumSegmentsPerCircle { get; set; }

        public void SetUcs3P(Point ucsp0, Point ucspx, Point ucspy) => polyline.SetUCS3Dp(ucsp0, ucspx, ucspy);

        /// <summary>
        /// Uses the same 1/0/-1 encoding as Polygon3Dn.
        /// </summary>
        public void AddPolyVertex(Point vert, Polygon3Dn.ArcStatus arcStatus) => polyline.AddPolyVertex(vert, arcStatus == 
            Polygon3Dn.ArcStatus.Ccw ? 1 : arcStatus == Polygon3Dn.ArcStatus.NotArc ? 0 : -1);

        public Polygon3Dn.ArcStatus GetVertexI(int i, out Point vertex) => polyline.GetVertexI(i, out vertex);

        public Point CalPointOnArcI(int i, double t) => polyline.GetPointOnArcI(i, t);

        /// <summary>
        /// Returns the live instance, so changes to it alter this member.
        /// </summary>
        public Polygon3Dn GetPolygon() => polyline;
    }
}
