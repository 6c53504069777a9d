// Stand-in for the host API (see stubs/README.md): an assembly of parts and sub-assemblies. A part
// that is in no stored assembly has one of its own (not stored until Modify).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Tekla.Structures.Model
{
    public class Assembly : ModelObject
    {
        [JsonProperty] internal int MainPartId;
        [JsonProperty] internal List<int> PartIds = new List<int>();
        [JsonProperty] internal List<int> AssemblyIds = new List<int>();

        internal override ModelObjectEnum Kind => ModelObjectEnum.ASSEMBLY;

        public string Name { get; set; } = "";

        public bool Add(Part part) { PartIds.Add(part.Identifier.ID); return true; }

        public bool Add(Assembly assembly) { AssemblyIds.Add(assembly.Identifier.ID); return true; }

        public ModelObject GetMainPart() => ModelObject.Load(MainPartId);

        public ArrayList GetSubAssemblies() => new ArrayList(AssemblyIds.Select(ModelObject.Load).Where(o => o != null).ToList());

        /// <summary>The assembly's parts other than its main part.</summary>
        public ArrayList GetSecondaries() => new ArrayList(PartIds.Where(id => id != MainPartId).Select(ModelObject.Load).Where(o => o != null).ToList());

        /// <summary>Whether the two would get the same number: their main parts, secondaries and sub-assemblies compare equal in order.</summary>
        public bool CompareTo(Assembly other)
        {
            Assembly a = LoadGlobal(Identifier.ID) as Assembly ?? this, b = LoadGlobal(other.Identifier.ID) as Assembly ?? other;
            return ((Part)a.GetMainPart()).CompareTo((Part)b.GetMainPart())
                && a.GetSecondaries().Count == b.GetSecondaries().Count && a.GetSubAssemblies().Count == b.GetSubAssemblies().Count
                && Enumerable.Range(0, a.GetSecondaries().Count).All(i => ((Part)a.GetSecondaries()[i]).CompareTo((Part)b.GetSecondaries()[i]))
                && Enumerable.Range(0, a.GetSubAssemblies().Count).All(i => ((Assembly)a.GetSubAssemblies()[i]).CompareTo((Assembly)b.GetSubAssemblies()[i]));
        }

        public override bool Modify() => ModelFolder.Store.Contains(Identifier.ID) ? base.Modify() : Insert();

        /// <summary>The stored assembly holding the part, or a new one with the part as its main part.</summary>
        internal static Assembly Of(Part part) =>
            ModelFolder.Store.All<Assembly>().FirstOrDefault(a => a.MainPartId == part.Identifier.ID || a.PartIds.Contains(part.Identifier.ID))
            ?? new Assembly { MainPartId = part.Identifier.ID };

        internal override string Describe() =>
            base.Describe() + " main=" + MainPartId + " parts=" + string.Join(" ", PartIds) + (AssemblyIds.Count > 0 ? " assemblies=" + string.Join(" ", AssemblyIds) : "");
    }
}
