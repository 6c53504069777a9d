// Stand-in for the host API (see stubs/README.md): walks model views.
using System.Collections.Generic;

namespace Tekla.Structures.Model.UI
{
    public class ModelViewEnumerator
    {
        readonly List<View> views;
        int index = -1;

        internal ModelViewEnumerator(List<View> views) { this.views = views; }

        public View Current => index >= 0 && index < views.Count ? views[index] : null;

        public bool MoveNext() => ++index < views.Count;
    }
}
