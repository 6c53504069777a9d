// Stand-in for the host API (see stubs/README.md): profile sizes, from the parametric profile
// string (PL/PLT thickness*width, D/ROD diameter, PD/CHS diameter*wall, BL, RHS/SHS) or from the
// stand-in's catalog file catalog/profiles.txt (name height width [flange-thickness web-thickness] per line).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Tekla.Structures.Catalogs
{
    public class ProfileItem
    {
        internal class Sizes
        {
            internal double Height, Width, FlangeThickness, WebThickness;
            internal bool Round;
        }

        static Dictionary<string, Sizes> catalog;

        internal static Sizes Parse(string profile)
        {
            if (string.IsNullOrWhiteSpace(profile)) return null;
            Dictionary<string, Sizes> c = Catalog();
            if (c.TryGetValue(profile.Trim().ToUpperInvariant(), out Sizes known)) return known;
            // A bare number is a plate's thickness.
            if (double.TryParse(profile.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double thickness)) return new Sizes { Height = thickness };
            // Two bare numbers are a concrete section's height and width (500*300).
            Match box = Regex.Match(profile.Trim(), @"^([0-9.]+)\*([0-9.]+)$");
            if (box.Success) return new Sizes { Height = double.Parse(box.Groups[1].Value, CultureInfo.InvariantCulture), Width = double.Parse(box.Groups[2].Value, CultureInfo.InvariantCulture) };
            Match m = Regex.Match(profile.Trim().ToUpperInvariant(), @"^([A-Z]+)\s*([0-9.]+)(?:[*X/]([0-9.]+))?(?:[*X/]([0-9.]+))?$");
            if (!m.Success) return null;
            double a = double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
            double b = m.Groups[3].Success ? double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : a;
            switch (m.Groups[1].Value)
            {
                case "PL": case "PLT": case "BL": case "FL": case "FLT":
                    return new Sizes { Height = a, Width = m.Groups[3].Success ? b : 0 };
                case "D": case "ROD": case "PD": case "CHS": case "TUBE":
                    return new Sizes { Height = a, Width = a, Round = true };
                default:
                    return new Sizes { Height = a, Width = b };
            }
        }

        static Dictionary<string, Sizes> Catalog()
        {
            if (catalog != null) return catalog;
            catalog = new Dictionary<string, Sizes>();
            // CodeBase: where the library was loaded from, also when a test runner shadow-copies it.
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ProfileItem).Assembly.CodeBase).LocalPath), "catalog", "profiles.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length >= 3 && !f[0].StartsWith("#"))
                        catalog[f[0].ToUpperInvariant()] = new Sizes
                        {
                            Height = double.Parse(f[1], CultureInfo.InvariantCulture),
                            Width = double.Parse(f[2], CultureInfo.InvariantCulture),
                            FlangeThickness = f.Length >= 5 ? double.Parse(f[3], CultureInfo.InvariantCulture) : 0,
                            WebThickness = f.Length >= 5 ? double.Parse(f[4], CultureInfo.InvariantCulture) : 0
                        };
                }
            return catalog;
        }
    }
}
