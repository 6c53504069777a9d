// Stand-in for the host API (see stubs/README.md): profile sizes, from the parametric profile
// string (PL/PLT thickness*width, D/ROD diameter, PD/CHS diameter*wall, BL, RHS/SHS) or from the
// stand-in's catalog file catalog/profiles.txt (name height width [flange-thickness web-thickness]
// [PROPERTY=value ...] per line: other PROFILE.* report properties, TYPE= the catalog's type, e.g. HK).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Tekla.Structures.Catalogs
{
    public class ProfileItem
    {
        public enum ProfileItemTypeEnum { PROFILE_UNKNOWN, PROFILE_I, PROFILE_L, PROFILE_C, PROFILE_CU, PROFILE_U, PROFILE_T, PROFILE_P, PROFILE_HK }

        public ProfileItemTypeEnum ProfileItemType { get; protected set; }

        internal class Sizes
        {
            internal double Height, Width, FlangeThickness, WebThickness;
            internal bool Round;
            internal string Type;
            internal Dictionary<string, double> More = new Dictionary<string, double>();
        }

        /// <summary>The catalog's type of the profile, else the one its name's letters give (L angle, C/U/UPN/UPE/PFC channel, T, RHS/SHS hollow P, HK box, the I-type names I).</summary>
        internal static ProfileItemTypeEnum TypeOf(string profileName)
        {
            Sizes s = Parse(profileName);
            if (s == null) return ProfileItemTypeEnum.PROFILE_UNKNOWN;
            if (s.Type != null) return (ProfileItemTypeEnum)Enum.Parse(typeof(ProfileItemTypeEnum), "PROFILE_" + s.Type);
            switch (Regex.Match(profileName.Trim().ToUpperInvariant(), "^[A-Z]+").Value)
            {
                case "L": return ProfileItemTypeEnum.PROFILE_L;
                case "C": case "U": case "UPN": case "UPE": case "PFC": return ProfileItemTypeEnum.PROFILE_C;
                case "T": return ProfileItemTypeEnum.PROFILE_T;
                case "RHS": case "SHS": return ProfileItemTypeEnum.PROFILE_P;
                case "HK": return ProfileItemTypeEnum.PROFILE_HK;
                case "HEA": case "HEB": case "HEM": case "IPE": case "UB": case "UC": case "W": case "I": return ProfileItemTypeEnum.PROFILE_I;
                default: return ProfileItemTypeEnum.PROFILE_UNKNOWN;
            }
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
                    string[] all = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    string[] f = Array.FindAll(all, t => !t.Contains("="));
                    if (f.Length >= 3 && !f[0].StartsWith("#"))
                    {
                        var sizes = catalog[f[0].ToUpperInvariant()] = new Sizes
                        {
                            Height = double.Parse(f[1], CultureInfo.InvariantCulture),
                            Width = double.Parse(f[2], CultureInfo.InvariantCulture),
                            FlangeThickness = f.Length >= 5 ? double.Parse(f[3], CultureInfo.InvariantCulture) : 0,
                            WebThickness = f.Length >= 5 ? double.Parse(f[4], CultureInfo.InvariantCulture) : 0
                        };
                        foreach (string pair in Array.FindAll(all, t => t.Contains("=")))
                        {
                            string[] kv = pair.Split('=');
                            if (kv[0] == "TYPE") sizes.Type = kv[1];
                            else sizes.More[kv[0]] = double.Parse(kv[1], CultureInfo.InvariantCulture);
                        }
                    }
                }
            return catalog;
        }
    }
}
