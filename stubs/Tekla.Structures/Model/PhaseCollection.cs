// Stand-in for the host API (see stubs/README.md): the phases of the model, by number.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Model
{
    public class PhaseCollection : IEnumerable
    {
        readonly List<Phase> phases;
        internal PhaseCollection() { phases = ModelFolder.Store.All<Phase>().OrderBy(p => p.PhaseNumber).ToList(); }
        public int Count => phases.Count;
        public IEnumerator GetEnumerator() => phases.GetEnumerator();
    }
}
