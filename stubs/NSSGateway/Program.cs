// Starts the gateway stand-in: mono NSSGateway.exe [port] [organizations file]
using System;
using System.IO;
using System.Threading;

namespace NSSGateway
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            var data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "organizations.txt");
            var server = new GatewayServer(port, data);
            server.Start();
            Console.WriteLine("Gateway stand-in listening on " + server.Url + " with " + server.Organizations.Count + " units");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
