// Stand-in for the host API (see stubs/README.md): the model's project information, kept as one
// object in model.json (stored at its first Modify).
using System.Linq;

namespace Tekla.Structures.Model
{
    public class ProjectInfo : ModelObject
    {
        public string Name { get; set; } = "";
        public string Description { get; set; } = "";
        public string Builder { get; set; } = "";
        public string ProjectNumber { get; set; } = "";
        public string Location { get; set; } = "";
        public string Designer { get; set; } = "";

        public override bool Modify() => ModelFolder.Store.Contains(Identifier.ID) ? base.Modify() : Insert();

        /// <summary>The stored project information, or a new one.</summary>
        internal static ProjectInfo Current() =>
            ModelFolder.Store.All<ProjectInfo>().Select(p => (ProjectInfo)Load(p.Identifier.ID)).FirstOrDefault() ?? new ProjectInfo();

        internal override string Describe() =>
            base.Describe() + " name=" + Name + " description=" + Description + " builder=" + Builder + " number=" + ProjectNumber + " location=" + Location + " designer=" + Designer;
    }
}
