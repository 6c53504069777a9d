// Stand-in for the host API (see stubs/README.md): walks the vertices of a loop.
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{
    public class VertexEnumerator : IEnumerator
    {
        readonly List<Point> items;
        int index = -1;
        internal VertexEnumerator(List<Point> items) { this.items = items; }
        public Point Current => items[index];
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < items.Count;
        public void Reset() => index = -1;
    }
}
