// Stand-in for the host API (see stubs/README.md): runs through the profiles of the catalog, the
// library profiles (catalog/profiles.txt) and then the parametric prefixes the stand-in reads.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Catalogs
{
    public class ProfileItemEnumerator : IEnumerator
    {
        readonly List<ProfileItem> items;
        int index = -1;

        internal ProfileItemEnumerator(List<ProfileItem> items) { this.items = items; }

        /// <summary>Whether the items' instances are read too; the stand-in's items are whole either way.</summary>
        public bool SelectInstances { get; set; } = true;

        public ProfileItem Current => index >= 0 && index < items.Count ? items[index] : null;
        object IEnumerator.Current => Current;
        public int GetSize() => items.Count;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() { index = -1; }
    }
}
