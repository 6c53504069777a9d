// Stand-in for the host API (see stubs/README.md): the host's help viewer. There is no help here;
// the topic asked for is printed.
using System;

namespace Tekla.Structures.Dialog
{
    public static class HelpViewer
    {
        public static void DisplayHelpTopic(string topic)
        {
            Console.WriteLine("help topic " + topic);
        }
    }
}
