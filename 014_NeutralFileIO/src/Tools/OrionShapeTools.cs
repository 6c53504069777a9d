/*
 * Classifies a closed planar outline (a CurveArray) as a circle, a rectangle or one of a set of
 * standard steel-like shapes, returning a profile name string, dimensions and a rotation.
 * IsStandardShape is the main entry. GetEdges walks the outline once, merging collinear curves
 * into edges and filling index-aligned lists of edge lengths, absolute edge directions and the
 * signed turn at the end of each edge, plus counts of 90-degree right and left turns. Those lists
 * are then dispatched by edge count to the regular-polygon, 4-sided, 6-sided elbow or 8-sided tee
 * and cee tests. Angle comparisons use a 1-degree tolerance and length comparisons an absolute
 * tolerance, with angles mapped into [0, 2π] first.
 */
using System;
using System.Collections.Generic;
using NeutralFileIO.MaterialsAndProfiles;
using Tekla.Structures.Geometry3d;

namespace NeutralFileIO.Tools
{
    public class OrionShapeTools
    {
        #region Constants

        /// <summary>
        /// One degree in radians (π/180), the tolerance used by AnglesEqual.
        /// </summary>
        private const double AngleTolerance = 0.017453292519943295; // 1 deg.
        /// <summary>
        /// Absolute length tolerance for EqualDistance and the default for PointsEqual: 1000 and
        /// 1001 compare equal, 1000 and 1001.01 do not.
        /// </summary>
        private const double DistanceTolerance = 1.001;
        /// <summary>
        /// Tighter absolute tolerance used by the rectangle tests for axis-parallel, on-line and
        /// on-side checks.
        /// </summary>
        private const double DistanceToleranceFeet = 0.5010;

        #endregion

        #region Methods

        /// <summary>
        /// Returns whether a curve array is made up of tangent circles that make
        /// up the outline of a circular shape
        /// </summary>
        /// <param name="curveArray"></param>
        /// <param name="centerX"></param>
        /// <param name="center"></param>
        /// <param name="diameter"></param>
        /// <returns></returns>
        public static bool IsCircle(
            CurveArray curveArray, out double centerX, out double center, 
            out double diameter)
        {
            // The zero diameter also acts as the "no reference arc yet" flag for the loop below.
            centerX = center = diameter = 0d;
            var isCircle = true;
            foreach (Curve curve in curveArray)
            {
                // Any curve that is not an Arc rules out a circle, and the loop stops at the first
                // one.
                var arc = curve as Arc;
                if (arc == null)
                {
                    isCircle = false;
                    break;
                }
                // The first arc sets the reference centre and diameter, and every later arc must
                // match all three within 1.001; e.g. a centre of (100, 50) with radius 25 gives
                // diameter 50, so an arc of radius 25.6 (diameter 51.2) fails. A reference
                // diameter under 1.001 still counts as unset, so the next arc replaces it instead
                // of being compared.
                if (EqualDistance(diameter, 0))
                {
                    centerX = arc.Center.X;
                    center = arc.Center.Y;
                    diameter = arc.Radius*2;
                }
                else if (!EqualDistance(centerX, arc.Center.X) || !EqualDistance(center, arc.Center.Y) || 
                    !EqualDistance(diameter, arc.Radius*2))
                {
                    isCircle = false;
                    break;
                }
            }
            // An empty array returns true with all outputs zero, because the loop never runs.
            return isCircle;
        }

        /// <summary>
        /// Takes the x range and the y ranges at both x ends from CurveArray helpers, then checks
        /// that the outline's long curves lie on a top line and a bottom line joining those
        /// corners. The top and bottom may slope independently.
        /// </summary>
        public static bool IsOffsetRectangle(CurveArray curveArray,
            out double minX, out double maxX, 
            out double minYAtStart, out double maxYAtStart,
            out double minYAtEnd, out double maxYAtEnd)
        {
            // Determine the range of x values
            var isRectanlge = curveArray.GetMinMaxX(out minX, out maxX);

            // Determine range of y values at both ends
            isRectanlge &= curveArray.GetMinMaxYAtEnds(out minYAtStart,
                out maxYAtStart, out minYAtEnd, out maxYAtEnd);

            // The &= above still makes the second helper call when the first fails. The out
            // parameters guarantee all six values are set before this test.
            if (isRectanlge)
            {
                // Corner points of the candidate shape: the top and bottom lines each run from
                // minX to maxX with their own start and end y, which lets the outline be offset or
                // tapered.
                var startTop = new Xyz(minX, maxYAtStart, 0);
                var endTop = new Xyz(maxX, maxYAtEnd, 0);
                var startBottom = new Xyz(minX, minYAtStart, 0);
                var endBottom = new Xyz(maxX, minYAtEnd, 0);

                // Test for whether this is actually a kink or b shape - 
                // start point on one line and end point on the other
                if (PointsEqual(startTop, endTop, DistanceToleranceFeet) || 
                    PointsEqual(startBottom, endBottom, DistanceToleranceFeet))
                {
                    // Both corner pairs can only coincide within 0.501 when the x range itself is
                    // under 0.501, so an outline that narrow is rejected.
                    isRectanlge = false;
                }
                else
                {
                    // Each qualifying curve's end point and midpoint are measured against these
                    // two lines.
                    var topLine = new GarvanexLine(startTop, endTop);
                    var bottomLine = new GarvanexLine(startBottom, endBottom);

                    // A curve whose end point and midpoint differ in x by more than 0.501 is not
                    // near-vertical, so both points must lie within 0.501 of either line. For
                    // example, a curve from (0, 10) to (200, 10) has a midpoint 100 away in x and
                    // is tested, while a vertical end edge at x = 0 is skipped.
                    for (var ii = 0; ii < curveArray.Size; ii++)
                    {
                        var startPoint = curveArray.GetItem(ii).GetEndPoint(1);
                        var midPoint = curveArray.GetItem(ii).Evaluate(0.5, true);
                        // Only check top and bottom in case they are chamfered
                        if (Math.Abs(startPoint.X - midPoint.X) > DistanceToleranceFeet)
                        {
                            // Point on one and string on the other
                            var distTopLine = topLine.Distance(startPoint);
                            // Each point may sit on either line independently, and a point that is
                            // off both ends the test with false.
                            var distBottomLine = bottomLine.Distance(startPoint);
                            if (distTopLine > DistanceToleranceFeet && 
                                distBottomLine > DistanceToleranceFeet)
                            {
                                isRectanlge = false;
                                break;
                            }
                            distTopLine = topLine.Distance(midPoint);
                            distBottomLine = bottomLine.Distance(midPoint);
                            if (distTopLine > DistanceToleranceFeet && 
                                distBottomLine > DistanceToleranceFeet)
                            {
                                isRectanlge = false;
                                break;
                            }
                        }
                    }
                }
            }

            // If either bounding helper failed, false is returned without the line checks.
            return isRectanlge;
        }

