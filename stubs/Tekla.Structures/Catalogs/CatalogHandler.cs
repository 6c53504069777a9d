// Stand-in for the host API (see stubs/README.md): the catalogs, read from the stand-in's catalog
// folder beside the assembly, where it was loaded from (catalog/rebars.txt for bars, profiles.txt,
// materials.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Tekla.Structures.Catalogs
{
    public class CatalogHandler
    {
        public RebarItemEnumerator GetRebarItems()
        {
            var items = new List<RebarItem>();
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(CatalogHandler).Assembly.CodeBase).LocalPath), "catalog", "rebars.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length >= 4 && !f[0].StartsWith("#"))
                        items.Add(new RebarItem
                        {
                            Grade = f[0],
                            Size = f[1],
                            NominalDiameter = double.Parse(f[2], CultureInfo.InvariantCulture),
                            ActualDiameter = double.Parse(f[3], CultureInfo.InvariantCulture)
                        });
                }
            return new RebarItemEnumerator(items);
        }

        /// <summary>The library profiles of catalog/profiles.txt, then the parametric prefixes the stand-in reads.</summary>
        public ProfileItemEnumerator GetProfileItems()
        {
            var items = new List<ProfileItem>();
            foreach (string name in Internal.CatalogButton.Names("profiles.txt")) items.Add(new LibraryProfileItem { ProfileName = name });
            foreach (string prefix in new[] { "PL", "PLT", "BL", "FL", "FLT", "D", "ROD", "PD", "CHS", "TUBE" }) items.Add(new ParametricProfileItem { ProfilePrefix = prefix });
            return new ProfileItemEnumerator(items);
        }

        /// <summary>The user-defined attributes of catalog/udas.txt (name, type, yes when it affects numbering).</summary>
        public List<UserPropertyItem> GetUserPropertyItems()
        {
            var items = new List<UserPropertyItem>();
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(CatalogHandler).Assembly.CodeBase).LocalPath), "catalog", "udas.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    if (f.Length >= 3 && !f[0].StartsWith("#"))
                        items.Add(new UserPropertyItem { Name = f[0], Type = (PropertyTypeEnum)Enum.Parse(typeof(PropertyTypeEnum), f[1]), AffectsNumbering = f[2] == "yes" });
                }
            return items;
        }

        /// <summary>The materials of catalog/materials.txt.</summary>
        public MaterialItemEnumerator GetMaterialItems()
        {
            var items = new List<MaterialItem>();
            foreach (string name in Internal.CatalogButton.Names("materials.txt")) { var item = new MaterialItem(); item.Select(name); items.Add(item); }
            return new MaterialItemEnumerator(items);
        }
    }
}
