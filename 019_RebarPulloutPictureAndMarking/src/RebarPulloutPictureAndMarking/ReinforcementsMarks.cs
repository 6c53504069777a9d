/*
 * Draws up to two rebar group marks for one rebar outline. The constructor copies each mark's
 * settings from StructuresDataPlugin into MarkData1 and MarkData2. Create orders the start and end
 * points of the line the marks refer to, then hands them, with the longest part index and the
 * rebar points, to CreateMark once per mark. CreateMark skips a disabled mark, works out the two
 * reinforcement points and passes everything to a new RebarGroupMarking, so the two marks share
 * nothing but the plugin data and the ordered points.
 */
namespace RebarPulloutPictureAndMarking
{
    using System;
    using System.Collections.Generic;
    using cs_net_lib;
    using Tekla.Structures.Drawing;
    using T3D = Tekla.Structures.Geometry3d;

    internal class ReinforcementsMarks
    {
        /// <summary>
        /// Plugin settings read once by the constructor and handed to every RebarGroupMarking that
        /// CreateMark builds.
        /// </summary>
        private readonly StructuresDataPlugin dataPlugin;

        public ReinforcementsMarks(StructuresDataPlugin pluginData)
        {
            dataPlugin = pluginData;

            MarkData1 = new MarkData();
            MarkData2 = new MarkData();

            // Writes into the two-element OffsetA array that the MarkData constructor allocates;
            // assigning a shorter array to OffsetA first would make these writes fail.
            MarkData1.OffsetA[0] = dataPlugin.A1Mark1;
            MarkData1.OffsetA[1] = dataPlugin.A2Mark1;
            MarkData1.OffsetB = dataPlugin.BMark1;
            MarkData1.Create = dataPlugin.CreateMark1;
            MarkData1.RebarPosition = dataPlugin.RebarPosMark1;
            MarkData1.RebarPositionStandard = dataPlugin.TextMark1Rebar;
            MarkData1.SubTypeA = dataPlugin.OffsetMark1Type;
            MarkData1.TextAttributies = dataPlugin.Mark1Items;
            MarkData1.TextStandard = dataPlugin.TextMark1;
            MarkData1.TypeA = dataPlugin.AMainTypeMark1;
            MarkData1.TypeB = dataPlugin.BMainTypeMark1;
            MarkData1.Position = dataPlugin.PositionMark1;

            MarkData2.OffsetA[0] = dataPlugin.A1Mark2;
            MarkData2.OffsetA[1] = dataPlugin.A2Mark2;
            MarkData2.OffsetB = dataPlugin.BMark2;
            MarkData2.Create = dataPlugin.CreateMark2;
            MarkData2.RebarPosition = dataPlugin.RebarPosMark2;
            MarkData2.RebarPositionStandard = dataPlugin.TextMark2Rebar;
            MarkData2.SubTypeA = dataPlugin.OffsetMark2Type;
            MarkData2.TextAttributies = dataPlugin.Mark2Items;
            MarkData2.TextStandard = dataPlugin.TextMark2;
            MarkData2.TypeA = dataPlugin.AMainTypeMark2;
            MarkData2.TypeB = dataPlugin.BMainTypeMark2;
            MarkData2.Position = dataPlugin.PositionMark2;
        }

        public MarkData MarkData1 { get; set; }

        public MarkData MarkData2 { get; set; }

