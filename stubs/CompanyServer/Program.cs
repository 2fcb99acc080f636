// Stand-in for the company server, run as a process: `CompanyServer.exe <port> [data file]` serves
// the company's SOAP web services on http://127.0.0.1:<port>/ until it is stopped (Ctrl+C).
using System;
using System.Threading;

namespace CompanyServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: CompanyServer.exe <port> [data file]");
                return 2;
            }

            var host = args.Length > 1 ? new CompanyServerHost(args[1]) : new CompanyServerHost();
            host.Start(port);
            Console.WriteLine("Company server on " + host.BaseUrl);

            var stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            stopped.WaitOne();
            host.Stop();
            return 0;
        }
    }
}
