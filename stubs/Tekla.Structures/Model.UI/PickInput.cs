// Stand-in for the host API (see stubs/README.md): what a face pick gives, its input items in order.
using System.Collections;
using System.Collections.Generic;

namespace Tekla.Structures.Model.UI
{
    public class PickInput : IEnumerable
    {
        readonly List<InputItem> items;

        internal PickInput(List<InputItem> items) { this.items = items; }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
