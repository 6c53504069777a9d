/*
 * Contract for a polygon held in a local coordinate system defined by an origin and X and Y
 * points, built from vertices tagged with an arc status, sampled along arcs and convertible to a
 * Polygon3Dn.
 */
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Data
{
    public interface IMemPoly
    {
        int NumSegmentsPerCircle { get; set; }
        int TotalNumberOfVertices { get; }
        Point UcsOrigin { get; set; }
        Point UcsPointX { get; set; }
        Point UcsPointY { get; set; }
        void SetUcs3P(Point ucsPo, Point ucsPx, Point ucsPy);
        void AddPolyVertex(Point vert, Polygon3Dn.ArcStatus arcStatus);
        Polygon3Dn.ArcStatus GetVertexI(int i, out Point vert);
        Point CalPointOnArcI(int i, double t);
        Polygon3Dn GetPolygon();
    }
}
