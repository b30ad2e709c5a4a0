// Stands in for the vendor's firmware server ("OLO" REST): starts the local replacement by hand,
// `mono OloServer.exe [port]` (default 18080), until Ctrl+C or the process is ended.
using System;
using System.Threading;

namespace DraveLio.Stubs.Olo
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            var server = OloServer.Start(port);
            Console.WriteLine($"OLO server stand-in listening on {server.BaseUri}");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
        }
    }
}
