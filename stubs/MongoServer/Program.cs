// Stand-in for a MongoDB server (none can be had here): listens on 127.0.0.1 and answers the
// wire protocol's OP_QUERY handshake and OP_MSG commands that the program's Mongo provider sends.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MongoServer
{
    public static class Program
    {
        /// <summary>
        /// MongoServer [port]: serves until it is stopped; 27017 by default.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 27017;
            Storage storage = new Storage();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("MongoServer listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new Connection(client, storage).Serve());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
