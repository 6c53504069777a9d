// Stand-in for the host API (see stubs/README.md): a face of a solid (a plain prism face: one loop).
using System.Collections.Generic;

namespace Tekla.Structures.Solid
{
    public class Face
    {
        readonly List<Loop> loops;
        internal Face(List<Loop> loops) { this.loops = loops; }
        public LoopEnumerator GetLoopEnumerator() => new LoopEnumerator(loops);
    }
}
