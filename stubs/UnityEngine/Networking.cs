// Stand-in for UnityEngine.Networking: UnityWebRequest does real HTTP through
// System.Net.Http.HttpClient (and reads file:// URLs). SendWebRequest starts the request in the
// background and returns an AsyncOperation that the player loop polls each frame; it completes on
// the first frame after the response (or the failure) has arrived, and never blocks the loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbDELETE = "DELETE";

        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> responseHeaders;
        CancellationTokenSource cancel;
        bool aborted;
        internal Task<Response> pending;

        internal class Response { public long code; public byte[] body; public Dictionary<string, string> headers; public string error; }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        /// <summary>Seconds; 0 means no timeout.</summary>
        public int timeout { get; set; }
        public Result result { get; private set; } = Result.InProgress;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        /// <summary>Also true as soon as the response has arrived, so a caller may wait on it without the loop.</summary>
        public bool isDone { get { if (!done && pending != null && pending.IsCompleted) Complete(pending.Result); return done; } }
        bool done;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);

        public void SetRequestHeader(string name, string value) => requestHeaders[name] = value;
        public Dictionary<string, string> GetResponseHeaders() => responseHeaders;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (pending != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its original request cannot be modified or sent again");
            cancel = timeout > 0 ? new CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new CancellationTokenSource();
            pending = Send(cancel.Token);
            return new UnityWebRequestAsyncOperation(this);
        }

        async Task<Response> Send(CancellationToken token)
        {
            try
            {
                if (!Uri.TryCreate(url, UriKind.Absolute, out Uri uri)) return new Response { error = "Cannot resolve destination host" };
                if (uri.IsFile)
                {
                    if (!File.Exists(uri.LocalPath)) return new Response { error = "Cannot connect to destination host" };
                    return new Response { code = 200, body = await File.ReadAllBytesAsync(uri.LocalPath, token) };
                }
                using var req = new HttpRequestMessage(new HttpMethod(method), uri);
                if (uploadHandler?.data != null)
                {
                    req.Content = new ByteArrayContent(uploadHandler.data);
                    if (uploadHandler.contentType != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }
                foreach (var h in requestHeaders)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                    {
                        req.Content.Headers.Remove(h.Key);
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                using HttpResponseMessage res = await client.SendAsync(req, token);
                var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var h in res.Headers.Concat(res.Content.Headers)) headers[h.Key] = string.Join(", ", h.Value);
                byte[] body = await res.Content.ReadAsByteArrayAsync(token);
                int code = (int)res.StatusCode;
                return new Response { code = code, body = body, headers = headers, error = code >= 400 ? $"HTTP/1.1 {code} {res.ReasonPhrase}" : null };
            }
            catch (OperationCanceledException) { return new Response { error = aborted ? "Request aborted" : "Request timeout" }; }
            catch (Exception) { return new Response { error = "Cannot connect to destination host" }; }
        }

        // Called on the main thread by the loop once the background request has finished.
        internal void Complete(Response r)
        {
            if (done) return;
            responseCode = r.code;
            responseHeaders = r.headers;
            error = r.error;
            result = r.code == 0 ? Result.ConnectionError : r.code >= 400 ? Result.ProtocolError : Result.Success;
            if (r.body != null && downloadHandler != null)
            {
                try { downloadHandler.Receive(r.body); }
                catch (Exception e) { error = e.Message; result = Result.DataProcessingError; }
            }
            done = true;
        }

        public void Dispose()
        {
            aborted = true;
            cancel?.Cancel();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        internal override void Tick()
        {
            if (isDone || !webRequest.pending.IsCompleted) return;
            webRequest.Complete(webRequest.pending.Result);
            Finish();
        }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        public bool isDone { get; private set; }
        internal virtual void Receive(byte[] bytes) { data = bytes; isDone = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    /// <summary>Makes a placeholder Texture2D from the bytes (its size read from a PNG header).</summary>
    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }
        public DownloadHandlerTexture() { }

        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            if (bytes.Length == 0) return;
            bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
            // Only bytes 1 to 3 of the PNG signature are checked, and any other data, a JPEG among
            // it, gets a Texture2D made with no arguments, so its size is not the image's, while
            // Unity decodes JPEG data as well.
            texture = png ? new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20)) : new Texture2D();
        }

        static int BigEndian(byte[] b, int i) => (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];

        public static Texture2D GetContent(UnityWebRequest www) =>
            www.downloadHandler is DownloadHandlerTexture t ? t.texture : throw new InvalidOperationException("The UnityWebRequest has no DownloadHandlerTexture");
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}
