namespace RebarPulloutPictureAndMarking
{
    using System.Collections.Generic;
    using System.Linq;
    using cs_net_lib;
    using Tekla.Structures.Drawing;
    using T3D = Tekla.Structures.Geometry3d;

    /// <summary>
    /// Draws one mark of the pulled-out bar: the mark items (cs_net_lib.Drawings.DrawingMark) written
    /// along the picture's main segment, as 010's marking writes them along its leader, with a leader
    /// line from the bar when the mark stands off it.
    /// </summary>
    internal class RebarGroupMarking
    {
        /// <summary>The distance between the rows of a mark, as 010's default row distance.</summary>
        private const double RowDistance = 1.5;

        /// <summary>TypeA and TypeB pick one of nine stations, 0 (start) to 8 (end).</summary>
        private const double Stations = 8.0;

        private readonly StructuresDataPlugin dataPlugin;

        public RebarGroupMarking(StructuresDataPlugin pluginData)
        {
            dataPlugin = pluginData;
        }

        /// <summary>
        /// The anchor lies on point1-point2 at station TypeA, moved along by OffsetA[0] (SubTypeA 0)
        /// or by OffsetA[1] percent of the segment (SubTypeA 1). The mark stands OffsetB from the bar
        /// above it (Position 0), below it (1) or on it (2), with station TypeB of its width at the
        /// anchor; above and below, the outline's half diameter is added. Extent and bar points are
        /// the picture's reach, which the mark may not pass along the bar.
        /// </summary>
        public void DrawRebarGroupMarking(T3D.Point point1, T3D.Point point2, T3D.Point extentStart, T3D.Point extentEnd, List<T3D.Point> rebarPoints, ReinforcementsMarks.MarkData markData)
        {
            T3D.Vector along = Geo.GetVectorLineSegment(point1, point2).GetNormal();
            T3D.Vector up = new T3D.Vector(-along.Y, along.X, 0);
            double length = Geo.GetDistanceBeetveenTwoPoints3D(point1, point2);

            double offset = markData.SubTypeA == 1 ? markData.OffsetA[1] / 100.0 * length : markData.OffsetA[0];
            double station = (markData.TypeA / Stations) * length + offset;
            double reachStart = -Geo.GetDistanceBeetveenTwoPoints3D(point1, extentStart);
            double reachEnd = length + Geo.GetDistanceBeetveenTwoPoints3D(point2, extentEnd);
            station = System.Math.Max(reachStart, System.Math.Min(reachEnd, station));
            T3D.Point anchor = point1 + (T3D.Point)(along * station);

            cs_net_lib.Drawings.DrawingMark mark = new cs_net_lib.Drawings.DrawingMark(dataPlugin.ReinforcementDrawing, markData.TextAttributies,
                markData.TextStandard, markData.RebarPositionStandard, markData.RebarPosition, RowDistance, dataPlugin.ReinforcementModel);
            cs_net_lib.Drawings.DrawingMarksCreator creator = new cs_net_lib.Drawings.DrawingMarksCreator(mark, markData.TextStandard, dataPlugin.View, RowDistance);
            cs_net_lib.Drawings.DrawingSize size = creator.TotalSize;
            if (size.Width <= 0) return;

            double side = markData.Position == 1 ? -1 : markData.Position == 0 ? 1 : 0;
            double standOff = side == 0 ? size.Height / 2 : side * (markData.OffsetB + dataPlugin.RebarHalfDiameter) + (side > 0 ? size.Height : 0);
            T3D.Point corner = anchor + (T3D.Point)(up * standOff) - (T3D.Point)(along * (markData.TypeB / Stations * size.Width));

            if (side != 0 && Compare.GT(markData.OffsetB, 0))
            {
                T3D.Point leaderEnd = anchor + (T3D.Point)(up * (side * (markData.OffsetB + dataPlugin.RebarHalfDiameter)));
                Line leader = new Line(dataPlugin.View, new T3D.Point(anchor) + (T3D.Point)(up * (side * dataPlugin.RebarHalfDiameter)), leaderEnd);
                if (leader.Insert()) dataPlugin.CreatedObjects.Add(leader);
            }

            int lastId = LastTextId();
            creator.Draw(new Line(dataPlugin.View, point1, point2), corner, true);
            DrawingObjectEnumerator texts = dataPlugin.View.GetAllObjects(new[] { typeof(Text) });
            while (texts.MoveNext())
            {
                if (texts.Current.GetIdentifier().ID > lastId) dataPlugin.CreatedObjects.Add(texts.Current);
            }
        }

        private int LastTextId()
        {
            int last = 0;
            DrawingObjectEnumerator texts = dataPlugin.View.GetAllObjects(new[] { typeof(Text) });
            while (texts.MoveNext()) last = System.Math.Max(last, texts.Current.GetIdentifier().ID);
            return last;
        }
    }
}
