// Stand-in for the host (see stubs/README.md): the host program reaches the stand-in's own
// machinery (the store, the selection, custom part instances).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TeklaStructures")]
