// Stand-in for the host API (see stubs/README.md): runs through the drawings of the model, in id order.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Drawing
{
    public class DrawingEnumerator : IEnumerator, IEnumerable
    {
        public IEnumerator GetEnumerator() => this;

        readonly List<Drawing> drawings;
        int index = -1;

        internal DrawingEnumerator(List<Drawing> drawings) { this.drawings = drawings; }

        /// <summary>Whether the drawings are read as they are listed (they always are here).</summary>
        public bool SelectInstances { get; set; } = true;
        public int GetSize() => drawings.Count;
        public Drawing Current => index >= 0 && index < drawings.Count ? drawings[index] : null;
        object IEnumerator.Current => Current;
        public bool MoveNext() => ++index < drawings.Count;
        public void Reset() { index = -1; }
    }
}