        /// <summary>
        /// Returns whether a curve array is made up of lines parallel to the axes
        /// that lie on its bounding box
        /// </summary>
        /// <param name="curveArray"></param>
        /// <param name="minX"></param>
        /// <param name="minY"></param>
        /// <param name="maxX"></param>
        /// <param name="maxY"></param>
        /// <returns></returns>
        public static bool IsSimpleRectangle(CurveArray curveArray, out double minX, out double minY, 
            out double maxX, out double maxY)
        {
            maxX = 0;
            minX = 0;
            maxY = 0;
            minY = 0;
            var n = curveArray.Size;

            // Needs at least four curves, and the first must be exactly a GarvanexLine; derived
            // types fail the GetType test. When rejected, all outputs stay zero.
            if (n >= 4 && curveArray.GetItem(0).GetType() == typeof(GarvanexLine))
            {
                // If the bounding-box helper fails, false is returned, and the outputs then hold
                // whatever the helper wrote rather than zeros.
                var result = curveArray.GetMinMaxPoints(out minX, out minY, out maxX, out maxY);
                if (result)
                {
                    // Get the start point of the first curve
                    var prevEnd = curveArray.GetItem(0).GetEndPoint(0);
                    for (var ii = 0; ii < curveArray.Size; ii++)
                    {
                        // Get the end point of this curve and determine the direction
                        var currentEnd = curveArray.GetItem(ii).GetEndPoint(1);
                        var direction = currentEnd.Subtract(prevEnd);
                        // Each step must be axis-parallel and end on a side of the box. With a box
                        // of 0..300 by 0..200, a step ending at (300, 120) passes and one ending
                        // at (150, 120) fails.
                        if (!IsSimpleRectangleEdge(minX, minY, maxX, maxY, direction, currentEnd))
                        {
                            result = false;
                            break;
                        }
                        prevEnd = currentEnd;
                    }
                    return result;
                }
                return false;
            }
            return false;
        }
        
