// Stand-in for the maker's web server (none can be had here): listens on 127.0.0.1 as the HTTP
// proxy that http_proxy names, answers the update check and takes the posted forms.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace WebServer
{
    public static class Program
    {
        /// <summary>
        /// WebServer port version: serves until it is stopped; the update address answers with
        /// the version given.
        /// </summary>
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: WebServer port version");
                Environment.Exit(2);
            }
            int port = int.Parse(args[0]);
            string version = args[1];
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("WebServer listening on 127.0.0.1:" + port + ", newest version " + version);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new Connection(client, version).Serve());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
