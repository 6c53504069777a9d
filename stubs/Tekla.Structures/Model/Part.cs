// Stand-in for the host API (see stubs/README.md): a part (beam, plate, ...). Its solid comes from
// its own points and the profile's sizes in the stand-in's catalog, less its cuts.
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Catalogs;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{
    public abstract class Part : ModelObject
    {
        public string Name { get; set; } = "";
        public Profile Profile { get; set; } = new Profile();
        public Material Material { get; set; } = new Material();
        public string Class { get; set; } = "";
        public string Finish { get; set; } = "";
        public Position Position { get; set; } = new Position();
        public NumberingSeries PartNumber { get; set; } = new NumberingSeries();
        public NumberingSeries AssemblyNumber { get; set; } = new NumberingSeries();
        public enum CastUnitTypeEnum { CAST_UNIT_TYPE_1, CAST_UNIT_TYPE_CAST_IN_PLACE, CAST_IN_PLACE = CAST_UNIT_TYPE_CAST_IN_PLACE, PRECAST }
        public CastUnitTypeEnum CastUnitType { get; set; }

        public Assembly GetAssembly() => Assembly.Of(this);

        /// <summary>The welds (and polygon welds) whose main or secondary part this is.</summary>
        public ModelObjectEnumerator GetWelds() => new ModelObjectEnumerator(ModelFolder.Store.All<BaseWeld>()
            .Where(w => Identifier.ID != 0 && (w.FatherId == Identifier.ID || w.SecondaryId == Identifier.ID)).Select(w => w.Identifier.ID).ToList());

        /// <summary>The part's own solid before cuts, in global coordinates.</summary>
        internal abstract List<Internal.Prism> Body();

        /// <summary>RAW: the solid without its cuts; other types: as GetSolid().</summary>
        public Solid GetSolid(Solid.SolidCreationTypeEnum type)
        {
            if (type != Solid.SolidCreationTypeEnum.RAW) return GetSolid();
            ModelObject stored = LoadGlobal(Identifier.ID);
            return new Solid((stored as Part ?? (Part)ToGlobalCopy()).Body(), new List<Internal.Prism>());
        }

        /// <summary>The bolt groups that bolt this part (to be bolted or bolted to).</summary>
        public ModelObjectEnumerator GetBolts() => new ModelObjectEnumerator(ModelFolder.Store.All<BoltGroup>()
            .Where(b => b.PartToBeBoltedId == Identifier.ID || b.PartToBoltToId == Identifier.ID).Select(b => b.Identifier.ID).ToList());

        /// <summary>The reinforcement whose father is this part.</summary>
        public ModelObjectEnumerator GetReinforcements() =>
            new ModelObjectEnumerator(Children().OfType<Reinforcement>().Select(r => r.Identifier.ID).ToList());

        public Solid GetSolid()
        {
            ModelObject stored = LoadGlobal(Identifier.ID);
            // A bolt group's id (a part object standing for it) gives the group's holes.
            if (stored is BoltGroup bolts) return new Solid(bolts.Holes(), new List<Internal.Prism>());
            Part global = stored as Part ?? (Part)ToGlobalCopy();
            var cuts = new List<Internal.Prism>();
            if (stored != null)
                foreach (BooleanPart b in ModelFolder.Store.All<BooleanPart>())
                    if (b.FatherId == Identifier.ID && b.Type == BooleanPart.BooleanTypeEnum.BOOLEAN_CUT && b.OperativePart != null)
                        cuts.AddRange(b.OperativePart.Body());
            List<Internal.Prism> body = global.Body();
            if (stored != null)
                foreach (CutPlane c in ModelFolder.Store.All<CutPlane>().Where(c => c.FatherId == Identifier.ID))
                    body = body.Select(p => p.CutBy(c.Plane.Origin, c.Plane.AxisX.Cross(c.Plane.AxisY))).Where(p => p.Polygon.Count > 2).ToList();
            return new Solid(body, cuts);
        }

        public ModelObjectEnumerator GetBooleans() =>
            new ModelObjectEnumerator(Children().OfType<Boolean>().Select(b => b.Identifier.ID).ToList());

        /// <summary>The components that take this part as input.</summary>
        public ModelObjectEnumerator GetComponents() => new ModelObjectEnumerator(ModelFolder.Store.All<Component>()
            .Where(c => Identifier.ID != 0 && c.Input.Objects.Any(ids => ids.Contains(Identifier.ID))).Select(c => c.Identifier.ID).ToList());

        /// <summary>Whether the two would get the same number: the same type, name, profile, material, finish, class,
        /// length and user-defined attributes that affect numbering (catalog/udas.txt).</summary>
        public bool CompareTo(Part other)
        {
            Part a = LoadGlobal(Identifier.ID) as Part ?? this, b = LoadGlobal(other.Identifier.ID) as Part ?? other;
            return a.GetType() == b.GetType() && a.Name == b.Name && a.Profile.ProfileString == b.Profile.ProfileString
                && a.Material.MaterialString == b.Material.MaterialString && a.Finish == b.Finish && a.Class == b.Class
                && System.Math.Abs(System.Convert.ToDouble(a.ReportProperty("LENGTH") ?? 0.0) - System.Convert.ToDouble(b.ReportProperty("LENGTH") ?? 0.0)) < 0.5
                && new CatalogHandler().GetUserPropertyItems().Where(u => u.AffectsNumbering)
                    .All(u => Equals(a.ReportProperty(u.Name)?.ToString(), b.ReportProperty(u.Name)?.ToString()));
        }

        internal ProfileItem.Sizes ProfileSizes() => ProfileItem.Parse(Profile.ProfileString);

        internal override object ReportProperty(string name)
        {
            ProfileItem.Sizes s = ProfileSizes();
            // Other sizes of the catalog's line (PROFILE.FLANGE_THICKNESS_1, PROFILE.HEIGHT_1, ...).
            if (s != null && name.StartsWith("PROFILE.") && s.More.TryGetValue(name.Substring(8), out double more)) return more;
            switch (name)
            {
                case "PART_PREFIX": return PartNumber.Prefix;
                case "PART_START_NUMBER": return PartNumber.StartNumber;
                case "ASSEMBLY_PREFIX": return AssemblyNumber.Prefix;
                case "ASSEMBLY_START_NUMBER": return AssemblyNumber.StartNumber;
                case "PROFILE.HEIGHT": return s?.Height;
                case "PROFILE.WIDTH": return s?.Width;
                case "PROFILE.DIAMETER": return s != null && s.Round ? s.Height : (double?)null;
                case "PROFILE.FLANGE_THICKNESS": return s != null && s.FlangeThickness > 0 ? s.FlangeThickness : (double?)null;
                case "PROFILE.WEB_THICKNESS": return s != null && s.WebThickness > 0 ? s.WebThickness : (double?)null;
                case "PROFILE_TYPE":
                    // The kind of the section: I (flanges), L, U, solid round RU (D), hollow round RO, else a solid box B.
                    if (s == null) return null;
                    string letters = System.Text.RegularExpressions.Regex.Match(Profile.ProfileString.Trim().ToUpperInvariant(), "^[A-Z]+").Value;
                    if (s.Round) return letters == "D" ? "RU" : "RO";
                    if (letters == "L") return "L";
                    if (letters == "C" || letters == "U" || letters == "UPN" || letters == "UPE" || letters == "PFC") return "U";
                    return s.FlangeThickness > 0 ? "I" : "B";
                case "PROFILE": return Profile.ProfileString;
                case "MATERIAL": return Material.MaterialString;
                case "NAME": return Name;
                case "CLASS": return Class;
                case "FINISH": return Finish;
            }
            return base.ReportProperty(name);
        }

        internal override string Describe() =>
            base.Describe() + " name=" + Name + " profile=" + Profile.ProfileString + " material=" + Material.MaterialString + " class=" + Class;
    }
}
