// Stand-in for the company server that hosts the SOAP web services (the order-delivery service and
// the company operations): one small HttpListener server on 127.0.0.1. Every path answers the same
// operations, so both client proxies can point at it. Each Start loads the data file afresh.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace CompanyServer
{
    public sealed class CompanyServerHost : IDisposable
    {
        private readonly string _dataFile;

        private HttpListener _listener;

        private Thread _thread;

        /// <summary>
        /// Serves CompanyData.xml from beside this assembly (its original place, should the test
        /// runner run a shadow copy).
        /// </summary>
        public CompanyServerHost()
            : this(Path.Combine(Path.GetDirectoryName(new Uri(typeof(CompanyServerHost).Assembly.CodeBase).LocalPath), "CompanyData.xml"))
        {
        }

        public CompanyServerHost(string dataFile)
        {
            _dataFile = dataFile;
        }

        public int Port { get; private set; }

        /// <summary>
        /// "http://127.0.0.1:port/", null while stopped.
        /// </summary>
        public string BaseUrl { get; private set; }

        /// <summary>
        /// Port 0 takes a free port.
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }

            var dispatcher = new SoapDispatcher(new CompanyOperations(CompanyOperations.LoadData(_dataFile)));
            Port = port;
            BaseUrl = "http://127.0.0.1:" + port + "/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();

            HttpListener listener = _listener;
            _thread = new Thread(() => Listen(listener, dispatcher)) { IsBackground = true, Name = "CompanyServer" };
            _thread.Start();
        }

        public void Stop()
        {
            if (_listener == null)
            {
                return;
            }
            _listener.Stop();
            _listener.Close();
            _thread.Join();
            _listener = null;
            _thread = null;
            BaseUrl = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private static void Listen(HttpListener listener, SoapDispatcher dispatcher)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context, dispatcher));
            }
        }

        private static void Answer(HttpListenerContext context, SoapDispatcher dispatcher)
        {
            try
            {
                HttpListenerResponse response = context.Response;
                if (context.Request.HttpMethod != "POST")
                {
                    response.StatusCode = 405;
                    response.Close();
                    return;
                }

                byte[] answer = dispatcher.Dispatch(context.Request.InputStream, out bool isFault);
                response.StatusCode = isFault ? 500 : 200;
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
                response.Close();
            }
            catch (Exception)
            {
                // The client went away: nothing to answer.
            }
        }
    }
}