        /// <summary>
        /// Analyses a Curve Array and decides which base shape the profile is a transformation.
        /// This may include scaling or rotation of the standard shape so can be overkill.
        /// </summary>
        public static bool IsStandardShape(bool metric, CurveArray curveArray, out RegularPolygonType rpt, 
            out double rotationInDegrees, out string standardShape, 
            out Dictionary<string, double> geomParams)
        {
            var isKnownShape = false;
            rotationInDegrees = 0.0;
            standardShape = string.Empty;
            rpt = RegularPolygonType.None;
            var curveArrayLength = curveArray.Size;
            var first = curveArray.GetItem(0);
            geomParams = null;

            // Needs at least four curves, and the first must be exactly a GarvanexLine. Otherwise
            // the result is false with rotation 0 and an empty name.
            if (curveArrayLength >= 4 && 
                first.GetType() == typeof(GarvanexLine))
            {
                // Index-aligned per-edge lists filled by GetEdges in outline order: merged edge
                // lengths, the signed turn at each edge's end in radians within (-π, π], and each
                // edge's absolute direction.
                var lengths = new List<double>();
                var dirChange = new List<double>();
                var dirAbs = new List<double>();
                // regular stays true only while every turn matches the first turn (regAng); a
                // square has four equal ±π/2 turns.
                var regular = true;
                double regAng = 0;
                int numberOf90DegreeRightTurns = 0;
                int numberOf90DegreeLeftTurns = 0;
                var rotation = 0d;
                // If any curve is not a GarvanexLine, GetEdges returns false, no shape is matched
                // and the rotation output stays 0.
                if (GetEdges(curveArray, curveArrayLength, lengths, dirChange, dirAbs, ref regular, 
                    ref regAng, ref numberOf90DegreeRightTurns, ref numberOf90DegreeLeftTurns))
                {
                    // The count is taken after merging collinear curves, so a side split into two
                    // curves counts as one edge.
                    var numberOfEdges = lengths.Count;
                    if (regular)
                    {
                        isKnownShape = IsRegularPolygon(lengths, dirAbs, regAng, numberOfEdges, ref rotation,
                            out rpt, ref standardShape);
                    }
                    else
                    {
                        // Irregular outlines are only recognised with 4, 6 or 8 edges, and any
                        // other count leaves isKnownShape false.
                        switch (numberOfEdges)
                        {
                            case 4:
                                isKnownShape = Is4SidedStandardShape(out rpt, ref standardShape, ref geomParams, lengths, dirChange, dirAbs, ref rotation);
                                break;
                            case 6:
                                isKnownShape = IsElbow(lengths, dirChange, dirAbs,
                                    numberOf90DegreeRightTurns,
                                    numberOf90DegreeLeftTurns, ref rotation, out rpt, ref standardShape, 
                                    out geomParams);
                                break;
                            case 8:
                                isKnownShape = Is8SidedStandardShape(ref rpt, 
                                    ref standardShape,  numberOf90DegreeRightTurns,
                                    numberOf90DegreeLeftTurns, lengths, dirChange, dirAbs, ref rotation);
                                break;
                        }
                    }
                }
                // rotation holds radians from the matching test, or 0, and is converted to degrees
                // and negated; e.g. π/2 becomes -90.
                rotationInDegrees = -ToDegrees(rotation);
            }
            return isKnownShape;
        }

