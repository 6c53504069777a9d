using System;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;
using NeutralFileIO.Tools;


namespace NeutralFileIO.Data
{
    /// <summary>
    /// Planar polyline in a local UCS. Each vertex keeps only X and Y; Z is an arc flag (1
    /// counterclockwise, -1 clockwise, 0 none). A flagged vertex is an arc centre, and its previous
    /// and next vertices are that arc's end points.
    /// </summary>
    public class Polygon3Dn
    {
        /// <summary>
        /// These enum values are not the stored codes. Cw is stored as -1, so passing
        /// (int)ArcStatus.Cw to the int overload of AddPolyVertex would read back as Ccw.
        /// </summary>
        public enum ArcStatus
        {
            NotArc = 0,
            Ccw = 1,
            Cw = 2
        }

        private readonly List<Point> polyline;   
        private readonly Point[] ucs3Dp;      
        /// <summary>
        /// When true, neighbour lookups for the first and last vertices wrap around the list.
        /// </summary>
        private bool isClosed;
        
        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Polygon3Dn()
        {
            // The UCS entries stay null until SetUCS3Dp or the Ucs setters assign them.
            ucs3Dp = new Point[3];
            polyline = new List<Point>(20);
            isClosed = true;
        }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        /// <param name="ucsp0"></param>
        /// <param name="ucspx"></param>
        /// <param name="ucspy"></param>
        public Polygon3Dn(Point ucsp0, Point ucspx, Point ucspy)
        {
            ucs3Dp = new[] { new Point(), new Point(), new Point() };
            ucs3Dp[0] = new Point(ucsp0);
            ucs3Dp[1] = new Point(ucspx);
            ucs3Dp[2] = new Point(ucspy);
            // This constructor leaves isClosed at its default false, so neighbour lookups at the
            // ends do not wrap.
            polyline = new List<Point>(20);            
        }

