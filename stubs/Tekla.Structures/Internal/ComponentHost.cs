// Stand-in for the host (see stubs/README.md): what inserting a component asks of the host. The
// host program sets Run: it runs the plug-in named by the component with its input and attributes.
using System;
using Tekla.Structures.Model;

namespace Tekla.Structures.Internal
{
    public static class ComponentHost
    {
        /// <summary>Runs the component's plug-in; false when it fails.</summary>
        public static Func<Component, bool> Run;
    }
}
