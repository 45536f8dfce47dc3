/* STAND-IN for the outside servers the till talks to: the back-office API (BackOffice.cs), the
 * master server (MasterServer.cs), the pay service (PayGateway.cs) and the two SMS gateways
 * (SmsGateways.cs). One HttpListener on http://127.0.0.1:PORT/ serves them all; the state lives in
 * a JSON file (ServerState.cs), first loaded from seed.json. Tests can host it in-process. */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace CalriVo.Stubs.Servers
{
    /// <summary>
    /// The server: Start(port) listens on 127.0.0.1, Stop() ends it. Requests are handled one at a
    /// time under the state's lock, and the state file is saved after each one that changed it.
    /// </summary>
    public class StubServer
    {
        private HttpListener listener;
        private Thread loop;
        private readonly BackOffice backOffice;
        private readonly MasterServer masterServer;
        private readonly PayGateway payGateway;
        private readonly SmsGateways smsGateways;

        public ServerState State { get; private set; }

        public int Port { get; private set; }

        /// <summary>
        /// http://127.0.0.1:PORT, without a trailing slash.
        /// </summary>
        public string BaseUrl { get { return "http://127.0.0.1:" + Port; } }

        /// <summary>
        /// stateFile is where the state is kept (null: memory only); when it does not exist yet
        /// the state starts from seedFile (null: seed.json beside this program).
        /// </summary>
        public StubServer(string stateFile = null, string seedFile = null)
        {
            State = ServerState.Load(stateFile, seedFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            backOffice = new BackOffice(State);
            masterServer = new MasterServer(this);
            payGateway = new PayGateway(State);
            smsGateways = new SmsGateways(State);
        }

        /// <summary>
        /// Listens on 127.0.0.1:port; port 0 takes a free port (see Port).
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
            Port = port;
            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            loop = new Thread(Listen) { IsBackground = true, Name = "StubServer" };
            loop.Start();
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            listener = null;
            loop.Join(2000);
        }

        private void Listen()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    // Stop() closes the listener, which ends GetContext with an exception.
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            Reply reply;
            try
            {
                Request request = Request.Read(context.Request);
                lock (State)
                {
                    reply = Dispatch(request);
                    if (State.Changed)
                    {
                        State.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                reply = new Reply(500, "text/plain", ex.Message);
            }
            try
            {
                byte[] bytes = reply.Encoding.GetBytes(reply.Body ?? "");
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType + "; charset=" + reply.Encoding.WebName;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                // The client went away; nothing to answer.
                Console.Error.WriteLine(ex.Message);
            }
        }

        private Reply Dispatch(Request request)
        {
            string path = request.Path.ToLowerInvariant();
            if (path.StartsWith("/api/"))
            {
                return backOffice.Handle(request);
            }
            if (path == MasterServer.Path)
            {
                return masterServer.Handle(request);
            }
            if (path.StartsWith(PayGateway.PathPrefix))
            {
                return payGateway.Handle(request);
            }
            if (path == SmsGateways.JiXinTongPath || path == SmsGateways.ChengLiYePath)
            {
                return smsGateways.Handle(request);
            }
            return new Reply(404, "text/plain", "not found: " + request.Path);
        }
    }

    /// <summary>
    /// What a handler needs of a request: the query and form values are decoded as UTF-8, except
    /// where a handler decodes the raw query itself (RawQuery).
    /// </summary>
    public class Request
    {
        public string Method;
        public string Path;
        public string RawQuery;
        public NameValueCollection Query;
        public NameValueCollection Form;
        public string Body;
        public string Authorization;

        /// <summary>
        /// A value from the query, else from the form; "" when absent.
        /// </summary>
        public string Get(string name)
        {
            return Query[name] ?? Form[name] ?? "";
        }

        public static Request Read(HttpListenerRequest http)
        {
            var request = new Request();
            request.Method = http.HttpMethod.ToUpperInvariant();
            string raw = http.RawUrl ?? "/";
            int q = raw.IndexOf('?');
            request.Path = q < 0 ? raw : raw.Substring(0, q);
            request.RawQuery = q < 0 ? "" : raw.Substring(q + 1);
            request.Query = HttpUtility.ParseQueryString(request.RawQuery, Encoding.UTF8);
            using (var reader = new StreamReader(http.InputStream, Encoding.UTF8))
            {
                request.Body = reader.ReadToEnd();
            }
            string contentType = http.ContentType ?? "";
            request.Form = contentType.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase)
                ? HttpUtility.ParseQueryString(request.Body, Encoding.UTF8)
                : new NameValueCollection();
            request.Authorization = http.Headers["Authorization"] ?? "";
            return request;
        }
    }

    public class Reply
    {
        public int Status;
        public string ContentType;
        public string Body;
        public Encoding Encoding = Encoding.UTF8;

        public Reply(int status, string contentType, string body)
        {
            Status = status;
            ContentType = contentType;
            Body = body;
        }

        public static Reply Text(string body)
        {
            return new Reply(200, "text/plain", body);
        }

        public static Reply Json(string body)
        {
            return new Reply(200, "application/json", body);
        }

        public static Reply Xml(string body)
        {
            return new Reply(200, "text/xml", body);
        }
    }
}
