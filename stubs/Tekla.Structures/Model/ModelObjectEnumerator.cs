// Stand-in for the host API (see stubs/README.md): walks model objects, read from the store in the
// current work plane as the enumeration reaches them.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Model
{
    public class ModelObjectEnumerator : IEnumerator, IEnumerable
    {
        readonly List<int> ids;
        int index = -1;
        ModelObject current;

        public static bool AutoFetch { get; set; }
        public bool SelectInstances { get; set; } = true;

        internal ModelObjectEnumerator(List<int> ids) { this.ids = ids; }

        public ModelObject Current => current;
        object IEnumerator.Current => current;

        public bool MoveNext()
        {
            while (++index < ids.Count)
            {
                current = ModelObject.Load(ids[index]);
                if (current != null) return true;
            }
            current = null;
            return false;
        }

        public void Reset() { index = -1; current = null; }
        public int GetSize() => ids.Count;
        public IEnumerator GetEnumerator() => this;
    }
}
