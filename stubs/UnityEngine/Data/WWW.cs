// Stand-in for UnityEngine.WWW: a GET, or a POST with headers, over HttpClient, waited on as a
// CustomYieldInstruction. The game's remote launch-data overlay (never while the launch data is
// local) and the clear-data request use it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private readonly Task task;
        private byte[] data = Array.Empty<byte>();
        private string failure;

        public WWW(string url)
        {
            this.url = url;
            task = Fetch(new HttpRequestMessage(HttpMethod.Get, url));
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(postData) };
            foreach (KeyValuePair<string, string> header in headers)
            {
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            task = Fetch(request);
        }

        public string url { get; }

        public bool isDone => task.IsCompleted;

        // Frames here take no real time, so a poll gives the request up to 10 s to finish.
        public override bool keepWaiting => !task.Wait(10000);

        public string error => isDone ? failure : null;

        public byte[] bytes => isDone ? data : Array.Empty<byte>();

        public string text => Encoding.UTF8.GetString(bytes);

        // Form encoding as the engine does it (spaces become '+').
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        public void Dispose() => cancel.Cancel();

        private async Task Fetch(HttpRequestMessage request)
        {
            try
            {
                using var response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false);
                data = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    failure = $"{(int)response.StatusCode} {response.ReasonPhrase}";
                }
            }
            catch (Exception e)
            {
                failure = e is OperationCanceledException ? "Aborted" : e.Message;
            }
        }
    }
}
