// Stand-in for the game's web API server: a small HTTP server on 127.0.0.1 that answers GET and POST
// /<path> with the file <data>/<path>.json, or with the file at <data>/<path> as it is (downloads).
// The query string is ignored, a missing file gives 404, and every request is logged.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ApiServer
{
    public sealed class Server : IDisposable
    {
        public sealed class Request
        {
            public string Method;
            public string Path;
            public string Query;
            public string Body;
            public System.Collections.Specialized.NameValueCollection Headers;
        }

        readonly string dataDir;
        readonly HttpListener listener = new HttpListener();

        /// <summary>Every request served, in order.</summary>
        public readonly ConcurrentQueue<Request> Requests = new ConcurrentQueue<Request>();

        /// <summary>Ends with "/", e.g. http://127.0.0.1:5123/.</summary>
        public string BaseUrl { get; private set; }

        public Server(string dataDir, int port)
        {
            this.dataDir = Path.GetFullPath(dataDir);
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
            Requests.Enqueue(new Request { Method = context.Request.HttpMethod, Path = path, Query = context.Request.Url.Query.TrimStart('?'), Body = body, Headers = context.Request.Headers });

            string file = Path.GetFullPath(Path.Combine(dataDir, path + ".json"));
            if (!File.Exists(file))
                file = Path.GetFullPath(Path.Combine(dataDir, path));
            bool found = file.StartsWith(dataDir + Path.DirectorySeparatorChar, StringComparison.Ordinal) && File.Exists(file);
            Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, context.Request.Url.PathAndQuery, found ? 200 : 404);
            context.Response.StatusCode = found ? 200 : 404;
            byte[] content = found ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes("Not Found");
            context.Response.ContentType = file.EndsWith(".json", StringComparison.Ordinal) ? "application/json; charset=utf-8" : "application/octet-stream";
            context.Response.ContentLength64 = content.Length;
            context.Response.OutputStream.Write(content, 0, content.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    static class Program
    {
        /// <summary>Usage: ApiServer [data folder] [port]; serves until stopped.</summary>
        static void Main(string[] args)
        {
            string dataDir = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "data");
            int port = args.Length > 1 ? int.Parse(args[1]) : 5080;
            using (Server server = new Server(dataDir, port))
            {
                server.Start();
                Console.WriteLine("API stand-in serving " + dataDir + " at " + server.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
