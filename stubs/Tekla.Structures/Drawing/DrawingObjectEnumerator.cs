// Stand-in for the host API (see stubs/README.md): runs through drawing objects, in id order.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Drawing
{
    public class DrawingObjectEnumerator : IEnumerator, IEnumerable
    {
        public IEnumerator GetEnumerator() => this;

        readonly List<DrawingObject> objects;
        int index = -1;

        internal DrawingObjectEnumerator(List<DrawingObject> objects) { this.objects = objects; }

        public DrawingObject Current => index >= 0 && index < objects.Count ? objects[index] : null;
        object IEnumerator.Current => Current;
        /// <summary>Whether the objects are read from the drawing as they are listed (they always are here).</summary>
        public bool SelectInstances { get; set; } = true;
        public int GetSize() => objects.Count;
        public bool MoveNext() => ++index < objects.Count;
        public void Reset() { index = -1; }
    }
}
