// Stand-in for the host API (see stubs/README.md): the value format of dimensions: units, decimals
// (or fractions) and, for fractions, the denominator (precision).
namespace Tekla.Structures.Drawing
{
    public class DimensionSetBaseAttributes
    {
        public enum DimensionValueFormats
        {
            NoDecimals, OneOptionalDecimal, OneDecimal, TwoOptionalDecimals, TwoDecimals, ThreeOptionalDecimals, ThreeDecimals, Fractions,
            FractionalInches, FeetAndInches, FeetAndFractionalInches, ArchitecturalFranceFeetInches
        }

        public enum DimensionValuePrecisions
        {
            OnePerOne, OnePerTwo, OnePerThree, OnePerFour, OnePerEight, OnePerSixteen, OnePerThirtyTwo, OnePerTen, OnePerHundred, OnePerThousand
        }

        public enum DimensionValueUnits
        {
            Automatic, Millimeter, Centimeter, Meter, Inch
        }

        public class DimensionFormatAttributes
        {
            public DimensionFormatAttributes(DimensionValuePrecisions precision, DimensionValueFormats format, DimensionValueUnits unit)
            {
                Precision = precision;
                Format = format;
                Unit = unit;
            }

            public DimensionValuePrecisions Precision { get; set; }
            public DimensionValueFormats Format { get; set; }
            public DimensionValueUnits Unit { get; set; }
        }

        /// <summary>How the host may move the set: Free lets it move the set, Fixed keeps it where it was made.</summary>
        public enum Placings { Free, Fixed }

        public class DimensionPlacing
        {
            public Placings Placing { get; set; } = Placings.Fixed;
        }

        public DimensionPlacing Placing { get; set; } = new DimensionPlacing();

        /// <summary>The tags beside the value, each cleared to show the value alone.</summary>
        public ContainerElement LeftUpperTag { get; set; } = new ContainerElement();
        public ContainerElement LeftMiddleTag { get; set; } = new ContainerElement();
        public ContainerElement LeftLowerTag { get; set; } = new ContainerElement();
        public ContainerElement RightUpperTag { get; set; } = new ContainerElement();
        public ContainerElement RightMiddleTag { get; set; } = new ContainerElement();
        public ContainerElement RightLowerTag { get; set; } = new ContainerElement();

        public DimensionFormatAttributes Format { get; set; } =
            new DimensionFormatAttributes(DimensionValuePrecisions.OnePerOne, DimensionValueFormats.NoDecimals, DimensionValueUnits.Automatic);
    }
}
