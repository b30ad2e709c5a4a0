// Stands in for the vendor's firmware server ("OLO" REST, JSON over HTTP with Basic auth) that the
// firmware clients of parts 011, 018 and 019 call: a small local server on 127.0.0.1 only, serving the
// endpoints those clients call from its own data (OloData), keeping what is posted or deleted in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DraveLio.Stubs.Olo
{
    public class OloServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _userName;
        private readonly string _password;

        /// <summary>Starts the server on http://127.0.0.1:port/.</summary>
        /// <param name="userName">When given, Basic auth must carry this user and password; else any
        /// well-formed Basic credentials are taken (the client sends those of its own settings).</param>
        public static OloServer Start(int port, string userName = null, string password = null)
        {
            var server = new OloServer(port, userName, password);
            server._listener.Start();
            Task.Run(server.ListenAsync);
            return server;
        }

        private OloServer(int port, string userName, string password)
        {
            Port = port;
            BaseUri = $"http://127.0.0.1:{port}/";
            _userName = userName;
            _password = password;
            _listener.Prefixes.Add(BaseUri);
        }

        public int Port { get; }

        /// <summary>The address to put in the client's settings, e.g. http://127.0.0.1:18080/.</summary>
        public string BaseUri { get; }

        /// <summary>The server's data; lock it when changing it while the server runs.</summary>
        public OloData Data { get; } = new OloData();

        /// <summary>Records a purchase of an article for a device serial (a new device if the serial is
        /// not known yet), as the vendor's ERP does when the article is sold.</summary>
        public void AddTransaction(string serialNumber, string articleNumber)
        {
            lock (Data)
            {
                if (!Data.Devices.TryGetValue(serialNumber, out var device))
                {
                    device = new OloDevice { SerialNumber = serialNumber };
                    Data.Devices[serialNumber] = device;
                }
                var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                device.Transactions.Add(OloData.NewTransaction(serialNumber, articleNumber, "K10000", "RE-" + DateTime.Now.ToString("yyyyMMddHHmmss"), now, "Rechnung erstellt"));
            }
        }

        public void Stop()
        {
            if (_listener.IsListening)
                _listener.Stop();
            _listener.Close();
        }

        private async Task ListenAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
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

                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                var (status, body, contentType) = Route(context.Request);
                var bytes = Encoding.UTF8.GetBytes(body ?? "");
                response.StatusCode = status;
                response.ContentType = contentType;
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception ex)
            {
                try
                {
                    var bytes = Encoding.UTF8.GetBytes(Error(HttpStatusCode.InternalServerError, ex.Message, ex.GetType().FullName).body);
                    response.StatusCode = 500;
                    response.ContentType = "application/json";
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        private (int status, string body, string contentType) Route(HttpListenerRequest request)
        {
            var path = Uri.UnescapeDataString(request.Url.AbsolutePath).TrimEnd('/');
            var segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            var method = request.HttpMethod.ToUpperInvariant();

            // firmware files are fetched by a plain client without credentials
            if (method == "GET" && segments.Length == 2 && Is(segments[0], "firmware"))
            {
                string file;
                lock (Data)
                    file = Data.FindFirmwareFile(segments[1]);
                return file == null
                    ? (404, "Not Found", "text/plain")
                    : (200, file, "text/plain");
            }

            if (!IsAuthorized(request))
                return Error(HttpStatusCode.Unauthorized, "Authorization has been denied for this request.");

            lock (Data)
            {
                if (Match(segments, "api", "olo", "ping") && method == "GET")
                    return Json(new { Content = "OK", StatusCode = 200 });

                if (Match(segments, "api", "v1", "dialogpro", "notification") && method == "GET")
                {
                    var n = Data.Notification;
                    return Json(new
                    {
                        n.IsNotificationActiv,
                        n.MinimumDialogProVersion,
                        CustomMessage = new { n.Title, n.Message, n.Details }
                    });
                }

                if (Match(segments, "api", "v1", "ch17", "artikeln") && method == "GET")
                    return Json(Data.Articles.Values.Select(WithUrls).ToList());

                if (Match(segments, "api", "v1", "ch17", "artikeln", null) && method == "GET")
                {
                    return Data.Articles.TryGetValue(segments[4], out var article)
                        ? Json(WithUrls(article))
                        : KeyNotFound(segments[4]);
                }

                if (Match(segments, "api", "v1", "ch17", "devices", "transactions", null) && method == "GET")
                {
                    return Data.Devices.TryGetValue(segments[5], out var device)
                        ? Json(device.Transactions)
                        : KeyNotFound(segments[5]);
                }

                if (Match(segments, "api", "v1", "ch17", "devices-state", null) && method == "GET")
                {
                    if (!Data.Devices.TryGetValue(segments[4], out var device))
                        return KeyNotFound(segments[4]);
                    return Json(new
                    {
                        IsDeviceInLockedList = device.IsLocked,
                        IsDeviceInResetList = device.IsInResetList,
                        SerialNumber = device.SerialNumber
                    });
                }

                if (Match(segments, "api", "v1", "ch17", "devices", "resets") && method == "GET")
                    return Json(Data.Devices.Values.Where(d => d.IsInResetList).Select(d => new { SerialNummer = d.SerialNumber }).ToList());

                if (Match(segments, "api", "v1", "ch17", "devices", "resets", null) && method == "DELETE")
                {
                    var serial = segments[5];
                    if (!Data.Devices.TryGetValue(serial, out var device) || !device.IsInResetList)
                        return KeyNotFound(serial);
                    device.IsInResetList = false;
                    return Json(new { StatusCode = 200, Content = $"{serial} removed from the reset list" });
                }

                if (Match(segments, "api", "v1", "logs-eintraege") && method == "GET")
                {
                    return Json(Data.LogEntries.Select(e => new
                    {
                        Amount = "1",
                        ArtNr = "",
                        BelegDatum = e.TimeStamp.ToString("yyyy-MM-dd"),
                        KdNr = "",
                        ObjNr = e.Id.ToString(),
                        Operation = e.LogType,
                        ReNr = "",
                        SnNr = "",
                        Status = e.Source,
                        TimeStamp = e.TimeStamp.ToString("yyyy-MM-dd HH:mm"),
                        Vorgang = e.LogText
                    }).ToList());
                }

                if (Match(segments, "api", "v1", "logs-eintraege") && method == "POST")
                {
                    string body;
                    using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                        body = reader.ReadToEnd();
                    var entry = JsonConvert.DeserializeObject<OloLogEntry>(body);
                    if (entry == null || string.IsNullOrEmpty(entry.LogType))
                        return Error(HttpStatusCode.BadRequest, "LogType is required");
                    return (200, Data.AddLogEntry(entry.LogType, entry.LogText, entry.Source).ToString(), "application/json");
                }

                if (Match(segments, "api", "v1", "blueseries", "firmware", null) && method == "GET")
                {
                    if (!Data.BlueSeries.TryGetValue(segments[4], out var firmware))
                        return KeyNotFound(segments[4]);
                    return Json(new
                    {
                        firmware.DeviceName,
                        firmware.DeviceId,
                        firmware.FirmwareVersion,
                        FileNameUrl = BaseUri + "firmware/" + firmware.FileName
                    });
                }
            }

            return Error(HttpStatusCode.NotFound, $"No route for {method} {path}");
        }

        private OloArticle WithUrls(OloArticle article)
        {
            return new OloArticle
            {
                Nummer = article.Nummer,
                InterneVersions = article.InterneVersions.Select(v => new OloInternalVersion
                {
                    ArtikelNumber = v.ArtikelNumber,
                    FileName = v.FileName,
                    FileNameURL = BaseUri + "firmware/" + v.FileName,
                    Update = v.Update,
                    Version = v.Version
                }).ToList()
            };
        }

        private bool IsAuthorized(HttpListenerRequest request)
        {
            var header = request.Headers["Authorization"];
            if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return false;
            string credentials;
            try
            {
                credentials = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
            }
            catch (FormatException)
            {
                return false;
            }
            var colon = credentials.IndexOf(':');
            if (colon <= 0)
                return false;
            if (_userName == null)
                return true;
            return credentials.Substring(0, colon) == _userName && credentials.Substring(colon + 1) == (_password ?? "");
        }

        private static bool Is(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        /// <summary>Matches the path segments; a null pattern segment takes any value.</summary>
        private static bool Match(string[] segments, params string[] pattern)
        {
            if (segments.Length != pattern.Length)
                return false;
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i] != null && !Is(segments[i], pattern[i]))
                    return false;
            }
            return true;
        }

        private static (int status, string body, string contentType) Json(object value)
        {
            return (200, JsonConvert.SerializeObject(value), "application/json");
        }

        private static (int status, string body, string contentType) KeyNotFound(string key)
        {
            return Error(HttpStatusCode.NotFound, $"Key not found: {key}", "System.Collections.Generic.KeyNotFoundException");
        }

        private static (int status, string body, string contentType) Error(HttpStatusCode status, string message, string exception = "")
        {
            var body = JsonConvert.SerializeObject(new Dictionary<string, object>
            {
                { "Error", message },
                { "Exception", exception },
                { "StatusCode", (int)status }
            });
            return ((int)status, body, "application/json");
        }
    }
}
