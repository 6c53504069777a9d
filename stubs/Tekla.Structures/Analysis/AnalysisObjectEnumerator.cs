// Stand-in for the host API (see stubs/README.md): walks selected analysis objects.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Analysis
{
    public class AnalysisObjectEnumerator : IEnumerator
    {
        readonly List<AnalysisObject> objects;
        int index = -1;

        internal AnalysisObjectEnumerator(List<AnalysisObject> objects) { this.objects = objects; }

        public bool SelectInstances { get; set; } = true;
        public object Current => objects[index];
        public int GetSize() => objects.Count;
        public bool MoveNext() => ++index < objects.Count;
        public void Reset() => index = -1;
        public IEnumerator GetEnumerator() => this;
    }
}
