// Stand-in for the call-home server of 009_VeltefenTracker: serves on 127.0.0.1 until Enter, or until
// ended when it has no console.
using System;

namespace VeltefenCallHome
{
    static class Program
    {
        /// <summary>
        /// VeltefenCallHome.exe [port] [latestVersion] [whitelisted;features] [reach-out title|text]:
        /// prints the server address, then each request.
        /// </summary>
        static void Main(string[] args)
        {
            CallHomeServer server = new CallHomeServer();
            server.Log = Console.WriteLine;
            if (args.Length > 1)
                server.LatestVersion = args[1];
            if (args.Length > 2)
                server.FeatureWhitelist.AddRange(args[2].Split(';'));
            if (args.Length > 3)
                server.ReachOut = args[3];
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("call-home server at " + server.Url);
            // Without a console (stdin closed) it serves until the process is ended.
            if (Console.ReadLine() == null)
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            server.Stop();
        }
    }
}
