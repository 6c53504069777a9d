// Stand-in for the host program (see stubs/README.md): opens the model folder named by TS_MODEL
// and runs a part's plug-in or application entry.
//   TeklaStructures plugin <assembly> <plug-in name> [--dialog] [name=value ...]
//   TeklaStructures app <assembly> <Namespace.Type.Method> [argument ...]
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeklaStructures
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                if (args.Length >= 3 && args[0] == "plugin")
                {
                    bool dialog = args.Contains("--dialog");
                    var values = args.Skip(3).Where(a => a != "--dialog").ToList();
                    foreach (string line in PluginRunner.Run(args[1], args[2], values, dialog)) Console.WriteLine(line);
                    return 0;
                }
                if (args.Length >= 3 && args[0] == "app")
                {
                    object result = AppRunner.Run(args[1], args[2], args.Skip(3).ToArray());
                    if (result != null) Console.WriteLine(result);
                    // A method that shows a modeless window (an application's dialog) keeps the host
                    // running until no window of it is shown (closed or hidden); then the model's changes are printed.
                    var window = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Visible);
                    if (window != null)
                    {
                        System.Windows.Forms.Application.Idle += (s, e) =>
                        {
                            if (!System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Any(f => f.Visible))
                                System.Windows.Forms.Application.ExitThread();
                        };
                        System.Windows.Forms.Application.Run(window);
                        foreach (string change in Tekla.Structures.ModelFolder.Changes) Console.WriteLine(change);
                    }
                    return 0;
                }
                Console.Error.WriteLine("usage: TeklaStructures plugin <assembly> <plug-in name> [--dialog] [name=value ...]");
                Console.Error.WriteLine("       TeklaStructures app <assembly> <Namespace.Type.Method> [argument ...]");
                return 2;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + e.Message);
                return 1;
            }
        }
    }
}
