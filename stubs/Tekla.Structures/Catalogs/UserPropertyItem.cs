// Stand-in for the host API (see stubs/README.md): the definition of a user-defined attribute in the
// catalog (catalog/udas.txt): its name, value type and whether it takes part in numbering.
namespace Tekla.Structures.Catalogs
{
    public class UserPropertyItem
    {
        public string Name { get; set; }

        public PropertyTypeEnum Type { get; set; }

        public bool AffectsNumbering { get; set; }
    }
}
