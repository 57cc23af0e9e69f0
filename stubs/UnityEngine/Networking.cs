// Part of the stand-in for the Unity engine (UnityEngine): networking. UnityEngine.Networking
// (UnityWebRequest with its download and upload handlers) does real HTTP through one shared
// HttpClient and reads file:// URLs and plain paths from disk; UnityEngine.WWW is the legacy wrapper
// over a UnityWebRequest, and UnityEngine.WWWForm builds a real form body. Every transfer runs as a
// task handed to Engine.Track, so it ends within one frame of simulated time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbPOST = "POST";

        static readonly HttpClient client = CreateClient();

        static readonly string[] systemHeaders =
        {
            "accept-charset", "access-control-request-headers", "access-control-request-method", "connection",
            "content-length", "date", "dnt", "expect", "host", "keep-alive", "origin", "referer", "te", "trailer",
            "transfer-encoding", "upgrade", "via", "x-unity-version"
        };

        readonly string url;
        readonly string method;
        readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly CancellationTokenSource abortSource = new CancellationTokenSource();
        Task transfer;
        UnityWebRequestAsyncOperation operation;
        volatile bool done;

        internal ulong downloadedBytes;
        internal string reasonPhrase;

        public UnityWebRequest(string url)
            : this(url, "GET")
        {
        }

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
            responseCode = -1;
        }

        public int timeout { get; set; }

        public UploadHandler uploadHandler { get; set; }

        public DownloadHandler downloadHandler { get; set; }

        public long responseCode { get; private set; }

        public string error { get; private set; }

        public bool isNetworkError { get; private set; }

        public bool isHttpError
        {
            get { return !isNetworkError && responseCode >= 400; }
        }

        public bool isDone
        {
            get { return done; }
        }

        internal string requestUrl
        {
            get { return url; }
        }

        public static UnityWebRequest Get(string uri)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerBuffer();
            return request;
        }

        public static string EscapeURL(string s)
        {
            if (s == null)
            {
                return null;
            }
            if (s.Length == 0)
            {
                return "";
            }
            byte[] encoded = WWWTranscoder.URLEncode(Encoding.UTF8.GetBytes(s));
            return Encoding.UTF8.GetString(encoded);
        }

        public void SetRequestHeader(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot set a Request Header with a null or empty name");
            }
            if (value == null)
            {
                throw new ArgumentException("Cannot set a Request header with a null");
            }
            // Only the names on this list are refused here. Unity also rejects header names and
            // values that contain illegal characters, but this stub stores any other name and
            // value without checking them.
            if (Array.IndexOf(systemHeaders, name.ToLowerInvariant()) >= 0)
            {
                throw new ArgumentException("Cannot set Request Header " + name + " - name contains illegal characters or is not user-overridable");
            }
            if (transfer != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot modify headers");
            }
            requestHeaders[name] = value;
        }

        public UnityWebRequestAsyncOperation Send()
        {
            return SendWebRequest();
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (transfer != null)
            {
                throw new InvalidOperationException("UnityWebRequest has already been sent; cannot begin sending the request again");
            }
            operation = new UnityWebRequestAsyncOperation(this);
            CancellationToken abortToken = abortSource.Token;
            transfer = Task.Run(() => RunAsync(abortToken));
            Engine.Track(transfer);
            return operation;
        }

        public void Dispose()
        {
            if (transfer != null && !done)
            {
                abortSource.Cancel();
            }
        }

        /// <summary>Blocks the calling thread until a sent request ends (WWW does so for local files).</summary>
        internal void WaitUntilDone()
        {
            if (transfer != null)
            {
                transfer.Wait();
            }
        }

        internal static bool IsFileUrl(string url, out string path)
        {
            path = null;
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                path = url.Substring("file://".Length);
                return true;
            }
            if (url.IndexOf("://", StringComparison.Ordinal) < 0)
            {
                path = url;
                return true;
            }
            return false;
        }

        async Task RunAsync(CancellationToken abortToken)
        {
            try
            {
                string path;
                if (IsFileUrl(url, out path))
                {
                    await ReadFileAsync(path, abortToken).ConfigureAwait(false);
                }
                else
                {
                    await SendHttpAsync(abortToken).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                FailNetwork("Unknown Error");
            }
            finally
            {
                done = true;
                Engine.Post(operation.SetDone);
            }
        }

        async Task ReadFileAsync(string path, CancellationToken abortToken)
        {
            byte[] bytes;
            try
            {
                bytes = await File.ReadAllBytesAsync(path, abortToken).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                FailNetwork("Request aborted");
                return;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                FailNetwork("Cannot connect to destination host");
                return;
            }
            responseCode = 0;
            Receive(bytes);
        }

        async Task SendHttpAsync(CancellationToken abortToken)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                FailNetwork("Malformed URL");
                return;
            }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                FailNetwork("Unsupported Protocol");
                return;
            }

            using (CancellationTokenSource limit = CancellationTokenSource.CreateLinkedTokenSource(abortToken))
            using (HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), uri))
            {
                if (timeout > 0)
                {
                    limit.CancelAfter(TimeSpan.FromSeconds(timeout));
                }
                byte[] body = uploadHandler != null ? uploadHandler.payload : null;
                if (body != null)
                {
                    message.Content = new ByteArrayContent(body);
                }
                foreach (KeyValuePair<string, string> header in requestHeaders)
                {
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                    {
                        message.Content.Headers.Remove(header.Key);
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                if (message.Content != null && message.Content.Headers.ContentType == null)
                {
                    message.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType);
                }

                try
                {
                    using (HttpResponseMessage response = await client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, limit.Token).ConfigureAwait(false))
                    {
                        byte[] bytes = await response.Content.ReadAsByteArrayAsync(limit.Token).ConfigureAwait(false);
                        int code = (int)response.StatusCode;
                        reasonPhrase = string.IsNullOrEmpty(response.ReasonPhrase) ? StatusText(response.StatusCode) : response.ReasonPhrase;
                        responseCode = code;
                        Receive(bytes);
                        if (code >= 400)
                        {
                            error = "HTTP/" + response.Version.Major + "." + response.Version.Minor + " " + code + " " + reasonPhrase;
                        }
                    }
                }
                catch (OperationCanceledException)
                {
                    FailNetwork(abortToken.IsCancellationRequested ? "Request aborted" : "Request timeout");
                }
                catch (HttpRequestException e)
                {
                    FailNetwork(TransportError(e.HttpRequestError));
                }
                catch (IOException)
                {
                    FailNetwork("Failed to receive data");
                }
            }
        }

        void Receive(byte[] bytes)
        {
            downloadedBytes = (ulong)bytes.Length;
            if (downloadHandler != null)
            {
                downloadHandler.ReceiveData(bytes);
            }
        }

        void FailNetwork(string message)
        {
            responseCode = 0;
            isNetworkError = true;
            error = message;
        }

        static string TransportError(HttpRequestError kind)
        {
            switch (kind)
            {
                case HttpRequestError.NameResolutionError:
                    return "Cannot resolve destination host";
                case HttpRequestError.SecureConnectionError:
                    return "Unable to complete SSL connection";
                case HttpRequestError.ResponseEnded:
                case HttpRequestError.InvalidResponse:
                    return "Failed to receive data";
                default:
                    return "Cannot connect to destination host";
            }
        }

        /// <summary>"NotFound" becomes "Not Found", for responses that carry no reason phrase (HTTP/2).</summary>
        static string StatusText(HttpStatusCode status)
        {
            string name = status.ToString();
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]))
                {
                    text.Append(' ');
                }
                text.Append(name[i]);
            }
            return text.ToString();
        }

        static HttpClient CreateClient()
        {
            SocketsHttpHandler handler = new SocketsHttpHandler();
            handler.AllowAutoRedirect = true;
            handler.MaxAutomaticRedirections = 32;
            handler.UseCookies = false;
            handler.AutomaticDecompression = DecompressionMethods.All;
            handler.RequestHeaderEncodingSelector = (name, message) => Encoding.UTF8;
            HttpClient httpClient = new HttpClient(handler);
            httpClient.Timeout = Timeout.InfiniteTimeSpan;
            return httpClient;
        }
    }

    /// <summary>What SendWebRequest returns: done as soon as the request has stored its result.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        readonly UnityWebRequest request;

        internal UnityWebRequestAsyncOperation(UnityWebRequest request)
        {
            this.request = request;
        }

        public override bool isDone
        {
            get { return request.isDone; }
        }

        public override float progress
        {
            get { return request.isDone ? 1f : 0f; }
        }
    }

    public class DownloadHandler
    {
        internal byte[] bytes;

        internal DownloadHandler()
        {
        }

        public byte[] data
        {
            get { return bytes; }
        }

        public string text
        {
            get { return bytes == null || bytes.Length == 0 ? "" : Encoding.UTF8.GetString(bytes); }
        }

        internal void ReceiveData(byte[] received)
        {
            bytes = received;
        }

        internal static T GetCheckedDownloader<T>(UnityWebRequest www) where T : DownloadHandler
        {
            if (www == null)
            {
                throw new NullReferenceException("Cannot get content from a null UnityWebRequest object");
            }
            if (!www.isDone)
            {
                throw new InvalidOperationException("Cannot get content from an unfinished UnityWebRequest object");
            }
            if (www.isNetworkError)
            {
                throw new InvalidOperationException(www.error);
            }
            return (T)www.downloadHandler;
        }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public DownloadHandlerBuffer()
        {
        }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D decoded;

        /// <summary>
        /// The readable argument is ignored here. In Unity it decides whether the pixels of the
        /// downloaded texture stay readable from script.
        /// </summary>
        public DownloadHandlerTexture(bool readable)
        {
        }

        /// <summary>The downloaded image, decoded on first use (a blank 2x2 when the bytes are no image).</summary>
        public Texture2D texture
        {
            get
            {
                if (decoded == null && bytes != null)
                {
                    decoded = new Texture2D(2, 2);
                    decoded.LoadImage(bytes);
                }
                return decoded;
            }
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            return GetCheckedDownloader<DownloadHandlerTexture>(www).texture;
        }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly string url;
        AudioClip clip;

        /// <summary>
        /// The audioType argument is ignored in this stub, whereas Unity uses it to decode the
        /// download as that audio format.
        /// </summary>
        internal DownloadHandlerAudioClip(string url, AudioType audioType)
        {
            this.url = url;
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            DownloadHandlerAudioClip handler = GetCheckedDownloader<DownloadHandlerAudioClip>(www);
            if (handler.clip == null && handler.bytes != null)
            {
                // The downloaded bytes are never decoded here. The clip only carries the URL as
                // its name, unlike Unity, whose GetContent returns a clip decoded from the
                // download.
                handler.clip = new AudioClip();
                handler.clip.name = handler.url;
            }
            return handler.clip;
        }
    }

    public class UploadHandler
    {
        internal byte[] payload;
        internal string contentType = "application/octet-stream";

        internal UploadHandler()
        {
        }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data)
        {
            payload = data;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerTexture(true);
            return request;
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            UnityWebRequest request = new UnityWebRequest(uri, "GET");
            request.downloadHandler = new DownloadHandlerAudioClip(uri, audioType);
            return request;
        }
    }
}

