/*
 * Holds a list of line segments treated as one group and exposes the group's first segment as its
 * representative.
 */
using System.Collections.Generic;

using Tekla.Structures.Geometry3d;

namespace WeldPathDrawing
{
    public class GrouppedSegments
    {
        public GrouppedSegments(List<LineSegment> segments)
        {
            Segments = segments;
        }

        public List<LineSegment> Segments { get; set; }

        public LineSegment GetRepresentativeSegment()
        {
            LineSegment result = null;
            // A null or empty list yields a null result, so callers need to check for null.
            if (Segments != null && Segments.Count > 0)
            {
                result = Segments[0];
            }

            return result;
        }
    }
}
