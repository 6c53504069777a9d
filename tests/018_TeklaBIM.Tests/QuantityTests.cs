using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Tekla.BIM.Quantities;
using Xunit;

namespace TeklaBIM.Tests
{
    public class QuantityTests
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        [Fact]
        public void FeetAndInchesTextIsPrintedInMillimeters()
        {
            var length = Length.Parse("5' 3 1/2\"", LengthUnit.Millimeter, Invariant);

            Assert.Equal("1612.9 mm", length.ToString(LengthUnit.Millimeter, "0.0", Invariant));
        }

        [Theory]
        [InlineData("1 000 mm", 1000)]
        [InlineData("1\u00a0234\u00a0567,5 mm", 1234567.5)]
        [InlineData("  12 cm", 120)]
        [InlineData("-5' 3\"", -1600.2)]
        [InlineData("5.5'", 1676.4)]
        [InlineData("3\" 1/2", 88.9)]
        [InlineData("12 5", 3784.6)]
        [InlineData("3 1/2", 88.9)]
        [InlineData("2 yd", 1828.8)]
        [InlineData("7 xyz", 7)]
        public void LengthTextIsReadAsNumberWithSymbolOrFeetAndInches(string text, double millimeters)
        {
            var provider = text.Contains(",") ? new CultureInfo("fr-FR") : Invariant;

            Assert.Equal(millimeters, Length.Parse(text, LengthUnit.Millimeter, provider).Millimeters, 6);
        }

        [Fact]
        public void SpecialTextsAndFailures()
        {
            Length length;
            Assert.True(Length.Parse("").IsNaN());
            Assert.True(Length.Parse("-INF").IsNegativeInfinity());
            Assert.True(Area.Parse("INF").IsPositiveInfinity());
            Assert.Equal(0, Mass.Parse("none", MassUnit.Kilogram, Invariant, new QuantityUnitSymbols { Zero = "none" }).Kilograms);
            Assert.False(Length.TryParse("abc", out length));
            Assert.False(Length.TryParse(null, out length));
            Assert.Throws<System.FormatException>(() => Volume.Parse("m3"));
        }

        [Fact]
        public void OtherQuantitiesConvertBySymbolOrDefaultUnit()
        {
            Assert.Equal(2500000, Area.Parse("2.5 m2", AreaUnit.SquareMillimeter, Invariant).SquareMillimeters, 6);
            Assert.Equal(26.91, Area.Parse("2.5", AreaUnit.SquareMeter, Invariant).To(AreaUnit.SquareFoot), 2);
            Assert.Equal(3.785, Volume.Parse("1 gal", VolumeUnit.Liter, Invariant).To(VolumeUnit.Liter), 3);
            Assert.Equal(1000000, Volume.Parse("1", VolumeUnit.Liter, Invariant).CubicMillimeters, 6);
            Assert.Equal(2000, Mass.Parse("1 sh tn", MassUnit.Kilogram, Invariant).To(MassUnit.Pound), 6);
            Assert.Equal(1500, Mass.Parse("1.5", MassUnit.Tonne, Invariant).Kilograms, 6);
        }

        [Fact]
        public void ArithmeticAndRounding()
        {
            var a = new Length(1234);
            var step = new Length(5);

            Assert.Equal(1235, a.Round(step, RoundingMode.Nearest).Millimeters);
            Assert.Equal(1235, a.Round(step, RoundingMode.Up).Millimeters);
            Assert.Equal(1230, a.Round(step, RoundingMode.Down).Millimeters);
            Assert.Equal(-1235, (-a).Round(step, RoundingMode.Down).Millimeters);
            Assert.Equal(1300, new Area(1250).Round(new Area(100), RoundingMode.Nearest).SquareMillimeters);
            Assert.Equal(-100, (new Length(-700) % new Length(300)).Millimeters);
            Assert.Equal(2.5, Length.Meter / (Length.Meter * 0.4), 12);
            Assert.True(Length.Foot > Length.Inch * 11 && Mass.Tonne == Mass.Kilogram * 1000);
            Assert.Equal(-1, Length.Parse("").CompareTo(Length.Zero));
        }

        [Theory]
        [InlineData(LengthUnit.Foot, "1/16", InchSymbolPlacement.AfterFractions, 1612.9, "5'3 1/2\"")]
        [InlineData(LengthUnit.Foot, "1/8", InchSymbolPlacement.BeforeFractions, 1612.9, "5'3\"1/2")]
        [InlineData(LengthUnit.Inch, "1/8", InchSymbolPlacement.AfterFractions, 12.7, "1/2\"")]
        [InlineData(LengthUnit.Foot, "1/8", InchSymbolPlacement.AfterFractions, 304.6, "1'")]
        [InlineData(LengthUnit.Foot, "0'0.0\"", InchSymbolPlacement.AfterFractions, -1612.9, "-5'3.5\"")]
        [InlineData(LengthUnit.Foot, "0'0\"", InchSymbolPlacement.AfterFractions, 1828.04, "6'")]
        [InlineData(LengthUnit.Foot, "0.##'", InchSymbolPlacement.AfterFractions, 1612.9, "5.29'")]
        [InlineData(LengthUnit.Meter, "0.00", InchSymbolPlacement.AfterFractions, 1612.9, "1.61 m")]
        [InlineData(LengthUnit.Meter, "", InchSymbolPlacement.AfterFractions, 1612.9, "1.6129 m")]
        public void LengthIsWrittenAsFractionsMixedOrDecimal(LengthUnit unit, string format, InchSymbolPlacement placement, double millimeters, string text)
        {
            var symbols = new QuantityUnitSymbols { InchSymbolPlacement = placement };

            Assert.Equal(text, new Length(millimeters).ToString(unit, format, Invariant, symbols));
        }

        [Fact]
        public void SpecialValuesAndNoSymbolsAreWritten()
        {
            Assert.Equal("", new Length(double.NaN).ToString());
            Assert.Equal("-INF", new Mass(double.NegativeInfinity).ToString());
            Assert.Equal("-", Volume.Zero.ToString(VolumeUnit.Liter, null, Invariant, new QuantityUnitSymbols { Zero = "-" }));
            Assert.Equal("2", Volume.From(2, VolumeUnit.Liter).ToString(VolumeUnit.Liter, null, Invariant, QuantityUnitSymbols.NoSymbols));
            Assert.Equal("3 ft2", Area.From(3, AreaUnit.SquareFoot).ToString(AreaUnit.SquareFoot, "0", Invariant));
        }

        public class Beam
        {
            public Length Length;
            public Area Area;
            public Volume Volume;
            public Mass Mass;
        }

        [Fact]
        public void QuantitiesRoundTripThroughXml()
        {
            var serializer = new XmlSerializer(typeof(Beam));
            var writer = new StringWriter();
            serializer.Serialize(writer, new Beam { Length = new Length(1234.5), Area = new Area(double.PositiveInfinity), Volume = Volume.Liter, Mass = Mass.Tonne });

            Assert.Contains("<Length>1234.5</Length>", writer.ToString());
            var beam = (Beam)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(1234.5, beam.Length.Millimeters);
            Assert.True(beam.Area.IsPositiveInfinity());
            Assert.Equal(1000000, beam.Volume.CubicMillimeters);
            Assert.Equal(1000, beam.Mass.Kilograms);
        }
    }
}