namespace UnityEngine
{
    public enum AudioType
    {
        UNKNOWN = 0,
        ACC = 1,
        AIFF = 2,
        IT = 10,
        MOD = 12,
        MPEG = 13,
        OGGVORBIS = 14,
        S3M = 17,
        WAV = 20,
        XM = 21,
        XMA = 22,
        VAG = 23,
        AUDIOQUEUE = 24
    }

    /// <summary>The legacy download: a GET UnityWebRequest sent at once, waited on by yielding it.</summary>
    public class WWW : CustomYieldInstruction
    {
        readonly UnityWebRequest request;

        public WWW(string url)
        {
            request = UnityWebRequest.Get(url);
            request.SendWebRequest();
        }

        public override bool keepWaiting
        {
            get { return !request.isDone; }
        }

        public bool isDone
        {
            get { return request.isDone; }
        }

        public string error
        {
            get
            {
                if (!request.isDone)
                {
                    return null;
                }
                if (request.isNetworkError)
                {
                    return request.error;
                }
                if (request.responseCode >= 400)
                {
                    return request.responseCode + " " + request.reasonPhrase;
                }
                return null;
            }
        }

        public string text
        {
            get
            {
                if (!WaitUntilDoneIfPossible() || request.isNetworkError)
                {
                    return "";
                }
                return request.downloadHandler.text;
            }
        }

