/*
 * Runs a small HTTP server on a free loopback port for tests. A background loop serves each
 * request with the status and body from the caller's answer function, and records the request's
 * headers so a test can check what a client sent.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace windows_podutility.Tests
{
    /// <summary>Serves each request on 127.0.0.1 with the given answer and keeps the last request's headers.</summary>
    public sealed class LocalHttpServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public string Url { get; }
        public WebHeaderCollection LastHeaders { get; private set; }

        public LocalHttpServer(Func<HttpListenerRequest, (int status, byte[] body)> answer)
        {
            // The port is picked first, so the prefix is built from it; the trailing slash is
            // required for an HttpListener prefix.
            Url = $"http://127.0.0.1:{FreePort()}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            // Requests are handled one at a time. LastHeaders is overwritten on each one, so it
            // holds only the latest request's headers.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    LastHeaders = (WebHeaderCollection)context.Request.Headers;
                    var (status, body) = answer(context.Request);
                    context.Response.StatusCode = status;
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            });
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port. Stop releases the port so the
        /// caller can bind it, or leave it idle as a port where nothing listens.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose() => listener.Close();
    }
}
