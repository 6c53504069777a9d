// Stand-in for the host API (see stubs/README.md): walks the faces of a solid.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Solid
{
    public class FaceEnumerator : IEnumerator
    {
        readonly List<Face> items;
        int index = -1;
        internal FaceEnumerator(List<Face> items) { this.items = items; }
        public Face Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
    }
}
