// Stand-in for the host API (see stubs/README.md): runs through the bars of the rebar catalog.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{
    public class RebarItemEnumerator : IEnumerator
    {
        readonly List<RebarItem> items;
        int index = -1;

        internal RebarItemEnumerator(List<RebarItem> items) { this.items = items; }

        public RebarItem Current => index >= 0 && index < items.Count ? items[index] : null;
        object IEnumerator.Current => Current;
        public int GetSize() => items.Count;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
    }
}
