// Stand-in for the host API (see stubs/README.md): runs through the materials of the catalog
// (catalog/materials.txt).
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{
    public class MaterialItemEnumerator : IEnumerator
    {
        readonly List<MaterialItem> items;
        int index = -1;

        internal MaterialItemEnumerator(List<MaterialItem> items) { this.items = items; }

        public MaterialItem Current => index >= 0 && index < items.Count ? items[index] : null;
        object IEnumerator.Current => Current;
        public int GetSize() => items.Count;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
    }
}
