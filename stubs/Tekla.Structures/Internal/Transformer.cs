// Stand-in for the host (see stubs/README.md): moves every point (and turns every vector) held
// by an API object from one coordinate system to another, for the current work plane.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Internal
{
    internal static class Transformer
    {
        internal static void Apply(object o, Matrix m) => Apply(o, m, new HashSet<object>(ReferenceComparer.Instance), true);

        static void Apply(object o, Matrix m, HashSet<object> seen, bool root)
        {
            if (o == null || !seen.Add(o)) return;
            if (o is Vector v) { Set(v, m.TransformVector(v)); return; }
            if (o is Point p) { Set(p, m.Transform(p)); return; }
            if (o is IDictionary) return;
            if (o is IEnumerable list && !(o is string))
            {
                foreach (object item in list) Apply(item, m, seen, false);
                return;
            }
            Type t = o.GetType();
            if (t.Assembly != typeof(Transformer).Assembly || t.IsEnum) return;
            for (Type d = t; d != null && d != typeof(object); d = d.BaseType)
                foreach (FieldInfo f in d.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.IsValueType || f.FieldType == typeof(string) || f.IsDefined(typeof(NotTransformedAttribute), false)) continue;
                    Apply(f.GetValue(o), m, seen, false);
                }
        }

        static void Set(Point p, Point q) { p.X = q.X; p.Y = q.Y; p.Z = q.Z; }

        class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();
            public new bool Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
        }
    }

    /// <summary>Marks a member that holds no coordinates of the object (e.g. a cached value).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    internal class NotTransformedAttribute : Attribute { }
}
