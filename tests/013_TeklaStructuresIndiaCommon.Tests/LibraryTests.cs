using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;
using Tekla.Structures.India.Common;
using Tekla.Structures.India.Common.General;
using Xunit;

namespace TeklaStructuresIndiaCommon.Tests
{
    /// <summary>The library's own calls that need no model: sentinels, conversions, lists, rectangles, the expiry check.</summary>
    public class LibraryTests
    {
        [Fact]
        public void DefaultSentinelsMarkUnsetValues()
        {
            Assert.True(Default.IsDefaultValue(Constants.DOUBLE_DEFAULT));
            Assert.True(Default.IsDefaultValue(Constants.INT_DEFAULT));
            Assert.True(Default.IsDefaultValue(""));
            Assert.False(Default.IsDefaultValue((string)null));
            Assert.False(Default.IsDefaultValue(0));
        }

        [Fact]
        public void ConvertersRoundUpAndParseNumberLists()
        {
            Assert.Equal(15.0, Converter.Roundup(12, 5));
            Assert.Equal(-15.0, Converter.Roundup(-12, 5));
            Assert.Equal(new List<int> { 1, 2 }, Converter.ToList<int>(new ArrayList { 1, 2 }));
            Converter.PrepareDeleteList("1,3 a12 2.5", out List<int> list);
            Assert.Equal(new List<int> { 1, 3, 12 }, list);
            Assert.Throws<ArgumentNullException>(() => Converter.PrepareDeleteList(null, out list));
            Assert.False(ListProcessing.PrepareDeleteList(out list, null));
            Assert.Empty(list);
        }

        [Fact]
        public void PointsAreOrderedByColumnThenY()
        {
            var ordered = ListProcessing.Get2DRectangularOrderedPointList(new List<Point> { new Point(3.9, 5), new Point(1, 7), new Point(3.1, 2) });
            Assert.Equal(new[] { 1.0, 3.1, 3.9 }, ordered.Select(p => p.X));
            Assert.Equal(2, new[] { new Point(0, 0, 0), new Point(0, 0.0001, 0), new Point(1, 0, 0) }.Distinct(new PointComparer()).Count());
        }

        [Fact]
        public void RectanglesAreBuiltFromEveryKindOfInput()
        {
            var centred = new Rectangle(10, 4, new Point(0, 0, 0));
            Assert.Equal(new Point(-5, 2, 0), centred.TopLeftPoint);
            Assert.Equal(new Point(0, 2, 0), centred.WidthTopPoint);

            var along = new Rectangle(new Point(0, 0, 0), new Point(10, 0, 0), 4);
            Assert.Equal(new Point(10, 2, 0), along.TopRightPoint);
            Assert.Equal(new Point(0, -2, 0), along.BottomLeftPoint);

            var grown = new Rectangle(along, 1, 1, 1, 1);
            Assert.Equal(12, grown.Length, 6);
            Assert.Equal(6, grown.Width, 6);
            Assert.Equal(new Point(5, 0, 0), grown.OrginPoint);

            Assert.Equal(100, new Rectangle(centred, 100).TopLeftPoint.Z);

            var listed = new Rectangle(new List<Point> { new Point(0, 0), new Point(2, 0), new Point(2, 8), new Point(0, 8) });
            Assert.True(listed.IsValid);
            Assert.Equal(8, listed.Length);
            Assert.Equal(new Point(1, 4, 0), listed.OrginPoint);

            Assert.False(new Rectangle(new List<Point> { new Point(0, 0), new Point(2, 0), new Point(3, 8) }).IsValid);
        }

        [Fact]
        public void UnequalOffsetsMoveEachSideByItsOwnOffset()
        {
            var along = new Rectangle(new Point(0, 0, 0), new Point(10, 0, 0), 4);

            var moved = new Rectangle(along, 1, 3, 2, 1);
            Assert.Equal(new Point(13, 4, 0), moved.TopRightPoint);
            Assert.Equal(new Point(-1, -3, 0), moved.BottomLeftPoint);
            Assert.Equal(new Point(-1, 0.5, 0), moved.LengthLeftPoint);
            Assert.Equal(new Point(6, 4, 0), moved.WidthTopPoint);
            Assert.Equal(new Point(6, 0.5, 0), moved.OrginPoint);

            var shrunk = new Rectangle(along, -1, -1, 0, 0);
            Assert.Equal(8, shrunk.Length, 6);
            Assert.Equal(new Point(9, 2, 0), shrunk.TopRightPoint);

            Assert.Equal(new Point(12, 2, 0), new Rectangle(along, 0, 2, 0, 0).TopRightPoint);
        }

        [Fact]
        public void ExpiredBuildsAreRefused()
        {
            Assert.False(CheckBuildTime.CheckInputTime(typeof(Default).Assembly, DateTime.Now.AddDays(-1), false));
            Assert.False(CheckBuildTime.CheckFixedTime(typeof(Default).Assembly, false));
        }
    }
}
