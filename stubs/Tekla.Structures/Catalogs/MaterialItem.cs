// Stand-in for the host API (see stubs/README.md): a material of the catalog (catalog/materials.txt)
// and its kind, told from its name: concrete ("C" and a digit, or a name with "concrete"), timber
// ("timber" or "wood"), else steel.
using System;
using System.IO;
using System.Linq;

namespace Tekla.Structures.Catalogs
{
    public class MaterialItem
    {
        public enum MaterialItemTypeEnum { MATERIAL_STEEL, MATERIAL_CONCRETE, MATERIAL_TIMBER }

        public string MaterialName { get; set; } = "";
        public MaterialItemTypeEnum Type { get; set; }

        /// <summary>False when the catalog has no such material.</summary>
        public bool Select(string name)
        {
            string file = Path.Combine(Path.GetDirectoryName(new Uri(typeof(MaterialItem).Assembly.CodeBase).LocalPath), "catalog", "materials.txt");
            if (!File.Exists(file) || !File.ReadAllLines(file).Any(l => l.Trim() == name)) return false;
            MaterialName = name;
            string lower = name.ToLowerInvariant();
            Type = lower.Contains("concrete") || (name.Length > 1 && name[0] == 'C' && char.IsDigit(name[1])) ? MaterialItemTypeEnum.MATERIAL_CONCRETE
                : lower.Contains("timber") || lower.Contains("wood") ? MaterialItemTypeEnum.MATERIAL_TIMBER : MaterialItemTypeEnum.MATERIAL_STEEL;
            return true;
        }
    }
}