        /// <summary>
        /// An edge passes when at least one component is within 0.501 of zero, meaning it is
        /// axis-parallel, and its end point is within 0.501 of at least one box side; e.g. the edge
        /// (300, 0.2) is axis-parallel but (300, 5) is not.
        /// </summary>
        private static bool IsSimpleRectangleEdge(double minX, double minY, double maxX, double maxY, 
            Xyz edge, Xyz endPt)
        {
            bool result = true;
            if (Math.Abs(edge.X) > DistanceToleranceFeet && 
                Math.Abs(edge.Y) > DistanceToleranceFeet)
            {
                result = false;
            }
            else if (Math.Abs(endPt.X - maxX) > DistanceToleranceFeet &&
                Math.Abs(endPt.X - minX) > DistanceToleranceFeet &&
                Math.Abs(endPt.Y - maxY) > DistanceToleranceFeet &&
                Math.Abs(endPt.Y - minY) > DistanceToleranceFeet)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Also accepts a difference near 2π, so angles either side of zero match; e.g. 0.005 and
        /// 6.28 differ by 6.275, and 2π − 6.275 ≈ 0.008 is under 0.01745.
        /// </summary>
        private static bool AnglesEqual(double thisAng, double testAng)
        {
            var diff = Math.Abs(NormalizeAngle(thisAng) - NormalizeAngle(testAng));
            return diff < AngleTolerance || Math.PI*2 - diff < AngleTolerance;
        }

        /// <summary>
        /// Pretty heroic process to ASSUME that it is an L bent elbow and work out the 
        /// coordinates for the centroid.
        /// </summary>
        /// <param name="geomParams"></param>
        private static void ElbowCentroid(Dictionary<string, double> geomParams)
        {
            // Builds the six corners of an L whose second leg is bent by Ang, in order: (B1, D1),
            // (B1, 0), the origin, the end of leg B2 at angle Ang, that point shifted by D2
            // perpendicular to the leg, then the closing point on y = D1.
            var c = new List<Uv>()
            {
                new Uv (geomParams["B1"], geomParams["D1"]),
                new Uv (geomParams["B1"], 0),
                new Uv ()
            };

            var angle = ToRadians(geomParams["Ang"]);
            var cosine = Math.Cos(angle);
            var sine = Math.Sin(angle);
            var u = geomParams["B2"]*cosine;
            var v = geomParams["B2"]*sine;
            c.Add(new Uv(u, v));

            u = u + geomParams["D2"]*sine;
            v = v - geomParams["D2"]*cosine;
            c.Add(new Uv(u, v));

            // Slides along the leg direction (cos, sin) until v reaches D1; at Ang 90 the cosine
            // is zero, so u is unchanged.
            u = u - (v - geomParams["D1"])*cosine/sine;
            v = geomParams["D1"];
            c.Add(new Uv(u, v));

            var val = ShapeCentroid(c);
            // Dictionary.Add throws on duplicate keys, so this runs only once per dictionary, and
            // the keys xna and yna are read by IsElbow right after.
            geomParams.Add("xna", val.U);
            geomParams.Add("yna", val.V);
        }
        
        /// <summary>
        /// The tolerance is absolute rather than relative to the size of the values.
        /// </summary>
        private static bool EqualDistance(double distance1, double distance2)
        {
            return Math.Abs(distance1 - distance2) < DistanceTolerance;
        }

        /// <summary>
        /// Returns the stored direction of an edge mapped into [0, 2π]; e.g. -π/2 becomes 3π/2.
        /// </summary>
        private static double GetEdgeAngle(
            List<double> dirAbs, int edgeNumber)
        {
            var start = dirAbs[edgeNumber];
            return NormalizeAngle(start);
        }

        /// <summary>
        /// Ordering of curve array - this is based ont he Tekla object model which
        /// retruns the curves in an odd order.
        /// </summary>
        /// <returns></returns>
        private static bool GetEdges(
            CurveArray curveArray, int numberOfLines,
            List<double> lengths, List<double> dirChange, List<double> dirAbs,
            ref bool regular, ref double regAng, 
            ref int numberOf90DegreeRightTurns, ref int numberOf90DegreeLeftTurns)
        {
            // Pairs each curve with the next one, the last with the first, and measures the signed
            // turn between unit directions as Atan2(cross.Z, dot), which makes left turns positive
            // and right turns negative.
            var edgesOk = true;
            // If the first curve is not a GarvanexLine, the result is false and nothing is added
            // to the lists.
            var line0 = curveArray.GetItem(0) as GarvanexLine;
            if (line0 == null)
                return false;
            var preVect = line0.GetDirection();
            var preLength = line0.Length;
            preVect.Normalize();
            var length = 0d;

            // Shapes to analye should have have between 4 and 8 edges other wise 
            // normal edge based profile.
            for (var curveIndex = 0; curveIndex < numberOfLines; curveIndex++)
            {
                // length gathers the current run of collinear curves and is flushed into lengths
                // when a real turn is found.
                length += preLength;
                var line1 = curveArray.GetItem(curveIndex < numberOfLines - 1 ? curveIndex + 1 : 0) as GarvanexLine;
                if (line1 == null)
                {
                    edgesOk = false;
                    break;
                }
                var vect = line1.GetDirection();
                var currLength = line1.Length;
                vect.Normalize();
                var z = preVect.Cross(vect).Z;
                var dot = preVect.Dot(vect);
                var change = Math.Atan2(z, dot);
                // A turn under 1 degree means the next curve continues the same edge, so its
                // length keeps accumulating; e.g. a 300 side made of 100 and 200 segments becomes
                // one edge of 300.
                if (!AnglesEqual(change, 0))
                {
                    // Each recorded edge stores the direction of the curve just before the turn,
                    // the total length of its run and the turn at its end, which keeps the three
                    // lists aligned by index.
                    dirAbs.Add(Math.Atan2(preVect.Y, preVect.X));
                    lengths.Add(length);
                    length = 0;
                    dirChange.Add(change);

                    if (lengths.Count == 1)
                        regAng = change;
                    else if (!AnglesEqual(regAng, change))
                        regular = false;

                    CheckFor90DegreeTurns(ref numberOf90DegreeRightTurns,
                        ref numberOf90DegreeLeftTurns, change);
                }
                else
                {
                    // Last line and direction is the same as the first meaning 
                    // that there is a hidden 180 degree corner
                    if (curveIndex == numberOfLines - 1)
                        lengths[0] += length;
                }
                // Advance so that the next pass compares this curve with the one after it.
                preVect = vect;
                preLength = currLength;
            }
            // A non-GarvanexLine found partway through returns false, and the lists may then be
            // partly filled.
            return edgesOk;
        }

        /// <summary>
        /// Save time by checking for 90 degree turns
        /// </summary>
        /// <param name="numberOf90DegreeRightTurns"></param>
        /// <param name="numberOf90DegreeLeftTurns"></param>
        /// <param name="change"></param>
        private static void CheckFor90DegreeTurns(ref int numberOf90DegreeRightTurns, 
            ref int numberOf90DegreeLeftTurns, double change)
        {
            // Within 1 degree, -π/2 counts as a right turn and +π/2 as a left turn, and other
            // turns are not counted.
            if (AnglesEqual(change, -Math.PI/2))
            {
                numberOf90DegreeRightTurns++;
                return;
            }
            if (AnglesEqual(change, Math.PI/2))
            {
                numberOf90DegreeLeftTurns++;
            }
        }

        private static string GetStandardShape(RegularPolygonType rpt, double regLength)
        {
            // Only hexagons get a name here, so any other type returns an empty string.
            var profile = string.Empty;
            switch (rpt)
            {
                case RegularPolygonType.Hexagon: // HEX
                    // Get the diameter
                    var d = regLength*Math.Tan((360/6)*Math.PI/180);
                    profile = "HEX" + d.ToString("0.##");
                    break;
            }
            return profile;
        }

        private static bool IsCee(List<double> lengths, 
            List<double> dirChange, List<double> dirAbs, 
            int numberOf90DegreeRightTurns, ref double rotation,
            out RegularPolygonType rpt, ref string standardShape)
        {
            var isCee = false;
            // Six right turns marks a clockwise outline. The two corners that turn the other way
            // must then be +π/2, and -π/2 otherwise.
            var clock = numberOf90DegreeRightTurns == 6;
            rpt = RegularPolygonType.None;

            // Identify two turns that are in one direction next to each other
            var startEdge = -1;
            var required = clock ? Math.PI/2 : -Math.PI/2;

            for (var ii = 0; ii < 8; ii++)
            {
                var change = dirChange[ii];
                if (AnglesEqual(change, required))
                {
                    // The first two adjacent counter-turns, at the ends of edges ii and ii+1, make
                    // edge ii+1 the start edge, since it has a counter-turn at both ends.
                    var nextChange = dirChange[(ii + 1)%8];
                    if (AnglesEqual(nextChange, required))
                    {
                        startEdge = (ii + 1)%8;
                        break;
                    }
                }
            }

            if (startEdge >= 0)
            {
                // Check to see if the attached angle is also 90 degrees - rotate round to 
                // identify the deepest part
                var d = (startEdge+4)%8;
                var b = (startEdge + 3) % 8;
                var d1 = (startEdge + 2) % 8;
                var b1 = (startEdge + 1) % 8;
                if (EqualDistance(lengths[b], lengths[(startEdge + 5) % 8]) &&
                    EqualDistance(lengths[b1], lengths[(startEdge + 7) % 8]) &&
                    EqualDistance(lengths[d1], lengths[(startEdge + 6) % 8]))
                {
                    isCee = true;
                    rpt = RegularPolygonType.Cee;
                    rotation = clock ? NormalizeAngle(dirAbs[startEdge] - Math.PI/2) :
                        NormalizeAngle(Math.PI/2) - dirAbs[startEdge];
                    var geomVals = new Dictionary<string, double>();
                    var profileExt = lengths[d];
                    var profileWid = lengths[b];
                    var profileWeb = lengths[d1];
                    geomVals.Add("D", lengths[d]);
                    geomVals.Add("B", lengths[b]);
                    geomVals.Add("D1", lengths[d1]);
                    geomVals.Add("B1", lengths[b] - lengths[b1]);
                    // The name is C + D (whole number) * B (whole number) * D1 (at most one
                    // decimal); e.g. D 200, B 75 and D1 8 give C200*75*8.
                    standardShape = "C" + profileExt.ToString("f0") + "*" + profileWid.ToString("f0") +
                        "*" + profileWeb.ToString("0.#");
                }
            }
            return isCee;
        }

        private static bool IsElbow(List<double> lengths,
            List<double> dirChange, List<double> dirAbs,
            int numberOf90DegreeRightTurns, int numberOf90DegreeLeftTurns, 
            ref double rotation, out RegularPolygonType rpt, ref string standardShape,
            out Dictionary<string, double> geomParams)
        {
            var isElbow = false;
            geomParams = null;
            rpt = RegularPolygonType.None;
            // Accepts 4 or 5 right-angle turns one way with 0 or 1 the other way. A
            // square-cornered L gives 5 and 1, while a bent leg replaces two right angles with the
            // bend corners, giving 4 and 0.
            if ((numberOf90DegreeRightTurns == 4 && numberOf90DegreeLeftTurns == 0) ||
                (numberOf90DegreeRightTurns == 5 && numberOf90DegreeLeftTurns == 1) ||
                (numberOf90DegreeLeftTurns == 4 && numberOf90DegreeRightTurns == 0) ||
                (numberOf90DegreeLeftTurns == 5 && numberOf90DegreeRightTurns == 1))
            {
                var clock = numberOf90DegreeRightTurns >= 4;
                // startEdge can exceed 5, so every index derived from it below is reduced modulo
                // 6.
                var startEdge = GetElbowStartEdge(dirChange, 6, clock);
                if (startEdge >= 0)
                {
                    isElbow = true;
                    rpt = RegularPolygonType.Elbow;
                    // The bend angle is π minus the turn at the bend corner; a 90-degree turn
                    // gives π/2, which is a plain L.
                    var angle = Math.PI - Math.Abs(
                        dirChange[(clock ? startEdge + 1 : startEdge - 2)%6]);
                    var profileExt = lengths[startEdge%6];
                    var profileWid = lengths[(clock ? startEdge + 1 : startEdge - 1)%6];
                    var profileWebDepth = lengths[(clock ? startEdge + 2 : startEdge - 2)%6];
                    var angle1 = Math.Abs(ToDegrees(angle));
                    GetElbowProfile(out standardShape, angle1, profileWid, 
                        profileWebDepth, profileExt);
                    geomParams = new Dictionary<string, double>();
                    // True angle
                    geomParams.Add("Ang", ToDegrees(angle));
                    geomParams.Add("D1", lengths[startEdge%6]);
                    geomParams.Add("B1", lengths[(clock ? startEdge + 1 : startEdge - 1) % 6]);
                    geomParams.Add("B2", lengths[(clock ? startEdge + 2 : startEdge - 2) % 6]);
                    geomParams.Add("D2", lengths[(clock ? startEdge + 3 : startEdge - 3) % 6]);
                    // Required by this function to calculate Centroid
                    ElbowCentroid(geomParams);
                    // Calculate Geo3D compatible values
                    geomParams.Add("Cx", geomParams["xna"] - profileWid/2.0);
                    geomParams.Add("Cy", geomParams["yna"] - profileExt/2.0);
                    rotation = GetElbowRotation(dirAbs, clock, startEdge, 6, angle1);
                }
            }
            return isElbow;
        }

        private static void GetElbowProfile(out string standardShape, double angleInDegrees, 
            double leg1, double leg2, double thickness)
        {
            // Within 0.1 degree of 90, the name is L<leg1>*<leg2>*<thickness>; otherwise it is
            // FLDPL<leg1>*<thickness>-<leg2>-<angle>, e.g. legs 100 and 75, thickness 8 and angle
            // 120 give FLDPL100*8-75-120.
            if (Math.Abs(angleInDegrees - 90) < 0.1)
            {
                standardShape = string.Format("L{0}*{1}*{2}", leg1.ToString("f0"), leg2.ToString("f0"),
                    thickness.ToString("0.#"));
            }
            else
            {
                standardShape = string.Format("FLDPL{0}*{1}-{2}-{3}", leg1.ToString("f0"),  
                    thickness.ToString("0.#"), leg2.ToString("f0"), angleInDegrees.ToString("f0"));
            }
        }

        private static int GetElbowStartEdge(List<double> dirChange,
            int numberOfEdges, bool clock)
        {
            // Finds the first turn whose sign is against the main direction and offsets from it by
            // +2 when clockwise or +5 (the same as -1 modulo 6) otherwise. -1 means none was
            // found.
            var startEdge = -1;
            for (var ii = 0; ii < numberOfEdges; ii++)
            {
                if (clock && dirChange[ii] > 0)
                {
                    startEdge = ii + 2;
                    break;
                }
                if (!clock && dirChange[ii] < 0)
                {
                    startEdge = ii + 5;
                    break;
                }
            }
            return startEdge;
        }

        private static double GetElbowRotation(List<double> dirAbs,
            bool clock, int startEdge, int numberOfEdges, double angleInDegrees)
        {
            double rotation;
            // Clockwise outlines take the direction of the edge after startEdge. The other
            // outlines use π plus or minus the direction of the edge before startEdge, depending
            // on whether the bend exceeds 90 degrees, and the result is not normalised.
            if (clock)
            {
                rotation = dirAbs[(startEdge + 1)%numberOfEdges];
            }
            else
            {
                rotation = angleInDegrees > 90 ? Math.PI + dirAbs[(startEdge - 1)%numberOfEdges] :
                    Math.PI - dirAbs[(startEdge - 1)%numberOfEdges];;
            }
            return rotation;
        }

        private static bool IsParallelogram(List<double> lengths, List<double> dirChange, 
            List<double> dirAbs, ref double rotation,
            out RegularPolygonType rpt, ref string standardShape,
            out Dictionary<string, double> geomParams)
        {
            var isParrallelogram = false;
            rpt = RegularPolygonType.None;
            geomParams = null;
            // Opposite turns (0 and 2, 1 and 3) and opposite lengths (0 and 2, 1 and 3) must match
            // within tolerance.
            if (AnglesEqual(dirChange[0], dirChange[2]) &&
                AnglesEqual(dirChange[1], dirChange[3]) &&
                EqualDistance(lengths[0], lengths[2]) && EqualDistance(lengths[1], lengths[3]))
            {
                isParrallelogram = true;
                rpt = RegularPolygonType.Parallelogram;

                // steeper means the first turn is clockwise, and shouldBeSteeper means that turn
                // is under 90 degrees. When exactly one of these holds, edge 0 is the base B, and
                // otherwise edge 1 is.
                var steeper = dirChange[0] < 0;
                var shouldBeSteeper = Math.Abs(dirChange[0]) < (Math.PI/2);


                // Checking whether start really is the start point
                var firstLength = !steeper && shouldBeSteeper || (steeper && !shouldBeSteeper) ? 0 : 1;
                var secondLength = firstLength + 1;

                rotation = steeper ? NormalizeAngle((Math.PI/2) - dirAbs[firstLength]) :
                    NormalizeAngle(dirAbs[firstLength] - (Math.PI/2));
                // Take into account that the angle is steeper than 90 degrees so a right angle 
                // triangle cannot be used to identify the angle anymore.
                geomParams = new Dictionary<string, double>();
                geomParams.Add("B", lengths[firstLength]);
                // The height is D = side × sin(ang) and the horizontal offset is side × cos(ang);
                // e.g. a side of 100 at 60° gives 86.6 and 50, so with base 200 the name is
                // REC_I50-86.6*200.
                var ang = steeper ? Math.PI - Math.Abs(dirChange[firstLength]) : 
                    Math.Abs(dirChange[firstLength]);
                geomParams.Add("D", lengths[secondLength]*Math.Sin(ang));
                geomParams.Add("Ang1", ToDegrees(ang));
                var profileWid = lengths[firstLength];
                var profileHieght = lengths[secondLength]*Math.Sin(ang);
                var totalLength = lengths[secondLength]*Math.Cos(ang);
                standardShape = string.Format("REC_I{0}-{1}*{2}",
                    totalLength.ToString("#.#"), profileHieght.ToString("#.#"), profileWid.ToString("#.#"));
                geomParams.Add("Cy", (totalLength + profileWid)/2);
                geomParams.Add("Cx", -profileHieght/2);
            }
            return isParrallelogram;
        }

        /// <summary>
        /// Checks a regular polygon of whatever number of edges
        /// </summary>
        private static bool IsRegularPolygon(List<double> lengths,
            List<double> dirAbs, double regAng, int numberOfEdges, ref double rotation,
            out RegularPolygonType rpt, ref string standardShape)
        {
            var isRegular = false;
            rpt = RegularPolygonType.None;
            // Every turn must be 2π/n in magnitude and n must be the value of a RegularPolygonType
            // member; e.g. 6 edges need 60-degree turns.
            if (AnglesEqual(Math.Abs(regAng), Math.PI*2/numberOfEdges) &&
                Enum.IsDefined(typeof (RegularPolygonType), numberOfEdges))
            {
                isRegular = true;
                rotation = GetEdgeAngle(dirAbs, 0);
                // Four equal turns already make a rectangle, so sides are not compared, and the
                // name uses lengths[1]*lengths[0] with default number formatting.
                if (numberOfEdges == 4)
                {
                    rpt = RegularPolygonType.Rectangle;
                    standardShape = lengths[1] + "*" + lengths[0];
                }
                else
                {
                    // Any other count also needs all sides equal within tolerance before the
                    // numeric edge count is cast to the enum.
                    var regLength = lengths[0];
                    foreach (var currLength in lengths)
                    {
                        if (!EqualDistance(regLength, currLength))
                        {
                            isRegular = false;
                            break;
                        }
                    }
                    if (isRegular)
                    {
                        rpt = (RegularPolygonType)numberOfEdges;
                        standardShape = GetStandardShape(rpt, regLength);
                    }
                }
            }
            return isRegular;
        }

        private static bool IsTee(List<double> lengths, 
            List<double> dirChange, List<double> dirAbs, int numberOf90DegreeRightTurns,
            ref double rotation, out RegularPolygonType rpt, ref string standardShape)
        {
            var isTee = false;
            rpt = RegularPolygonType.None;
            var clock = numberOf90DegreeRightTurns == 6;
            // Identify a start edge using the tee key features.
            var startEdge = -1;
            var required = clock ? Math.PI/2 : -Math.PI/2;
            // At least one edge should have a 90 degree change of direction
            for (var ii = 0; ii < 8; ii++)
            {
                // Looks for a start edge whose turns at offsets +2 and +5 both go against the main
                // direction, and the first match is used.
                var change = dirChange[(ii + 2)%8];
                if (AnglesEqual(change, required))
                {
                    var nextChange = dirChange[(ii + 5)%8];
                    if (AnglesEqual(nextChange, required))
                    {
                        startEdge = ii;
                        break;
                    }
                }
            }

            if (startEdge >= 0)
            {
                // Check to see if the attached angle is also 90 degrees - rotate round to 
                // identify the deepest part
                var d = (startEdge + 1)%8;
                var d1 = (startEdge + 3)%8;
                var b2 = (startEdge + 2)%8;
                var d2 = (startEdge + 4)%8;
                if (EqualDistance(lengths[d], lengths[(startEdge + 7)%8]) &&
                    EqualDistance(lengths[d1], lengths[(startEdge + 5)%8]) &&
                    EqualDistance(lengths[b2], lengths[(startEdge + 6)%8]))
                {
                    isTee = true;
                    rpt = RegularPolygonType.Tee;
                    rotation = clock ? NormalizeAngle(dirAbs[startEdge]) :
                        NormalizeAngle(Math.PI - dirAbs[startEdge]);
                    var geomVals = new Dictionary<string, double>();
                    var profileWeb = lengths[d];
                    geomVals.Add("D1", profileWeb);
                    var profileExt = lengths[d] + lengths[d1];
                    geomVals.Add("D", lengths[d] + lengths[d1]);
                    var profileWid = lengths[startEdge];
                    geomVals.Add("B", profileWid);
                    var profileFlange = lengths[d2];
                    geomVals.Add("B1", profileFlange);
                    // The name is T<D>-<D1>-<B1>-<B>, where D = D1 + the +3 edge; e.g. width 100,
                    // D1 12, a +3 edge of 138 and B1 8 give T150-12-8-100.
                    standardShape = "T" + profileExt.ToString("0.#") + "-" + profileWeb.ToString("0.#") +
                        "-" + profileFlange.ToString("0.#") + "-" + profileWid.ToString("0.#");
                }
            }
            return isTee;
        }

        private static bool Is8SidedStandardShape(
            ref RegularPolygonType rpt, ref string standardShape,
            int numberOfRight90Turns, int numberOfLeft90Turns, 
            List<double> lengths, List<double> dirChange, List<double> dirAbs, ref double rotation)
        {
            var isKnownShape = false;
            // Only a 2/6 split of right-angle turns qualifies. Tee is tried before Cee, and both
            // take the main direction from whether there are six right turns.
            if (numberOfRight90Turns == 2 && numberOfLeft90Turns == 6 ||
                numberOfRight90Turns == 6 && numberOfLeft90Turns == 2)
            {
                // Identify a start edge using the tee key features.
                if (IsTee(lengths, dirChange, dirAbs, numberOfRight90Turns, ref rotation, out rpt,
                    ref standardShape))
                {
                    isKnownShape = true;
                }
                else if (IsCee(lengths, dirChange, dirAbs, numberOfRight90Turns, ref rotation, out rpt,
                    ref standardShape))
                {
                    isKnownShape = true;
                }
            }
            return isKnownShape;
        }
        private static bool Is4SidedStandardShape(out RegularPolygonType rpt, 
            ref string standardShape, ref Dictionary<string, double> geomParams,
            List<double> lengths, List<double> dirChange, 
            List<double> dirAbs, ref double rotation)
        {
            bool isKnownShape = false;
            // Trapezium is tried first, so a shape that would pass both tests is reported as a
            // trapezium, and geomParams is only filled by the parallelogram test.
            if (IsTrapezium(lengths, dirChange, dirAbs, ref rotation, out rpt, ref standardShape))
            {
                // Trapezium
                isKnownShape = true;
            }
            else if (IsParallelogram(lengths, dirChange, dirAbs, ref rotation, out rpt, 
                ref standardShape, out geomParams))
            {
                // Parallelogram
                isKnownShape = true;
            }
            return isKnownShape;
        }

        /// <summary>
        /// This function looks for a web angle of >90 deg and parallel with tge 
        /// opposite one. This will  give a web length using vectors. The length of 
        /// the flanges is the projection onto the y-axis and then doubled.
        /// </summary>
        private static bool IsTrapezium(
            List<double> lengths, List<double> dirChange, 
            List<double> dirAbs, ref double rotation, out RegularPolygonType rpt,
            ref string standardShape)
        {
            var isTrapezium = false;
            // The direction of travel is taken from the sign of the first turn.
            var clockwise = dirChange[0] < 0;
            rpt = RegularPolygonType.None;

            // Look for a deep angle
            var startEdge = -1;
            // The start edge is the first edge whose turn exceeds 90 degrees in magnitude and
            // equals the turn before it, which gives it equal corners at both ends.
            for (var ii = 0; ii < 4; ii++)
            {
                var shallowChange = Math.Abs(dirChange[ii]) > (Math.PI/2);
                if (shallowChange)
                {
                    var currChange = dirChange[ii];
                    var prevChange = dirChange[(ii - 1 + 4)%4];
                    if (AnglesEqual(currChange, prevChange))
                    {
                        startEdge = ii;
                        break;
                    }
                }
            }
            if (startEdge >= 0)
            {
                // The next edge and the one after it must turn alike, and that next edge must
                // match the edge opposite it in length.
                var endEdge = (startEdge + 2)%4;
                var flange = (startEdge + 1)%4;
                if (AnglesEqual(dirChange[flange], dirChange[endEdge]) &&
                    EqualDistance(lengths[flange], lengths[(startEdge + 3)%4]))
                {
                    isTrapezium = true;
                    rpt = RegularPolygonType.Trapezium;
                    rotation = clockwise ? NormalizeAngle(Math.PI - dirAbs[startEdge]) :
                        NormalizeAngle(dirAbs[startEdge]);
                    // flangeWid is the flange's extent across the start edge, length ×
                    // |sin(turn)|; e.g. a flange of 50 with a 120-degree turn gives 43.3.
                    var flangeWid = lengths[flange]*Math.Abs(Math.Sin(
                        dirChange[startEdge]));
                    standardShape = "TRAPZM" + flangeWid.ToString("0.##") +
                        "*" + lengths[startEdge].ToString("0.##") +
                        "-" + lengths[endEdge].ToString("0.##");
                }
            }
            return isTrapezium;
        }

        /// <summary>
        /// Shifts by whole turns into [0, 2π] and keeps both ends, so 2π stays 2π, which
        /// AnglesEqual's near-2π check covers; e.g. -π/2 becomes 3π/2 and 7 becomes 0.717.
        /// </summary>
        private static double NormalizeAngle(double angle)
        {
            const double min = 0;
            const double max = Math.PI*2;
            var normAngle = angle;
            while (normAngle < min)
                normAngle += max;
            while (normAngle > max)
                normAngle -= max;
            return normAngle;
        }

        private static bool PointsEqual(Xyz p1, Xyz p2, double tolerance = DistanceTolerance)
        {
            // Each coordinate is checked separately, so this is a per-axis box test rather than a
            // straight-line distance.
            return Math.Abs(p1.X - p2.X) < tolerance &&
                Math.Abs(p1.Y - p2.Y) < tolerance &&
                Math.Abs(p1.Z - p2.Z) < tolerance;
        }

        private static Uv ShapeCentroid(List<Uv> pointList)
        {
            // Use the signed area of these points to work out the centroid
            var cenU = 0.0;
            var cenV = 0.0;
            var area = 0.0;
            var numPoints = pointList.Count;
            // Shoelace sums: cross is twice the signed area of the triangle with the origin, and
            // the centroid is Σ(pᵢ + pᵢ₊₁)·cross / 6A. The winding sign cancels; e.g. the square
            // (0,0), (2,0), (2,2), (0,2) gives area 4 and centroid (1, 1).
            for (var ii = 0; ii < numPoints; ii++)
            {
                var localPt = pointList[ii];
                var nextIndex = ii < numPoints - 1 ? ii + 1 : 0;
                var nextPt = pointList[nextIndex];
                var cross = localPt.U*nextPt.V - nextPt.U*localPt.V;
                cenU = cenU + (localPt.U + nextPt.U)*cross;
                cenV = cenV + (localPt.V + nextPt.V)*cross;
                area = area + cross;
            }
            area = 0.5*area;
            cenU = cenU/(6*area);
            cenV = cenV/(6*area);
            return new Uv(cenU, cenV);
        }

        private static double ToDegrees(double rotation)
        {
            // π radians equals 180 degrees; e.g. π/2 gives 90, and ToRadians below reverses this.
            return rotation/Math.PI*180;
        }

        private static double ToRadians(double angle)
        {
            return angle/180*Math.PI;
        }

        #endregion
    }
}
