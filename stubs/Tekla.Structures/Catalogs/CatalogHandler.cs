// Stand-in for the host API (see stubs/README.md): the catalogs, read from the stand-in's catalog
// folder beside the assembly, where it was loaded from (catalog/rebars.txt for bars).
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
    }
}
