/*
 * Builds the outer contour of a corner between two beams as one round fillet, of radius
 * DimFr[LeftBeamIndex], tangent to both beam edges. The constructor finds where the two edge lines
 * cross in left-beam coordinates, then offsets both edges inward by the fillet radius to find the
 * fillet centre. It returns before Valid is set if either step gives null or the centre lies at
 * smaller X than the crossing. It then sizes the facet, moves each edge end to its tangent point,
 * and passes both tangent points and the centre to RoundContour, whose point lists and lug count
 * feed the split and full contours.
 */
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.Model;

namespace OffshoreRingPlateConn
{
    class CornerAsRound : Corner
    {
        internal CornerAsRound(SpiderPlate parent, int leftBeamIndex, int rightBeamIndex) : base(parent, leftBeamIndex, rightBeamIndex)
        {
            Point edgeIntersection = GetEdgeIntersectionForRoundCorner();
            if (edgeIntersection == null) return;
            Point filletOrigin = GetFilletOriginForRoundCorner(edgeIntersection);
            if (filletOrigin == null || filletOrigin.X < edgeIntersection.X) return;
            MaximiseFacetRadius(filletOrigin);
            // Each edge runs parallel to its beam's local X, so the tangent point is the edge end
            // moved to the centre's X.
            Point plate1A = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            plate1A.X = filletOrigin.X;
            Point plate2A = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            // The centre is taken through global coordinates into the right beam's frame to get
            // its position along that edge.
            plate2A.X = ToRightBeam(FromLeftBeamTM.Transform(filletOrigin)).X;
            // Both sides of the fillet use the left beam's DimFr.
            RoundContour roundContour = new RoundContour(parent.Conn, FromLeftBeam(plate1A), FromRightBeam(plate2A), FromLeftBeam(filletOrigin), Data.DimFr[LeftBeamIndex]);
            AddContourPoint(FromLeftBeamTM, plate1A, null, OuterPlate1Points);
            OuterPlate1Points.AddRange(roundContour.ContourPoints1);
            OuterPlate2Points.AddRange(roundContour.ContourPoints2);
            AddContourPoint(FromRightBeamTM, plate2A, null, OuterPlate2Points);
            AddContourPoint(FromLeftBeamTM, plate1A, null, FullPlateOuterPoints);
            FullPlateOuterPoints.Add(roundContour.FullFilletContourPoint);
            AddContourPoint(FromRightBeamTM, plate2A, null, FullPlateOuterPoints);
            LugsInCorner = roundContour.NoOfLugs;
            Valid = true;
        }

        void MaximiseFacetRadius(Point filletOrigin)
        {
            // The fillet's nearest reach toward the column, e.g. 600 - 50 - 10 = 540.
            double facetRadius = Utilities.Get2DDistance(ColumnOrigin1, filletOrigin) - Data.DimFr[LeftBeamIndex] - 10; // 10: allow for clearance between plates
            Point facetEdgeIntersection, facetCenter = GetFacetSetoutPoints(facetRadius, out facetEdgeIntersection);
            if (!FacetRadiusTooSmall(facetEdgeIntersection, facetCenter))   SetFacetPoints(facetCenter, facetEdgeIntersection);
        }

        Point GetEdgeIntersectionForRoundCorner()
        {
            // Each edge is the line from its tab edge end to the point at local X = 0 with the
            // same Y. The right edge is moved into left-beam coordinates so the two can be
            // crossed; null is returned if they do not meet.
            Point edgeEndBeam1 = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            Point edgePointBeam1 = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            edgePointBeam1.X = 0;
            Point edgeEndBeam2 = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            Point edgePointBeam2 = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            edgePointBeam2.X = 0;
            edgeEndBeam2 = ToLeftBeamFromRightBeam(edgeEndBeam2);
            edgePointBeam2 = ToLeftBeamFromRightBeam(edgePointBeam2);
            LineSegment intersection = Intersection.LineToLine(new Line(edgeEndBeam2, edgePointBeam2), new Line(edgeEndBeam1, edgePointBeam1));
            if (intersection == null) return null;
            Point edgeIntersection = new Point(intersection.Point1) { Z = 0 };
            return edgeIntersection;
        }

        Point GetFilletOriginForRoundCorner(Point edgeIntersection)
        {
            OffshoreRingPlateData data = Data;
            Point edgePoint1Beam1Side = TabRightChamferEndPoint == null ? new Point(TabEndFaceEndPoint) : new Point(TabRightChamferEndPoint);
            // The left edge is offset by +DimFr and the right edge by -DimFr in Y in their own
            // frames, each through its tab end and the edge crossing. The offset lines meet at the
            // point DimFr from both edges, which is the fillet centre.
            edgePoint1Beam1Side.Y = edgePoint1Beam1Side.Y + data.DimFr[LeftBeamIndex];
            edgePoint1Beam1Side.Z = 0;
            Point edgePoint2Beam1Side = new Point(edgeIntersection.X, edgeIntersection.Y + data.DimFr[LeftBeamIndex], 0);
            Point edgePoint1Beam2Side = TabLeftChamferEndPoint == null ? new Point(TabEndFaceStartPoint) : new Point(TabLeftChamferEndPoint);
            edgePoint1Beam2Side.Y = edgePoint1Beam2Side.Y - data.DimFr[LeftBeamIndex];
            edgePoint1Beam2Side = ToLeftBeamFromRightBeam(edgePoint1Beam2Side);
            edgePoint1Beam2Side.Z = 0;
            Point edgePoint2Beam2Side = ToRightBeamFromLeftBeam(edgeIntersection);
            edgePoint2Beam2Side.Y = edgePoint2Beam2Side.Y - data.DimFr[LeftBeamIndex];
            edgePoint2Beam2Side = ToLeftBeamFromRightBeam(edgePoint2Beam2Side);
            edgePoint2Beam2Side.Z = 0;
            LineSegment intersection = Intersection.LineToLine(new Line(edgePoint1Beam1Side, edgePoint2Beam1Side), new Line(edgePoint1Beam2Side, edgePoint2Beam2Side));
            if (intersection == null) return null;
            Point filletOrigin = intersection.Point1;
            return filletOrigin;
        }
    }
}
