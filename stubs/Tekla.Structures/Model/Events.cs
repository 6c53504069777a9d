// Stand-in for the host API (see stubs/README.md): host events a program registers for. The
// stand-in host never loads another model or exits under a running program, so none is raised.
namespace Tekla.Structures.Model
{
    public class Events
    {
        public delegate void ModelLoadDelegate();
        public delegate void TeklaStructuresExitDelegate();

        public event ModelLoadDelegate ModelLoad;
        public event TeklaStructuresExitDelegate TeklaStructuresExit;

        public bool Register() => true;

        public bool UnRegister() => true;
    }
}