        /// <summary>A new Texture2D from the downloaded bytes at each call, as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                if (!WaitUntilDoneIfPossible())
                {
                    return new Texture2D(2, 2);
                }
                if (request.isNetworkError)
                {
                    return null;
                }
                Texture2D result = new Texture2D(2, 2);
                result.LoadImage(request.downloadHandler.data);
                return result;
            }
        }

        public int bytesDownloaded
        {
            get { return (int)request.downloadedBytes; }
        }

        /// <summary>A local file is waited for; a download still running is an error, as in Unity.</summary>
        bool WaitUntilDoneIfPossible()
        {
            if (request.isDone)
            {
                return true;
            }
            string path;
            if (UnityWebRequest.IsFileUrl(request.requestUrl, out path))
            {
                request.WaitUntilDone();
                return true;
            }
            Debug.LogError("You are trying to load data from a www stream which has not completed the download yet.\nYou need to yield the download or wait until isDone returns true.");
            return false;
        }
    }

    /// <summary>Form fields sent as application/x-www-form-urlencoded, the way Unity encodes them.</summary>
    public class WWWForm
    {
        readonly List<string> fieldNames = new List<string>();
        readonly List<byte[]> formData = new List<byte[]>();

        public void AddField(string fieldName, string value)
        {
            fieldNames.Add(fieldName);
            formData.Add(Encoding.UTF8.GetBytes(value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result["Content-Type"] = "application/x-www-form-urlencoded";
                return result;
            }
        }

        public byte[] data
        {
            get
            {
                using (MemoryStream body = new MemoryStream())
                {
                    for (int i = 0; i < formData.Count; i++)
                    {
                        if (i > 0)
                        {
                            body.WriteByte((byte)'&');
                        }
                        byte[] name = WWWTranscoder.DataEncode(Encoding.UTF8.GetBytes(fieldNames[i]));
                        byte[] value = WWWTranscoder.DataEncode(formData[i]);
                        body.Write(name, 0, name.Length);
                        body.WriteByte((byte)'=');
                        body.Write(value, 0, value.Length);
                    }
                    return body.ToArray();
                }
            }
        }
    }

    /// <summary>Unity's percent-encoding: lower-case hex, space as "+" in URLs and "%20" in form data.</summary>
    internal static class WWWTranscoder
    {
        static readonly byte[] urlForbidden = Encoding.ASCII.GetBytes("@&;:<>=?\"'/\\!#%+$,{}|^[]`");
        static readonly byte[] urlSpace = Encoding.ASCII.GetBytes("+");
        static readonly byte[] dataSpace = Encoding.ASCII.GetBytes("%20");
        const string hexChars = "0123456789abcdef";

        public static byte[] URLEncode(byte[] toEncode)
        {
            return Encode(toEncode, urlSpace);
        }

        public static byte[] DataEncode(byte[] toEncode)
        {
            return Encode(toEncode, dataSpace);
        }

        static byte[] Encode(byte[] input, byte[] space)
        {
            using (MemoryStream output = new MemoryStream(input.Length * 2))
            {
                foreach (byte b in input)
                {
                    if (b == 32)
                    {
                        output.Write(space, 0, space.Length);
                    }
                    else if (b < 32 || b > 126 || Array.IndexOf(urlForbidden, b) >= 0)
                    {
                        output.WriteByte((byte)'%');
                        output.WriteByte((byte)hexChars[b >> 4]);
                        output.WriteByte((byte)hexChars[b & 15]);
                    }
                    else
                    {
                        output.WriteByte(b);
                    }
                }
                return output.ToArray();
            }
        }
    }
}
