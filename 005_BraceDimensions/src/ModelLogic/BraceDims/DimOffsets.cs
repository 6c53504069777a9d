/*
 * Holds the distances at which horizontal and vertical dimension sets are placed, plus the gap
 * BraceDimensionSet4 adds after each run.
 */
namespace BraceDimensions.ModelLogic.BraceDims
{
    public class DimOffsets
    {
        internal const double DimensionGap = 200;

        private const double DefaultHorizontalGap = 200;
        private const double DefaultVerticalGap = 150;

        public double HorizontalDimOffset = DefaultHorizontalGap;
        public double VerticalDimOffset = DefaultVerticalGap;

        public DimOffsets()
        {
        }

        public DimOffsets(double horizOff, double vertOff)
        {
            // Negative offsets are clamped to zero.
            if (horizOff < 0) horizOff = 0;
            if (vertOff < 0) vertOff = 0;

            HorizontalDimOffset = horizOff;
            VerticalDimOffset = vertOff;
        }
    }
}
