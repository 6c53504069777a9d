// Stand-in for the host API (see stubs/README.md): host operations. The host's status bar and
// report window are the console: each shows as a line on standard output.
using System;

namespace Tekla.Structures.Model.Operations
{
    public static class Operation
    {
        public static void DisplayPrompt(string message) => Console.WriteLine("prompt: " + message);

        public static bool DisplayReport(string reportFile)
        {
            Console.WriteLine("report: " + reportFile);
            return true;
        }
    }
}
