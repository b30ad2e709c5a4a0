// Stands in for Amazon S3: starts the local S3-compatible replacement by hand,
// `mono S3Server.exe [port] [folder] [bucket...]` (default 18090, ./s3data), until Ctrl+C or the process is ended.
using System;
using System.Linq;
using System.Threading;

namespace DraveLio.Stubs.S3
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18090;
            string folder = args.Length > 1 ? args[1] : "s3data";
            var server = S3Server.Start(port, folder, args.Skip(2).ToArray());
            Console.WriteLine($"S3 stand-in listening on {server.ServiceUrl}, objects in {server.RootFolder}");
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            server.Stop();
        }
    }
}
