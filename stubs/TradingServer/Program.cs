// Stand-in for the broker's trading and identity servers: runs the server on 127.0.0.1 until Ctrl+C, taking the broker's
// commands typed at its console.
using System;
using System.Threading;

namespace TradingServer
{
    public static class Program
    {
        public const int DefaultPort = 5757;

        public static int Main(string[] args)
        {
            string setting = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("MIRINEX_SERVER_PORT");
            int port = string.IsNullOrEmpty(setting) ? DefaultPort : int.Parse(setting);
            using var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };

            using var server = new StandInServer(port);
            server.Start();
            Console.WriteLine($"Trading and identity stand-in listening on 127.0.0.1:{server.Port}");
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine(server.RunCommand(line));
                }
            }) { IsBackground = true }.Start();
            stopped.Wait();
            return 0;
        }
    }
}
