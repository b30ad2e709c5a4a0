// Stands in for Amazon S3 as the AWSSDK.S3 client of part 014 calls it: a small S3-compatible server on
// 127.0.0.1 only, path-style addressing (http://127.0.0.1:port/<bucket>/<key>), keeping each bucket as a
// folder and each object as a file in it. Operations: PutObject (plain or aws-chunked body), GetObject,
// HeadObject, DeleteObject, ListObjects (V1 and V2, prefix/marker/delimiter/max-keys), HeadBucket,
// PutBucket (create), DeleteBucket. Requests must be signed (an Authorization header); signatures are not checked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DraveLio.Stubs.S3
{
    public class S3Server
    {
        private static readonly XNamespace S3Ns = "http://s3.amazonaws.com/doc/2006-03-01/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _files = new object();

        /// <summary>Starts the server on http://127.0.0.1:port/, keeping the buckets as folders of
        /// rootFolder (folders already there are buckets); the named buckets are created.</summary>
        public static S3Server Start(int port, string rootFolder, params string[] buckets)
        {
            var server = new S3Server(port, rootFolder);
            foreach (var bucket in buckets ?? new string[0])
                Directory.CreateDirectory(Path.Combine(server.RootFolder, bucket));
            server._listener.Start();
            Task.Run(server.ListenAsync);
            return server;
        }

        private S3Server(int port, string rootFolder)
        {
            Port = port;
            RootFolder = Path.GetFullPath(rootFolder);
            Directory.CreateDirectory(RootFolder);
            ServiceUrl = $"http://127.0.0.1:{port}/";
            _listener.Prefixes.Add(ServiceUrl);
        }

        public int Port { get; }

        /// <summary>For AmazonS3Config.ServiceURL (with ForcePathStyle = true).</summary>
        public string ServiceUrl { get; }

        public string RootFolder { get; }

        /// <summary>The file holding an object; the key is escaped into one file name.</summary>
        public string ObjectFile(string bucket, string key)
        {
            return Path.Combine(RootFolder, bucket, Uri.EscapeDataString(key));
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
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            response.Headers["x-amz-request-id"] = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
            try
            {
                Route(request, response);
            }
            catch (Exception ex)
            {
                TryWriteError(request, response, 500, "InternalError", ex.Message);
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        private void Route(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (string.IsNullOrEmpty(request.Headers["Authorization"]) && string.IsNullOrEmpty(request.QueryString["X-Amz-Signature"]))
            {
                WriteError(request, response, 403, "AccessDenied", "Access Denied");
                return;
            }

            // path-style: /<bucket>[/<key>]; the raw path keeps the key's own escaping
            var rawPath = request.RawUrl.Split('?')[0].TrimStart('/');
            var slash = rawPath.IndexOf('/');
            var bucket = Uri.UnescapeDataString(slash < 0 ? rawPath : rawPath.Substring(0, slash));
            var key = slash < 0 ? "" : Uri.UnescapeDataString(rawPath.Substring(slash + 1));
            var method = request.HttpMethod.ToUpperInvariant();

            if (bucket.Length == 0)
            {
                if (method == "GET")
                    WriteXml(response, ListBuckets());
                else
                    WriteError(request, response, 405, "MethodNotAllowed", "The specified method is not allowed against this resource.");
                return;
            }

            var bucketFolder = Path.Combine(RootFolder, bucket);
            if (key.Length == 0)
            {
                BucketRequest(request, response, method, bucket, bucketFolder);
                return;
            }

            if (!Directory.Exists(bucketFolder))
            {
                WriteError(request, response, 404, "NoSuchBucket", "The specified bucket does not exist.", bucket);
                return;
            }

            var file = ObjectFile(bucket, key);
            switch (method)
            {
                case "PUT":
                    byte[] data = ReadBody(request);
                    lock (_files)
                        File.WriteAllBytes(file, data);
                    response.Headers["ETag"] = ETag(data);
                    response.StatusCode = 200;
                    response.ContentLength64 = 0;
                    break;
                case "GET":
                case "HEAD":
                    byte[] content;
                    DateTime modified;
                    lock (_files)
                    {
                        if (!File.Exists(file))
                        {
                            WriteError(request, response, 404, "NoSuchKey", "The specified key does not exist.", key);
                            return;
                        }
                        content = File.ReadAllBytes(file);
                        modified = File.GetLastWriteTimeUtc(file);
                    }
                    response.StatusCode = 200;
                    response.ContentType = "application/octet-stream";
                    response.Headers["ETag"] = ETag(content);
                    response.Headers["Last-Modified"] = modified.ToString("R", CultureInfo.InvariantCulture);
                    response.Headers["Accept-Ranges"] = "bytes";
                    response.ContentLength64 = content.Length;
                    if (method == "GET")
                        response.OutputStream.Write(content, 0, content.Length);
                    break;
                case "DELETE":
                    lock (_files)
                    {
                        if (File.Exists(file))
                            File.Delete(file);
                    }
                    response.StatusCode = 204;
                    break;
                default:
                    WriteError(request, response, 405, "MethodNotAllowed", "The specified method is not allowed against this resource.");
                    break;
            }
        }

        private void BucketRequest(HttpListenerRequest request, HttpListenerResponse response, string method, string bucket, string bucketFolder)
        {
            switch (method)
            {
                case "PUT":
                    Directory.CreateDirectory(bucketFolder);
                    response.StatusCode = 200;
                    response.Headers["Location"] = "/" + bucket;
                    response.ContentLength64 = 0;
                    return;
                case "DELETE":
                    if (!Directory.Exists(bucketFolder))
                        WriteError(request, response, 404, "NoSuchBucket", "The specified bucket does not exist.", bucket);
                    else if (Directory.EnumerateFiles(bucketFolder).Any())
                        WriteError(request, response, 409, "BucketNotEmpty", "The bucket you tried to delete is not empty.", bucket);
                    else
                    {
                        Directory.Delete(bucketFolder);
                        response.StatusCode = 204;
                    }
                    return;
            }

            if (!Directory.Exists(bucketFolder))
            {
                WriteError(request, response, 404, "NoSuchBucket", "The specified bucket does not exist.", bucket);
                return;
            }

            if (method == "HEAD")
            {
                response.StatusCode = 200;
                response.ContentLength64 = 0;
                return;
            }

            if (method != "GET")
            {
                WriteError(request, response, 405, "MethodNotAllowed", "The specified method is not allowed against this resource.");
                return;
            }

            if (request.QueryString["location"] != null || request.Url.Query.Contains("location"))
            {
                WriteXml(response, new XElement(S3Ns + "LocationConstraint", ""));
                return;
            }

            WriteXml(response, ListObjects(request, bucket, bucketFolder));
        }

        private XElement ListBuckets()
        {
            var buckets = new XElement(S3Ns + "Buckets");
            foreach (var folder in Directory.GetDirectories(RootFolder).OrderBy(f => f, StringComparer.Ordinal))
            {
                buckets.Add(new XElement(S3Ns + "Bucket",
                    new XElement(S3Ns + "Name", Path.GetFileName(folder)),
                    new XElement(S3Ns + "CreationDate", IsoDate(Directory.GetCreationTimeUtc(folder)))));
            }
            return new XElement(S3Ns + "ListAllMyBucketsResult",
                new XElement(S3Ns + "Owner", new XElement(S3Ns + "ID", "local"), new XElement(S3Ns + "DisplayName", "local")),
                buckets);
        }

        private XElement ListObjects(HttpListenerRequest request, string bucket, string bucketFolder)
        {
            var query = request.QueryString;
            bool v2 = query["list-type"] == "2";
            string prefix = query["prefix"] ?? "";
            string delimiter = query["delimiter"] ?? "";
            bool urlEncoding = string.Equals(query["encoding-type"], "url", StringComparison.OrdinalIgnoreCase);
            int maxKeys = int.TryParse(query["max-keys"], out var m) && m >= 0 ? Math.Min(m, 1000) : 1000;
            string after;
            if (v2)
            {
                var token = query["continuation-token"];
                after = !string.IsNullOrEmpty(token)
                    ? Encoding.UTF8.GetString(Convert.FromBase64String(token))
                    : query["start-after"] ?? "";
            }
            else
            {
                after = query["marker"] ?? "";
            }

            List<(string key, FileInfo info)> objects;
            lock (_files)
            {
                objects = new DirectoryInfo(bucketFolder).GetFiles()
                    .Select(f => (key: Uri.UnescapeDataString(f.Name), info: f))
                    .Where(o => o.key.StartsWith(prefix, StringComparison.Ordinal))
                    .OrderBy(o => o.key, StringComparer.Ordinal)
                    .ToList();
            }

            Func<string, string> enc = s => urlEncoding ? Uri.EscapeDataString(s) : s;
            var contents = new List<XElement>();
            var commonPrefixes = new List<string>();
            string lastReturned = null;
            bool truncated = false;

            foreach (var (key, info) in objects)
            {
                if (string.CompareOrdinal(key, after) <= 0)
                    continue;

                string common = null;
                if (delimiter.Length > 0)
                {
                    int at = key.IndexOf(delimiter, prefix.Length, StringComparison.Ordinal);
                    if (at >= 0)
                        common = key.Substring(0, at + delimiter.Length);
                }
                if (common != null && commonPrefixes.Contains(common))
                {
                    lastReturned = key;
                    continue;
                }

                if (contents.Count + commonPrefixes.Count >= maxKeys)
                {
                    truncated = true;
                    break;
                }

                if (common != null)
                {
                    commonPrefixes.Add(common);
                }
                else
                {
                    contents.Add(new XElement(S3Ns + "Contents",
                        new XElement(S3Ns + "Key", enc(key)),
                        new XElement(S3Ns + "LastModified", IsoDate(info.LastWriteTimeUtc)),
                        new XElement(S3Ns + "ETag", ETag(File.ReadAllBytes(info.FullName))),
                        new XElement(S3Ns + "Size", info.Length),
                        new XElement(S3Ns + "StorageClass", "STANDARD")));
                }
                lastReturned = key;
            }

            var result = new XElement(S3Ns + "ListBucketResult",
                new XElement(S3Ns + "Name", bucket),
                new XElement(S3Ns + "Prefix", enc(prefix)));
            if (v2)
            {
                result.Add(new XElement(S3Ns + "KeyCount", contents.Count + commonPrefixes.Count));
                if (query["continuation-token"] != null)
                    result.Add(new XElement(S3Ns + "ContinuationToken", query["continuation-token"]));
                if (query["start-after"] != null)
                    result.Add(new XElement(S3Ns + "StartAfter", enc(query["start-after"])));
            }
            else
            {
                result.Add(new XElement(S3Ns + "Marker", enc(after)));
            }
            result.Add(new XElement(S3Ns + "MaxKeys", maxKeys));
            if (delimiter.Length > 0)
                result.Add(new XElement(S3Ns + "Delimiter", enc(delimiter)));
            if (urlEncoding)
                result.Add(new XElement(S3Ns + "EncodingType", "url"));
            result.Add(new XElement(S3Ns + "IsTruncated", truncated ? "true" : "false"));
            if (truncated && lastReturned != null)
            {
                // given on every truncated page (S3 itself gives it only with a delimiter), so a
                // client paging by NextMarker moves on
                if (v2)
                    result.Add(new XElement(S3Ns + "NextContinuationToken", Convert.ToBase64String(Encoding.UTF8.GetBytes(lastReturned))));
                else
                    result.Add(new XElement(S3Ns + "NextMarker", enc(lastReturned)));
            }
            result.Add(contents);
            foreach (var common in commonPrefixes)
                result.Add(new XElement(S3Ns + "CommonPrefixes", new XElement(S3Ns + "Prefix", enc(common))));
            return result;
        }

        /// <summary>The object's bytes; an aws-chunked body (streaming signature) is taken apart.</summary>
        private static byte[] ReadBody(HttpListenerRequest request)
        {
            byte[] raw;
            using (var buffer = new MemoryStream())
            {
                request.InputStream.CopyTo(buffer);
                raw = buffer.ToArray();
            }

            var sha = request.Headers["x-amz-content-sha256"] ?? "";
            var encoding = request.Headers["Content-Encoding"] ?? "";
            if (!sha.StartsWith("STREAMING-", StringComparison.OrdinalIgnoreCase) && encoding.IndexOf("aws-chunked", StringComparison.OrdinalIgnoreCase) < 0)
                return raw;

            using (var data = new MemoryStream())
            {
                int pos = 0;
                while (pos < raw.Length)
                {
                    int lineEnd = IndexOfCrLf(raw, pos);
                    if (lineEnd < 0)
                        break;
                    var header = Encoding.ASCII.GetString(raw, pos, lineEnd - pos);
                    var sizeText = header.Split(';')[0].Trim();
                    int size = int.Parse(sizeText, NumberStyles.HexNumber);
                    pos = lineEnd + 2;
                    if (size == 0)
                        break;
                    data.Write(raw, pos, size);
                    pos += size + 2;
                }
                return data.ToArray();
            }
        }

        private static int IndexOfCrLf(byte[] raw, int start)
        {
            for (int i = start; i < raw.Length - 1; i++)
            {
                if (raw[i] == '\r' && raw[i + 1] == '\n')
                    return i;
            }
            return -1;
        }

        private static string ETag(byte[] data)
        {
            using (var md5 = MD5.Create())
                return "\"" + BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant() + "\"";
        }

        private static string IsoDate(DateTime utc)
        {
            return utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        private static void WriteXml(HttpListenerResponse response, XElement body)
        {
            var bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + body.ToString(SaveOptions.DisableFormatting));
            response.StatusCode = 200;
            response.ContentType = "application/xml";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteError(HttpListenerRequest request, HttpListenerResponse response, int status, string code, string message, string resource = null)
        {
            response.StatusCode = status;
            if (request.HttpMethod.Equals("HEAD", StringComparison.OrdinalIgnoreCase))
            {
                response.ContentLength64 = 0;
                return;
            }
            var error = new XElement("Error", new XElement("Code", code), new XElement("Message", message));
            if (resource != null)
                error.Add(new XElement(code == "NoSuchKey" ? "Key" : "BucketName", resource));
            error.Add(new XElement("RequestId", response.Headers["x-amz-request-id"]));
            var bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + error.ToString(SaveOptions.DisableFormatting));
            response.ContentType = "application/xml";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static void TryWriteError(HttpListenerRequest request, HttpListenerResponse response, int status, string code, string message)
        {
            try
            {
                WriteError(request, response, status, code, message);
            }
            catch (Exception)
            {
            }
        }
    }
}
