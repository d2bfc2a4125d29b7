// Stand-in for the maker's web server (none can be had here): one client connection, read
// request by request (request line, headers, body) and answered: a GET of the update address with
// the newest version, a form posted to the crash-report address with a short text after its
// fields are written out, anything else with 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace WebServer
{
    internal class Connection
    {
        private const string UpdateHost = "www.bi-suite.example";
        private const string UpdatePath = "/update/";
        private const string ReportHost = "crash-reports.example";
        private const string ReportPath = "/dbmaster/submit_exception.jsp";
        private static readonly object output = new object();

        private readonly TcpClient client;
        private readonly string version;

        public Connection(TcpClient client, string version)
        {
            this.client = client;
            this.version = version;
        }

        public void Serve()
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (Answer(stream))
                    {
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// One request and its answer; false once the client has closed the connection.
        /// </summary>
        private bool Answer(Stream stream)
        {
            string requestLine = ReadLine(stream);
            if (string.IsNullOrEmpty(requestLine))
                return false;
            string[] parts = requestLine.Split(' ');
            if (parts.Length < 3)
                return false;
            Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            string value;
            if (headers.TryGetValue("Expect", out value) && value.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
            int length = headers.TryGetValue("Content-Length", out value) ? int.Parse(value) : 0;
            byte[] body = ReadBytes(stream, length);

            // Through a proxy the target is the whole address; asked directly, the path and Host.
            string host;
            headers.TryGetValue("Host", out host);
            Uri target = new Uri(new Uri("http://" + (host ?? "localhost") + "/"), parts[1]);
            string method = parts[0].ToUpperInvariant();
            if (method == "GET" && target.Host == UpdateHost && target.AbsolutePath == UpdatePath)
                Reply(stream, "200 OK", version + "\n");
            else if (method == "POST" && target.Host == ReportHost && target.AbsolutePath == ReportPath)
            {
                WriteForm(target, Encoding.UTF8.GetString(body));
                Reply(stream, "200 OK", "Received\n");
            }
            else
                Reply(stream, "404 Not Found", "Not found: " + target + "\n");
            return true;
        }

        /// <summary>
        /// The decoded fields of an application/x-www-form-urlencoded body, written out one after
        /// the other.
        /// </summary>
        private static void WriteForm(Uri target, string form)
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine("POST " + target + " at " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (string pair in form.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
                string value = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
                text.AppendLine(name + ":");
                foreach (string valueLine in value.Split('\n'))
                    text.AppendLine("    " + valueLine.TrimEnd('\r'));
            }
            lock (output)
            {
                Console.Write(text);
                Console.Out.Flush();
            }
        }

        private static void Reply(Stream stream, string status, string body)
        {
            byte[] content = Encoding.UTF8.GetBytes(body);
            Write(stream, "HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\n\r\n");
            stream.Write(content, 0, content.Length);
            stream.Flush();
        }

        private static void Write(Stream stream, string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// A line up to CR LF, without them; null at the end of the stream.
        /// </summary>
        private static string ReadLine(Stream stream)
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) >= 0)
            {
                if (b == '\n')
                    return Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
                line.WriteByte((byte)b);
            }
            return line.Length > 0 ? Encoding.ASCII.GetString(line.ToArray()) : null;
        }

        private static byte[] ReadBytes(Stream stream, int length)
        {
            byte[] bytes = new byte[length];
            int read = 0;
            while (read < length)
            {
                int n = stream.Read(bytes, read, length - read);
                if (n <= 0)
                    throw new IOException("The connection closed within the body.");
                read += n;
            }
            return bytes;
        }
    }
}
