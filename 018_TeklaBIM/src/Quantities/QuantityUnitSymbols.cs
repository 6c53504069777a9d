/*
 * Holds the text used when Volume turns values into strings and parses them back. That text is the
 * separator placed between a number and its unit symbol, the strings for zero and the infinities,
 * and one symbol per length, area, volume and mass unit. A new instance carries default symbols,
 * and callers can change any property before passing it to ToString or TryParse.
 */
namespace Tekla.BIM.Quantities
{
    public sealed class QuantityUnitSymbols
    {
        public QuantityUnitSymbols()
        {
            SeparatorBetweenNumberAndUnitSymbol = " ";

            SeparatorBetweenFeetAndInches = string.Empty;
            SeparatorBetweenInchesAndFractions = string.Empty;

            // A null Zero means no special text, so Volume formats zero as a number and never
            // parses text as zero through this property.
            Zero = null;
            // Volume.ToString writes Infinity for positive infinity, while TryParse accepts both
            // Infinity and PositiveInfinity as positive infinity.
            Infinity = "INF";
            PositiveInfinity = "+INF";
            NegativeInfinity = "-INF";

            Millimeter = "mm";
            Centimeter = "cm";
            Meter = "m";
            Inch = "in";
            Foot = "ft";
            Yard = "yd";
            SquareMillimeter = "mm2";
            SquareCentimeter = "cm2";
            SquareMeter = "m2";
            SquareInch = "in2";
            SquareFoot = "ft2";
            SquareYard = "yd2";
            CubicMillimeter = "mm3";
            CubicCentimeter = "cm3";
            CubicMeter = "m3";
            CubicInch = "in3";
            CubicFoot = "ft3";
            CubicYard = "yd3";
            Liter = "l";
            Gallon = "gal";
            Kilogram = "kg";
            Tonne = "t";
            Pound = "lb";
            ShortTon = "sh tn";
        }

        /// <summary>
        /// Volume.ToString compares its symbols argument with this instance by reference, and on a
        /// match it leaves the unit symbol off. This instance holds the same defaults as any new
        /// one, so a different instance with equal values still gets symbols appended.
        /// </summary>
        public static readonly QuantityUnitSymbols NoSymbols = new QuantityUnitSymbols();

        public string SeparatorBetweenNumberAndUnitSymbol { get; set; }

        // Length and area symbols

        public string SeparatorBetweenFeetAndInches { get; set; }
        public string SeparatorBetweenInchesAndFractions { get; set; }
        /// <summary>
        /// The constructor does not set this, so it starts at the enum's default value.
        /// </summary>
        public InchSymbolPlacement InchSymbolPlacement { get; set; }

        // Special values

        public string Zero { get; set; }
        public string Infinity { get; set; }
        public string PositiveInfinity { get; set; }
        public string NegativeInfinity { get; set; }

        // Unit symbols

        public string Millimeter { get; set; }
        public string Centimeter { get; set; }
        public string Meter { get; set; }
        public string Inch { get; set; }
        public string Foot { get; set; }
        public string Yard { get; set; }
        public string SquareMillimeter { get; set; }
        public string SquareCentimeter { get; set; }
        public string SquareMeter { get; set; }
        public string SquareInch { get; set; }
        public string SquareFoot { get; set; }
        public string SquareYard { get; set; }
        public string CubicMillimeter { get; set; }
        public string CubicCentimeter { get; set; }
        public string CubicMeter { get; set; }
        public string CubicInch { get; set; }
        public string CubicFoot { get; set; }
        public string CubicYard { get; set; }
        public string Liter { get; set; }
        public string Gallon { get; set; }
        public string Kilogram { get; set; }
        public string Tonne { get; set; }
        public string Pound { get; set; }
        public string ShortTon { get; set; }
    }
}
