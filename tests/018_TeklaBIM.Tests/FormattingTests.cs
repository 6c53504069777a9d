using System;
using System.Collections.Generic;
using System.Globalization;
using Tekla.BIM.Formatting;
using Tekla.BIM.Quantities;
using Xunit;

namespace TeklaBIM.Tests
{
    public class FormattingTests
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        [Fact]
        public void LengthFormatterSettingsAreWrittenAndReadBack()
        {
            var symbols = new QuantityUnitSymbols { SeparatorBetweenFeetAndInches = "-", InchSymbolPlacement = InchSymbolPlacement.AfterFractions, Zero = "0" };
            var settings = new Dictionary<string, string>();
            LengthFormatter.WriteSettings(new Dictionary<string, LengthFormatter> { { "Grid", new LengthFormatter(LengthUnit.Foot, LengthUnit.Foot, "1/16", new CultureInfo("en-US"), symbols) } }, settings);

            Assert.Equal("Foot", settings["LengthFormatter.Grid.Unit"]);
            var grid = LengthFormatter.ReadSettings(settings)["Grid"];
            Assert.Equal("en-US", grid.FormatProvider.ToString());
            Assert.Equal("5'-3 1/2\"", grid.ToString(new Length(1612.9)));
            Assert.Equal("0", grid.ToString(Length.Zero));
            Length length;
            Assert.True(grid.TryParse("5'-3 1/2\"", out length));
            Assert.Equal(1612.9, length.Millimeters, 6);
        }

        [Fact]
        public void QuantityFormattersParseInUnitAndShowInFormatUnit()
        {
            var settings = new Dictionary<string, string>();
            AreaFormatter.WriteSettings(new Dictionary<string, AreaFormatter> { { "Slab", new AreaFormatter(AreaUnit.SquareMillimeter, AreaUnit.SquareMeter, "0.000", Invariant, null) } }, settings);
            VolumeFormatter.WriteSettings(new Dictionary<string, VolumeFormatter> { { "Tank", new VolumeFormatter(VolumeUnit.Liter, "0.0", Invariant, QuantityUnitSymbols.NoSymbols) } }, settings);
            MassFormatter.WriteSettings(new Dictionary<string, MassFormatter> { { "Weight", new MassFormatter(MassUnit.Kilogram, MassUnit.Tonne, "0.0", Invariant, null) } }, settings);

            var slab = AreaFormatter.ReadSettings(settings)["Slab"];
            Assert.Equal("12.500 m2", slab.ToString(Area.From(12.5, AreaUnit.SquareMeter)));
            Area area;
            Assert.True(slab.TryParse("1250", out area));
            Assert.Equal(1250, area.SquareMillimeters);

            var tank = VolumeFormatter.ReadSettings(settings)["Tank"];
            Assert.Same(QuantityUnitSymbols.NoSymbols, tank.Symbols);
            Assert.Equal("2.0", tank.ToString(Volume.From(2, VolumeUnit.Liter)));

            var weight = MassFormatter.ReadSettings(settings)["Weight"];
            Assert.Equal("1.5 t", weight.ToString(new Mass(1500)));
            Mass mass;
            Assert.True(weight.TryParse("2,5 t", out mass));
            Assert.Equal(2500, mass.Kilograms);
            Assert.Single(MassFormatter.ReadSettings(settings));
        }

        [Fact]
        public void NumberFormattersSwapDecimalSeparatorsAndKeepStyles()
        {
            var settings = new Dictionary<string, string>();
            DoubleFormatter.WriteSettings(new Dictionary<string, DoubleFormatter> { { "Ratio", new DoubleFormatter(NumberStyles.Float, "0.00", new CultureInfo("de-DE")) } }, settings);
            Int32Formatter.WriteSettings(new Dictionary<string, Int32Formatter> { { "Count", new Int32Formatter(NumberStyles.Integer | NumberStyles.AllowThousands, null, Invariant) } }, settings);

            var ratio = DoubleFormatter.ReadSettings(settings)["Ratio"];
            Assert.Equal(NumberStyles.Float, ratio.NumberStyle);
            Assert.Equal("1,50", ratio.ToString(1.5));
            double d;
            Assert.True(ratio.TryParse("2.25", out d));
            Assert.Equal(2.25, d);
            Assert.False(ratio.TryParse("x", out d));

            int i;
            Assert.True(Int32Formatter.ReadSettings(settings)["Count"].TryParse("1,234", out i));
            Assert.Equal(1234, i);
        }

        [Fact]
        public void DateAndTimeSpanFormattersUseExactFormatWhenSet()
        {
            var settings = new Dictionary<string, string>();
            DateTimeFormatter.WriteSettings(new Dictionary<string, DateTimeFormatter> { { "Day", new DateTimeFormatter(DateTimeStyles.AllowWhiteSpaces, "yyyy-MM-dd", Invariant) } }, settings);
            TimeSpanFormatter.WriteSettings(new Dictionary<string, TimeSpanFormatter> { { "Took", new TimeSpanFormatter(@"hh\:mm", Invariant) } }, settings);

            var day = DateTimeFormatter.ReadSettings(settings)["Day"];
            DateTime date;
            Assert.True(day.TryParse(" 2020-02-03 ", out date));
            Assert.Equal(new DateTime(2020, 2, 3), date);
            Assert.False(day.TryParse("03.02.2020", out date));
            Assert.True(DateTimeFormatter.Default.TryParse("2020-02-03", out date));

            var took = TimeSpanFormatter.ReadSettings(settings)["Took"];
            Assert.Equal("01:30", took.ToString(TimeSpan.FromMinutes(90)));
            TimeSpan span;
            Assert.True(took.TryParse("02:15", out span));
            Assert.Equal(TimeSpan.FromMinutes(135), span);
            Assert.False(took.TryParse("1.02:15:00", out span));
        }
    }
}
