// Stand-in for Unity's web request module (UnityEngine.Networking and WWWForm). It is not Unity's code.
// There is no network here and no server of the product's: a request never opens a connection; sent, it
// completes on the next frame with a connection error, response code 0 and an empty body.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    /// <summary>Form fields, encoded as application/x-www-form-urlencoded.</summary>
    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
            => fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));

        internal byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields));
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError }

        // The text every request fails with: nothing here can reach a host.
        const string NoNetworkError = "Cannot connect to destination host";

        readonly string url;
        readonly string method;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        UnityWebRequestAsyncOperation operation;
        bool disposed;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool isDone => operation != null && operation.isDone;
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerBuffer(), null);

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var request = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }

        public static UnityWebRequest PostWwwForm(string uri, string form)
        {
            var request = new UnityWebRequest(uri, "POST", new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(form ?? "")));
            request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return request;
        }

        public void SetRequestHeader(string name, string value)
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its request headers cannot be altered");
            headers[name] = value;
        }

        /// <summary>Sends the request: it fails on the next frame, as no host can be reached from here.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (operation != null) throw new InvalidOperationException("UnityWebRequest has already been sent. You cannot send it again.");
            operation = new UnityWebRequestAsyncOperation();
            int sentFrame = Time.frameCount;
            Action hook = null;
            hook = () =>
            {
                if (Time.frameCount <= sentFrame && !disposed) return;
                StandIn.Host.frameHooks.Remove(hook);
                if (disposed) return;
                result = Result.ConnectionError;
                error = NoNetworkError;
                responseCode = 0;
                operation.Complete();
            };
            StandIn.Host.frameHooks.Add(hook);
            return operation;
        }

        public void Dispose() => disposed = true;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() { isDone = false; }
    }

    public class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, "GET", new DownloadHandlerTexture(), null);
    }

    public class DownloadHandler
    {
        /// <summary>The bytes received; none ever arrive here.</summary>
        protected byte[] received = new byte[0];

        public string text => Encoding.UTF8.GetString(received);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>The image received, decoded; it stays null, as nothing arrives here.</summary>
        public Texture2D texture { get; private set; }
    }

    public class UploadHandler
    {
        internal readonly byte[] data;
        protected UploadHandler(byte[] data) { this.data = data ?? new byte[0]; }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) : base(data) { }
    }
}
