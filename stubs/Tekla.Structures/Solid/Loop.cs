// Stand-in for the host API (see stubs/README.md): a closed loop of vertices of a face.
using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Solid
{
    public class Loop
    {
        internal readonly List<Point> vertices;
        internal Loop(List<Point> vertices) { this.vertices = vertices; }
        public VertexEnumerator GetVertexEnumerator() => new VertexEnumerator(vertices);
    }
}
