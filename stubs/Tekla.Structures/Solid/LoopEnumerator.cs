// Stand-in for the host API (see stubs/README.md): walks the loops of a face.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Solid
{
    public class LoopEnumerator : IEnumerator
    {
        readonly List<Loop> items;
        int index = -1;
        internal LoopEnumerator(List<Loop> items) { this.items = items; }
        public Loop Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
    }
}