        public bool IsClosed { get => isClosed; set => isClosed = value; }
        public int TotalNumberOfVertices { get => polyline.Count; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsOrigin { get => ucs3Dp[0]; set => ucs3Dp[0] = value; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsPointX { get => ucs3Dp[1]; set => ucs3Dp[1] = value; }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        public Point UcsPointY { get => ucs3Dp[2]; set => ucs3Dp[2] = value; }

        /// <summary>
        /// Returns null unless IsCircle holds. The radius is the planar distance between the two
        /// vertices. The result is two counterclockwise arcs centred on p0, joined by short chords
        /// of 0.02 rad. An arc whose ends coincide has no usable midpoint in GetPointOnArcI.
        /// </summary>
        public static Polygon3Dn MakeCircularPolyline(Polygon3Dn polyline)
        {
            if (!polyline.IsCircle())
            {
                return null;
            }
            // it is a circle (close == false & and nv ==2
            Polygon3Dn circularPoints = new Polygon3Dn();

            polyline.GetVertexI(0, out Point p0);
            polyline.GetVertexI(1, out Point p1);
            p0 = new Point(p0.X, p0.Y, 0);
            p1 = new Point(p1.X, p1.Y, 0);
            double rad = Distance.PointToPoint(p1, p0);
            circularPoints.AddPolyVertex(new Point(p0 + new Vector(rad, 0, 0)), 0);
            // Example with rad 100: this point is about (99.98, 2.00) from p0.
            circularPoints.AddPolyVertex(new Point(p0 + new Vector(rad * Math.Cos(0.02), rad * Math.Sin(0.02), 0)), 0);
            circularPoints.AddPolyVertex(p0, 1);

            circularPoints.AddPolyVertex(new Point(p0 + new Vector(-rad, 0, 0)), 0);
            circularPoints.AddPolyVertex(new Point(p0 + new Vector(-rad * Math.Cos(0.02), -rad * Math.Sin(0.02), 0)), 0);
            circularPoints.AddPolyVertex(p0, 1);

            circularPoints.AddPolyVertex(new Point(p0 + new Vector(rad * Math.Cos(0.02), -rad * Math.Sin(0.02), 0)), 0);

            return circularPoints;
        }

        // find first vertex of three non arc vertices
        public static int FindFirstOfThreeNonArcVertices(Polygon3Dn polygon3Dn, int nv)
        {
            int firstOfThreeConsecutiveNonArcVertices = -1;
            // Needs more than four vertices; otherwise, or when no run is found, the result is -1.
            if (nv > 4)
            {
                for (int i = 0; i < nv; i++)
                {
                    // the status is zero i.e. non arc
                    if (polygon3Dn.GetVertexI(i, out Point _) == ArcStatus.NotArc &&
                       polygon3Dn.GetVertexI((i + 1) % nv, out Point __) == ArcStatus.NotArc
                       && polygon3Dn.GetVertexI((i + 2) % nv, out Point ___) == ArcStatus.NotArc
                       && polygon3Dn.GetVertexI((i + 3) % nv, out Point ____) == ArcStatus.NotArc)
                    {
                        // Looks for four consecutive non-arc vertices, wrapping at the end, and
                        // returns the third of them. A polygon started here begins and ends on two
                        // non-arc vertices, so no arc centre needs a wrapped neighbour. Example:
                        // nv 6 with only vertex 1 an arc gives 4.
                        firstOfThreeConsecutiveNonArcVertices = (i + 2) % nv;
                        break;
                    }
                }
            }
            return firstOfThreeConsecutiveNonArcVertices;
        }

        /// <summary>
        /// Replaces each arc centre with interior facet points. The arc's end points are its
        /// non-arc neighbours, which are copied on their own turn.
        /// </summary>
        public static void FacetArc(Polygon3Dn polygon3Dn, int nv, Polygon3Dn usePoly)
        {
            for (int i = 0; i < nv; ++i)
            {
                ArcStatus status = polygon3Dn.GetVertexI(i, out Point pnti);
                if (status == ArcStatus.NotArc)
                {
                    usePoly.AddPolyVertex(pnti, status);                    
                }
                else
                {
                    // 16 segments per full circle.
                    Point[] segPnts = polygon3Dn.FacetArcI(i, 16);

                    // first point is previous vert and last point is next vert so start at 1 and stop before the end.
                    // we don't include these because it would duplicate vertices.
                    for (int j = 1; j < segPnts.Length - 1; ++j)     // skip i==0 and last i (because they are prior and next verts)
                    {
                        usePoly.AddPolyVertex(segPnts[j], ArcStatus.NotArc);
                    }
                }
            }
        }

        /// <summary>
        /// Rotates the vertex order when a run of non-arc vertices exists. Otherwise it expands a
        /// circle or facets every arc into straight vertices.
        /// </summary>
        public static void AdjustArcAtEndsPolygon(Polygon3Dn polygon3Dn, int nv, out Polygon3Dn usePoly)
        {
            int iolv = FindFirstOfThreeNonArcVertices(polygon3Dn, nv);
            usePoly = new Polygon3Dn(polygon3Dn.UcsOrigin, polygon3Dn.UcsPointX, polygon3Dn.UcsPointY);
            if (iolv >= 0)
            {
                for (int i = 0; i < nv; i++)
                {
                    ArcStatus ass = polygon3Dn.GetVertexI((i + iolv) % nv, out Point vpnt);
                    usePoly.AddPolyVertex(vpnt, ass);
                }
            }
            else
            {
                if (polygon3Dn.IsCircle())
                {
                    // This replaces usePoly, so the UCS points are carried over to the result.
                    Polygon3Dn circlePoly = MakeCircularPolyline(polygon3Dn);
                    circlePoly.SetUCS3Dp(usePoly.UcsOrigin, usePoly.UcsPointX, usePoly.UcsPointY);
                    usePoly = circlePoly;
                }
                else
                {
                    FacetArc(polygon3Dn, nv, usePoly);
                }
            }
        }

        /// <summary>
        ///  <ucs3P>[0]</ucs3P> UCS origin
        ///  <ucs3P>[1]</ucs3P> ucs origin + unit u vector
        ///  <ucs3P>[2]</ucs3P> ucs origin + unit v vector
        /// </summary>
        /// <param name="ucsp0"></param>
        /// <param name="ucspx"></param>
        /// <param name="ucspy"></param>
        public void SetUCS3Dp(Point ucsp0, Point ucspx, Point ucspy)
        {
            // Stores copies, unlike the Ucs property setters, which store the given instance.
            ucs3Dp[0] = new Point(ucsp0);
            ucs3Dp[1] = new Point(ucspx);
            ucs3Dp[2] = new Point(ucspy);
        }

        public void AddPolyVertex(Point vert, int arcStatus)
        {
            // The incoming Z is dropped; Z now carries arcStatus as given.
            polyline.Add(new Point(vert.X, vert.Y, arcStatus));
        }

        public void AddPolyVertex(Point vert, ArcStatus arcStatus)
        {
            polyline.Add(new Point(vert.X, vert.Y, arcStatus == ArcStatus.Ccw ? 1 : arcStatus == ArcStatus.NotArc ?  0 : -1));
        }

        public void AppendPoly(Polygon3Dn poly)
        {
            for (int i = 0; i < poly.TotalNumberOfVertices; ++i)
            {
                polyline.Add(poly.polyline[i]);
            }
        }

        public ArcStatus GetVertexI(int i, out Point vertex)
        {
            vertex = polyline[i];
            // The ±0.1 bands tolerate small floating error in the stored flag.
            if (polyline[i].Z > 0.1) return ArcStatus.Ccw;
            if (polyline[i].Z < -0.1) return ArcStatus.Cw;
            return ArcStatus.NotArc;
        }
        
        /// <summary>
        /// Vertex i is the centre, and t runs from 0 at the previous vertex to 1 at the next. The
        /// radius is taken from the previous vertex, and the result has Z 0.
        /// </summary>
        public Point GetPointOnArcI(int i, double t)
        {
            // First find the point at 0.5 of the arc
            GetNextAndPreviousPoints(i, out Point prevPoint, out Point nextPoint);
            // Distance from center to start point of arc= Radius
            double arcRadius = Distance.PointToPoint(prevPoint, polyline[i]);

            // The point on the chord is pushed out to the circle along the direction from the
            // centre.
            Point midPointOfArc = GeometryTools.PointBetween(prevPoint, nextPoint, t);
            // Find vector from center to above point (above = mid point of arc)
            double x = midPointOfArc.X - polyline[i].X;
            double y = midPointOfArc.Y - polyline[i].Y;
            
            // Magnitude of the above vector
            double mag = Math.Sqrt(x * x + y * y);
            // try to fix a defect with the mid point being too close to the circle center. that is actually wrong
            // because the center is not at the midpoint of that arc. We need to get an arc center that is given two
            // points on that arc and an angle.
            if (mag < 1)
            {
                // we could have used x = -(pr->y - (*p)[i].y); y = (pr->x - (*p)[i].x); but this
                // failed for decreasing arcs. This way we get the unit vector to pnext
                // from arc center so we can see what must be done for cw vs ccw arcs 
                // and create the correct midpoint of the arc.
                x = -(prevPoint.Y - polyline[i].Y);
                y = prevPoint.X - polyline[i].X;
                // A chord point within 1 unit of the centre gives no usable direction, as with a
                // half circle. Rotating centre-to-start by +90° reaches the midpoint for
                // counterclockwise arcs, and clockwise arcs use the opposite direction. Example:
                // centre (0,0), start (10,0), end (-10,0), counterclockwise gives (0,10).
                if (polyline[i].Z < 0)
                {
                    x = -x;
                    y = -y;
                }
                mag = Math.Sqrt(x * x + y * y);
                // if t is not 0.5 figure out which way we need to go
                if (Math.Abs(t - 0.5) > 0.001)
                {
                    // New mid point
                    Point midart2 = new Point(polyline[i] + new Vector(arcRadius * (x / mag), arcRadius * (y / mag), 0));
                    // For t other than 0.5, it interpolates towards that quarter point and
                    // projects, which is not an exact angular fraction.
                    midPointOfArc = t < 0.5 ? GeometryTools.PointBetween(prevPoint, midart2, t) : GeometryTools.PointBetween(nextPoint, midart2, 1.0 - t);
                    // Find vector from center to above point (above = mid point of arc)
                    x = midPointOfArc.X - polyline[i].X;
                    y = midPointOfArc.Y - polyline[i].Y;
                    
                    // Magnitude of the above vector
                    mag = Math.Sqrt(x * x + y * y);
                }                
            }

            // Inc distance times unit vector to get intended Point
            // return intended Point
            return new Point(polyline[i].X + arcRadius * x / mag, polyline[i].Y + arcRadius * y / mag, 0);
        }

        /// <summary>
        /// Returns nsegs+1 points from the previous vertex to the next. Neighbours wrap only on a
        /// closed polyline.
        /// </summary>
        public Point[] FacetArcI(int i, int numseg)
        {
            // First check if this is an arc
            if (Math.Abs(polyline[i].Z) < 0.1)
            {
                return null; // if not then get out
            }
            /*  This routine checks to make sure that the arc sector being analysed i.e. specified by i
                is of a sufficiently small angle to be usefully facetted into straight lines.
                It calculates the sagitta and then computes the angular extent of the sector.
                If the angle of the sector is too large then it is broken into a power of 2 componant segments
                The power of two is required because the segments are fixed in angle and must all be contained
                  within the major sector being analysed.
                    R = arc radius, d = length of chord , s = sagitta with angle theta

                            /    \
                           / \  /           The centre of a sector of a circle is at the peak of 
                  d  ->   /   s/ |           an isoceles triangle that has both legs of length R.
                         /   / .theta       The base is the chord and the sagitta bisects the base at
                        /  /               right angles.
                       / /                 Thus the length of the chord is, d = 2 * sqrt(R^2 - (R-s)^2)
                      //                   This can be rearranged by expanding the brackets and rearranging.
                     /                     s = R - sqrt(R^2 - d^2/4)

                             d                  theta = 2 arcsin(d/2/R)
                 theta = 2 arctan(---------)    or    
                           2*R - 2*s
             */
            Point pmid = GetPointOnArcI(i, 0.5);
            double radius = Distance.PointToPoint(pmid, polyline[i]);
            GetNextAndPreviousPoints(i, out Point prevVert, out Point _);
            double len = Distance.PointToPoint(prevVert, pmid);
            // len spans half the arc, so the full angle is 4·asin(len/2r).
            double theta = 4.0 * Math.Asin(len / 2.0 / radius);
            // numseg is the count per full circle. Example: a half circle with numseg 16 gives 8.
            int ns = (int)(theta * numseg / (2 * Math.PI));
            if (ns < 2) ns = 2;
            if (radius > 1000)
            {
                // On large radii the facet length is capped near 200 units. Example: radius 5000,
                // half circle, length 15708 gives ns 78, which then rounds up to 128.
                if (theta * radius / ns > 200)
                {
                    ns = (int)(theta * radius / 200);
                }
            }
            int nsegs = 2;
            // Rounded up to a power of two so that repeated halving lands on every index.
            while (nsegs < ns)
            {
                nsegs = nsegs * 2;
            }
            Point[] pnts = new Point[nsegs + 1];
            SetFirstAndLastPoints(i, pnts, nsegs);
            pnts[nsegs / 2] = pmid;
            // Each pass projects span midpoints onto the circle, halving the span until every
            // index is filled. With nsegs 2 the loop is skipped.
            for (int si = nsegs / 2; si > 1; si = si / 2)
            {
                for (int sj = 0; sj < nsegs; sj = sj + si)
                {
                    Point midart3 = GeometryTools.PointBetween(pnts[sj], pnts[sj + si], 0.5);
                    double x = midart3.X - polyline[i].X;
                    double y = midart3.Y - polyline[i].Y;
                    double mag = Math.Sqrt(x * x + y * y);
                    pnts[sj + si / 2] = new Point(polyline[i] + new Vector(radius * (x / mag), radius * (y / mag), 0));
                }
            }
            return pnts;
        }

        public void ClearPoints() => polyline.Clear();

        public void ModifyVertI(int i, Point newp) => polyline[i] = newp;
       
        public bool IsCircle()
        {
            // A circle is exactly two vertices whose second one is flagged as an arc.
            if (polyline.Count == 2 && Math.Abs(polyline[1].Z) > 0.1)
            {
                return true;
            }
            return false;
        }

        private void SetFirstAndLastPoints(int i, Point[] pp, int nseg)
        {
            // On an open polyline an arc centre must not be first or last, since index -1 or Count
            // would be read.
            if (i == 0 && isClosed)
            {
                pp[0] = new Point(polyline[polyline.Count - 1]);
            }
            else
            {
                pp[0] = new Point(polyline[i - 1]);
            }
            if (polyline.Count == i + 1 && isClosed)
            {
                pp[nseg] = new Point(polyline[0]);
            }
            else
            {
                pp[nseg] = new Point(polyline[i + 1]);
            }
        }

        void GetNextAndPreviousPoints(int i, out Point prevPoint, out Point nextPoint)
        {
            if (i == 0 && isClosed)
            {
                prevPoint = new Point(polyline[polyline.Count - 1]);
            }
            else
            {
                prevPoint = new Point(polyline[i - 1]);
            }
            if (polyline.Count == i + 1 && isClosed)
            {
                nextPoint = new Point(polyline[0]);
            }
            else
            {
                nextPoint = new Point(polyline[i + 1]);
            }
        }
    }
}
