// Stand-in for the host API (see stubs/README.md): one straight dimension between two points of a
// view. Its Value holds the measured length in its format between the markers "[[" and "]]":
// millimetres (also Automatic), centimetres or metres with the format's decimals ("optional" ones
// without trailing zeros), or fractions "whole\n/d" with the precision's denominator; inches as
// feet'-inches ("4'-9\1/8" in fractions).
using System;
using System.Globalization;
using Newtonsoft.Json;
using Tekla.Structures.Geometry3d;
using F = Tekla.Structures.Drawing.DimensionSetBaseAttributes;

namespace Tekla.Structures.Drawing
{
    public class StraightDimension : DrawingObject
    {
        [JsonConstructor] StraightDimension() { }

        internal StraightDimension(ViewBase view, Point startPoint, Point endPoint, F.DimensionFormatAttributes format) : base(view)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
            Value = new ContainerElement { new TextElement("[[" + Format(Distance.PointToPoint(startPoint, endPoint), format) + "]]", null) };
        }

        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
        public ContainerElement Value { get; set; } = new ContainerElement();

        static readonly int[] Denominators = { 1, 2, 3, 4, 8, 16, 32, 10, 100, 1000 };

        static string Format(double length, F.DimensionFormatAttributes format)
        {
            if (format.Unit == F.DimensionValueUnits.Inch)
            {
                double inches = length / 25.4;
                string rest = Number(inches % 12, format);
                int feet = (int)Math.Floor(inches / 12);
                if (rest.StartsWith("12")) { feet++; rest = Number(0, format); }
                return feet + "'-" + rest;
            }
            double factor = format.Unit == F.DimensionValueUnits.Centimeter ? 10 : format.Unit == F.DimensionValueUnits.Meter ? 1000 : 1;
            return Number(length / factor, format);
        }

        static string Number(double value, F.DimensionFormatAttributes format)
        {
            if (format.Format == F.DimensionValueFormats.Fractions)
            {
                int d = Denominators[(int)format.Precision];
                long parts = (long)Math.Round(value * d);
                long whole = parts / d, n = parts % d;
                if (n == 0) return whole.ToString(CultureInfo.InvariantCulture);
                long g = Gcd(n, d);
                return whole + "\\" + (n / g) + "/" + (d / g);
            }
            string[] patterns = { "0", "0.#", "0.0", "0.##", "0.00", "0.###", "0.000" };
            return value.ToString(patterns[(int)format.Format], CultureInfo.InvariantCulture);
        }

        static long Gcd(long a, long b) => b == 0 ? a : Gcd(b, a % b);
    }
}
