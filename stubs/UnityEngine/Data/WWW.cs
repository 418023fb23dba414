// Stand-in for UnityEngine.WWW: a GET over HttpClient, waited on as a CustomYieldInstruction. Only the
// game's remote launch-data overlay uses it (never while the launch data is local).
using System;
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
            task = Fetch(url);
        }

        public string url { get; }

        public bool isDone => task.IsCompleted;

        public override bool keepWaiting => !isDone;

        public string error => isDone ? failure : null;

        public byte[] bytes => isDone ? data : Array.Empty<byte>();

        public string text => Encoding.UTF8.GetString(bytes);

        // Form encoding as the engine does it (spaces become '+').
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);

        public void Dispose() => cancel.Cancel();

        private async Task Fetch(string address)
        {
            try
            {
                using var response = await client.GetAsync(address, cancel.Token).ConfigureAwait(false);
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
