// Stand-in for the host API (see stubs/README.md): a macro made of host commands, written as the lines
// of an Akit script; Run has the host carry out the commands it knows (see Internal/AkitScript.cs).
using System.Text;

namespace Tekla.Structures
{
    public class MacroBuilder
    {
        readonly StringBuilder script = new StringBuilder();

        /// <summary>A menu or toolbar command of the named window.</summary>
        public void Callback(string command, string argument, string window) => Line("Callback", command, argument, window);

        /// <summary>Starts an interactive command in the named view.</summary>
        public void CommandStart(string command, string argument, string view) => Line("CommandStart", command, argument, view);

        /// <summary>Ends the command that runs.</summary>
        public void CommandEnd() => script.AppendLine("akit.CommandEnd()");

        /// <summary>Carries out the macro to its end.</summary>
        public void Run() => Internal.AkitScript.Run(script.ToString());

        void Line(string call, params string[] values) => script.AppendLine("akit." + call + "(\"" + string.Join("\", \"", values) + "\")");
    }
}
