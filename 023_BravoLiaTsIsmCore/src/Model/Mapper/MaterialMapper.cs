using System;
using System.Globalization;
using Bentley.Structural.Ism.Api_5_0;
using BravoLia.TsIsmCore.Settings;
using BravoLia.TsIsmCore.Util;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Model;

namespace BravoLia.TsIsmCore.Model.Mapper
{
    /// <summary>
    /// Maps host materials to ISM materials through the environment's material mapping file, whose
    /// lines read "tsName|TYPE:ismName" (TYPE is STEEL or CONCRETE, as MaterialEnum), and the rebar
    /// entries "tsGrade|ismName"; an unmapped material is concrete when the catalogue says so, else
    /// steel. One ISM material is made per host material name; its id is kept in the GuidMapper's
    /// material maps, so that an update finds the same material again.
    /// </summary>
    public static class MaterialMapper
    {
        public static IIsmMaterial TsToIsm(Material tsMaterial, IIsmModel ismModel)
        {
            string tsName = tsMaterial.MaterialString;
            MaterialEnum type = MaterialEnum.STEEL;
            string ismName = tsName;
            bool mapped = false;
            foreach (string entry in EnvironmentHandler.GetMaterialEntries())
            {
                int pos = entry.IndexOf("|");
                int colon = entry.IndexOf(":", pos + 1);
                if (pos < 0 || colon < 0 || entry.Substring(0, pos).Trim() != tsName) continue;
                Enum.TryParse(entry.Substring(pos + 1, colon - pos - 1).Trim(), out type);
                ismName = entry.Substring(colon + 1).Trim();
                mapped = true;
            }
            // An unmapped grade takes its type from the model's material catalogue.
            MaterialItem catalogItem = new MaterialItem();
            if (!mapped && catalogItem.Select(tsName) && catalogItem.Type == MaterialItem.MaterialItemTypeEnum.MATERIAL_CONCRETE)
                type = MaterialEnum.CONCRETE;

            string ismGuid = GuidMapper.GetIsmMaterialGuidByTeklaGuid(tsName);
            IIsmMaterial ismMaterial = ismGuid == null ? null : ismModel.FindObject(ismGuid) as IIsmMaterial;
            if (ismMaterial != null) return ismMaterial;

            ismMaterial = type == MaterialEnum.CONCRETE ? ismModel.AddConcrete(ismGuid) : ismModel.AddSteel(ismGuid);
            ismMaterial.Name = ismName;
            GuidMapper.AddMaterialMapping(tsName, ismMaterial.Id, type);
            ConversionMessageCenter.AddMaterialMappingMessage("TS material " + tsName + " -> ISM " + type + " " + ismName + (mapped ? string.Empty : " (not in the mapping file)"));
            return ismMaterial;
        }

        /// <summary>
        /// The host name of the mapping entry for the ISM material's type and name; the ISM name when no entry has it.
        /// </summary>
        public static string IsmToTs(IIsmMaterial ismMaterial)
        {
            if (ismMaterial == null) return string.Empty;
            string type = ismMaterial.IsmType == IsmObjectType.Concrete ? MaterialEnum.CONCRETE.ToString() : MaterialEnum.STEEL.ToString();
            foreach (string entry in EnvironmentHandler.GetMaterialEntries())
            {
                int pos = entry.IndexOf("|");
                int colon = entry.IndexOf(":", pos + 1);
                if (pos < 0 || colon < 0) continue;
                if (entry.Substring(pos + 1, colon - pos - 1).Trim() == type && entry.Substring(colon + 1).Trim() == ismMaterial.Name)
                    return entry.Substring(0, pos).Trim();
            }
            return ismMaterial.Name;
        }

        /// <summary>
        /// The ISM rebar material of the bar's grade and size (the diameter in metres).
        /// </summary>
        public static IIsmRebarMaterial TsToIsmRebar(Reinforcement tsRebar, IIsmModel ismModel)
        {
            string size = tsRebar is BaseRebarGroup ? ((BaseRebarGroup)tsRebar).Size : tsRebar is SingleRebar ? ((SingleRebar)tsRebar).Size : string.Empty;
            string ismName = tsRebar.Grade;
            foreach (string entry in EnvironmentHandler.GetRebarMaterialEntries())
            {
                int pos = entry.IndexOf("|");
                if (pos >= 0 && entry.Substring(0, pos).Trim() == tsRebar.Grade) ismName = entry.Substring(pos + 1).Trim();
            }

            string tsKey = tsRebar.Grade + " " + size;
            string ismGuid = GuidMapper.GetIsmMaterialGuidByTeklaGuid(tsKey);
            IIsmRebarMaterial ismMaterial = ismGuid == null ? null : ismModel.FindObject(ismGuid) as IIsmRebarMaterial;
            if (ismMaterial != null) return ismMaterial;

            ismMaterial = ismModel.AddRebarMaterial(ismGuid);
            ismMaterial.Name = ismName;
            double diameter;
            if (double.TryParse(size, NumberStyles.Float, CultureInfo.InvariantCulture, out diameter)) ismMaterial.Diameter = diameter / 1000.0;
            GuidMapper.AddMaterialMapping(tsKey, ismMaterial.Id);
            return ismMaterial;
        }
    }
}
