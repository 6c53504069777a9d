// Run with: csharp -r:018_TeklaBIM/bin/Debug/Tekla.BIM.dll 018_TeklaBIM/example/quantities.csx
using System.Globalization;
using Tekla.BIM.Formatting;
using Tekla.BIM.Quantities;

var invariant = CultureInfo.InvariantCulture;
var length = Length.Parse("5' 3 1/2\"", LengthUnit.Millimeter, invariant);
print(length.ToString(LengthUnit.Millimeter, "0.0", invariant));

Area area;
var areaFormatter = new AreaFormatter(AreaUnit.SquareMillimeter, AreaUnit.SquareMeter, "0.00", invariant, null);
var parsed = areaFormatter.TryParse("2500000", out area);
print(areaFormatter.ToString(area) + " = " + area.ToString(AreaUnit.SquareFoot, "0.00", invariant));

var settings = new Dictionary<string, string>();
LengthFormatter.WriteSettings(new Dictionary<string, LengthFormatter> { { "Grid", new LengthFormatter(LengthUnit.Millimeter, LengthUnit.Foot, "1/16", invariant, null) } }, settings);
foreach (var pair in settings)
    print(pair.Key + "=" + pair.Value);
print(LengthFormatter.ReadSettings(settings)["Grid"].ToString(length));
