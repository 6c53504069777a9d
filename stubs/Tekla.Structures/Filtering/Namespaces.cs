// Stand-in for the host API (see stubs/README.md): the filtering namespaces, which parts import
// (015, 024, 026) but from which they use no type yet; a namespace stands only with a type in it.
namespace Tekla.Structures.Filtering
{
    internal static class FilteringNamespace { }
}

namespace Tekla.Structures.Filtering.Categories
{
    internal static class CategoriesNamespace { }
}
