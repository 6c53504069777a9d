// Stand-in for the host API (see stubs/README.md): a face of a solid (a plain prism face: one loop).
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{
    public class Face
    {
        readonly List<Loop> loops;
        internal Face(List<Loop> loops) { this.loops = loops; }
        public LoopEnumerator GetLoopEnumerator() => new LoopEnumerator(loops);

        /// <summary>The unit normal of the outer loop (right hand along its vertices).</summary>
        public Vector Normal
        {
            get
            {
                List<Point> p = loops[0].vertices;
                var n = new Vector();
                for (int i = 0; i < p.Count; i++)
                {
                    Point a = p[i], b = p[(i + 1) % p.Count];
                    n.X += (a.Y - b.Y) * (a.Z + b.Z);
                    n.Y += (a.Z - b.Z) * (a.X + b.X);
                    n.Z += (a.X - b.X) * (a.Y + b.Y);
                }
                return n.GetNormal();
            }
        }
    }
}
