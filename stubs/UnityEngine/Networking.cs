// Stand-in for the engine's web requests (UnityEngine.WWW, WWWForm, UnityEngine.Networking): real
// HTTP through HttpClient; the request's operation is done when the reply or the error is in.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
    }

    /// <summary>Posts its data when made; a coroutine that yields it waits for the reply.</summary>
    public class WWW : CustomYieldInstruction
    {
        readonly Task<HttpReply> reply;
        public WWW(string url, byte[] postData) { reply = HttpReply.Send(url, "POST", new ByteArrayContent(postData)); }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var body = new ByteArrayContent(postData);
            foreach (var h in headers) body.Headers.TryAddWithoutValidation(h.Key, h.Value);
            reply = HttpReply.Send(url, "POST", body);
        }
        public override bool keepWaiting { get { return !reply.IsCompleted; } }
        public bool isDone { get { return reply.IsCompleted; } }
        public string error { get { return isDone ? reply.Result.error : null; } }
        public string text { get { return isDone ? reply.Result.text : ""; } }
        public byte[] bytes { get { return isDone ? reply.Result.data : null; } }
        /// <summary>Form encoding: a space becomes '+'.</summary>
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
    }

    namespace Networking
    {
        internal class HttpReply
        {
            /// <summary>
            /// Every request made through this class times out after 10 seconds, whereas a
            /// UnityWebRequest's timeout defaults to 0, meaning no timeout.
            /// </summary>
            static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
            public string error, text = "";
            public byte[] data;
            public long code;

            /// <summary>A failure to reach the server comes back as the error; an HTTP status does not.</summary>
            public static async Task<HttpReply> Send(string url, string method, HttpContent body)
            {
                var r = new HttpReply();
                try
                {
                    using (var msg = new HttpRequestMessage(new HttpMethod(method), url) { Content = body })
                    using (var res = await client.SendAsync(msg).ConfigureAwait(false))
                    {
                        r.code = (long)res.StatusCode;
                        r.data = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        r.text = System.Text.Encoding.UTF8.GetString(r.data);
                    }
                }
                catch (Exception e) { r.error = e.InnerException?.Message ?? e.Message; }
                return r;
            }
        }

        public class UploadHandler
        {
            internal byte[] data;
        }
        public class UploadHandlerRaw : UploadHandler
        {
            public UploadHandlerRaw(byte[] data) { this.data = data; }
        }
        public class DownloadHandler
        {
            public byte[] data { get; internal set; }
            public string text { get; internal set; }
        }
        public class DownloadHandlerBuffer : DownloadHandler { }

        public class UnityWebRequestAsyncOperation : AsyncOperation { }

        public class UnityWebRequest
        {
            readonly string url, method;
            HttpContent content;
            public UploadHandler uploadHandler;
            public DownloadHandler downloadHandler;
            public string error { get; private set; }
            public bool isError { get { return error != null; } }
            public long responseCode { get; private set; }

            public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

            /// <summary>The form goes as application/x-www-form-urlencoded, with a download buffer.</summary>
            public static UnityWebRequest Post(string uri, WWWForm formData)
            {
                return new UnityWebRequest(uri, "POST") { content = new FormUrlEncodedContent(formData.fields), downloadHandler = new DownloadHandlerBuffer() };
            }

            public UnityWebRequestAsyncOperation Send()
            {
                var body = content ?? (uploadHandler != null ? new ByteArrayContent(uploadHandler.data) : null);
                var task = HttpReply.Send(url, method, body);
                var op = new UnityWebRequestAsyncOperation();
                // error, responseCode and the download handler's data stay unset until this check
                // runs after the task has completed; Unity fills them in as the request finishes.
                op.check = () =>
                {
                    if (!task.IsCompleted) return false;
                    error = task.Result.error;
                    responseCode = task.Result.code;
                    if (downloadHandler != null) { downloadHandler.data = task.Result.data; downloadHandler.text = task.Result.text; }
                    return true;
                };
                return op;
            }
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// The class is empty, so none of Unity's NavMeshAgent members, such as destination or speed,
    /// exist here.
    /// </summary>
    public class NavMeshAgent : Behaviour { }
}