        public void Create(T3D.Point startPoint, T3D.Point endPoint, int longestPartIndex, List<T3D.Point> rebarPoints)
        {
            // Nothing is computed or drawn when both marks are disabled.
            if (MarkData1.Create || MarkData2.Create)
            {
                T3D.Vector vectorLine = Geo.GetVectorLineSegment(startPoint, endPoint);
                // Only the absolute X and Y extents are kept, so the ordering below ignores the
                // line's direction and its Z.
                T3D.Vector symmetricVectorLine = new T3D.Vector(Math.Abs(vectorLine.X), Math.Abs(vectorLine.Y), 0.0);

                T3D.Point symmetricStart = new T3D.Point(startPoint);
                T3D.Point symmetricEnd = new T3D.Point(endPoint);

                // A mostly horizontal line is ordered left to right; a steeper one, or one at
                // exactly 45 degrees, is ordered top to bottom. Start (0,0) and end (1,5) give
                // extents 1 and 5, take the else branch and, as 5 > 0, are swapped so the start
                // becomes (1,5).
                if (Compare.GT(symmetricVectorLine.X, symmetricVectorLine.Y))
                {
                    if (Compare.GT(symmetricStart.X, symmetricEnd.X))
                    {
                        Compare.Swap(ref symmetricStart, ref symmetricEnd);
                    }
                }
                else
                {
                    if (Compare.GT(symmetricEnd.Y, symmetricStart.Y))
                    {
                        Compare.Swap(ref symmetricStart, ref symmetricEnd);
                    }
                }

                // Both marks get the same ordered points; rebarPoints itself keeps its order.
                CreateMark(MarkData1, symmetricStart, symmetricEnd, longestPartIndex, rebarPoints);
                CreateMark(MarkData2, symmetricStart, symmetricEnd, longestPartIndex, rebarPoints);
            }
        }

        private void CreateMark(MarkData markData, T3D.Point point1, T3D.Point point2, int longestPartIndex, List<T3D.Point> rebarPoints)
        {
            if (markData.Create)
            {
                T3D.Point reinforcementPoint1 = new T3D.Point(point1);
                T3D.Point reinforcementPoint2 = new T3D.Point(point2);

                // Geo.CopyPointPosition is applied to a reinforcement point and an outer rebar
                // point only when parts lie outside the longest one. With 5 rebar points and
                // longestPartIndex 1, both tests hold (1 > 0 and 4 > 2); with index 3 only the
                // first holds (4 > 4 is false).
                if (longestPartIndex > 0)
                {
                    Geo.CopyPointPosition(reinforcementPoint1, rebarPoints[0]);
                }

                if (rebarPoints.Count - 1 > longestPartIndex + 1)
                {
                    Geo.CopyPointPosition(reinforcementPoint2, rebarPoints[rebarPoints.Count - 1]);
                }

                // A new RebarGroupMarking is built for each mark. Any exception it throws is
                // caught and not rethrown, so a failure on MarkData1 does not stop MarkData2.
                RebarGroupMarking rebarGroupMarking = new RebarGroupMarking(dataPlugin);
                try
                {
                    // point1 and point2 are passed as new copies, so the drawing code cannot alter
                    // the ordered points that the second mark still uses.
                    rebarGroupMarking.DrawRebarGroupMarking(
                        new T3D.Point(point1),
                        new T3D.Point(point2),
                        reinforcementPoint1,
                        reinforcementPoint2,
                        rebarPoints,
                        markData);
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        /// <summary>
        /// Settings for one mark. The defaults leave the mark disabled, with zero offsets and
        /// "standard" as both text settings.
        /// </summary>
        public class MarkData
        {
            public MarkData()
            {
                Create = false;

                OffsetA = new[] { 0d, 0d };
                OffsetB = 0d;
                SubTypeA = 0;
                TypeA = 0;
                TypeB = 0;
                TextAttributies = string.Empty;
                TextStandard = "standard";
                RebarPosition = 0;
                RebarPositionStandard = "standard";
                Position = 0;
            }

            public double[] OffsetA { get; set; }

            public double OffsetB { get; set; }

            public bool Create { get; set; }

            public int Position { get; set; }

            public int RebarPosition { get; set; }

            public string RebarPositionStandard { get; set; }

            public int SubTypeA { get; set; }

            public string TextAttributies { get; set; }

            public string TextStandard { get; set; }

            public int TypeA { get; set; }

            public int TypeB { get; set; }
        }
    }
}
