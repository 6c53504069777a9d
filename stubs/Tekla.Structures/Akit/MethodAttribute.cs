// Stand-in for the host API (see stubs/README.md): marks a static method that the host calls by name
// (the host program's `app` command calls it).
using System;

namespace Tekla.Technology.Akit
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodAttribute : Attribute
    {
        public string Name { get; }

        public MethodAttribute(string name) { Name = name; }
    }
}
