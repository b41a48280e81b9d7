// Stand-in for Unity's engine API: WWW and WWWForm, doing real HTTP through HttpClient (default proxy, so HTTP_PROXY applies; loopback goes direct) and file reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { Proxy = new LoopbackDirect() });
        public static readonly List<WWW> Requests = new List<WWW>();
        readonly Task<(byte[] body, string error, Dictionary<string, string> headers)> task;
        Texture2D tex;

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            this.postData = postData;
            // Every request is also kept in this static list, which Unity's WWW does not have.
            Requests.Add(this);
            task = Fetch(url, postData, headers ?? new Dictionary<string, string>());
        }

        public string url { get; }
        public byte[] postData { get; }

        static async Task<(byte[], string, Dictionary<string, string>)> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var responseHeaders = new Dictionary<string, string>();
            try
            {
                var uri = new Uri(url);
                if (uri.IsFile) return (File.ReadAllBytes(uri.LocalPath), null, responseHeaders);
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", headers.TryGetValue("Content-Type", out var type) ? type : "application/x-www-form-urlencoded");
                }
                foreach (var h in headers.Where(h => h.Key != "Content-Type")) request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                using (var response = await client.SendAsync(request).ConfigureAwait(false))
                {
                    var body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    responseHeaders["STATUS"] = "HTTP/" + response.Version + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                    foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                    return (body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase, responseHeaders);
                }
            }
            catch (Exception e) { return (new byte[0], (e.InnerException ?? e).Message, responseHeaders); }
        }

        (byte[] body, string error, Dictionary<string, string> headers) Result
        {
            get { return task.Wait(TimeSpan.FromSeconds(30)) ? task.Result : (new byte[0], "Request timeout", new Dictionary<string, string>()); }
        }
        /// <summary>
        /// Reading any result blocks the caller for up to 30 seconds and then gives "Request
        /// timeout"; body is never null, so keepWaiting is false once that wait ends, whereas
        /// Unity's WWW never blocks and keeps waiting until the download finishes.
        /// </summary>
        public override bool keepWaiting { get { return Result.body == null; } }
        public string error { get { return Result.error; } }
        public byte[] bytes { get { return Result.body; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Dictionary<string, string> responseHeaders { get { return Result.headers; } }
        public Texture2D texture { get { if (tex == null) { tex = new Texture2D(2, 2) { name = url }; tex.LoadImage(bytes); } return tex; } }
        /// <summary>
        /// Returns an empty bundle named after the URL without reading the downloaded bytes, while
        /// Unity loads the bundle from that data.
        /// </summary>
        public AssetBundle assetBundle { get { return error == null ? new AssetBundle { name = url } : null; } }
        public void Dispose() { }
        public static string EscapeURL(string s) { return HttpUtility.UrlEncode(s, Encoding.UTF8); }
        public static string UnEscapeURL(string s) { return HttpUtility.UrlDecode(s, Encoding.UTF8); }
    }

    class LoopbackDirect : System.Net.IWebProxy
    {
        public System.Net.ICredentials Credentials { get; set; }
        public Uri GetProxy(Uri destination) { return HttpClient.DefaultProxy.GetProxy(destination); }
        public bool IsBypassed(Uri host) { return host.IsLoopback || HttpClient.DefaultProxy.IsBypassed(host); }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();
        public void AddField(string fieldName, string value) { fields.Add(WWW.EscapeURL(fieldName) + "=" + WWW.EscapeURL(value ?? "")); }
        public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); } }
    }
}
