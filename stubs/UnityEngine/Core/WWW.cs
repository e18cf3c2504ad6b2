// Stand-in for UnityEngine.WWW and UnityEngine.AssetBundle (the Unity engine is not available here).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // An opaque loaded bundle file.
    public class AssetBundle : Object
    {
        internal readonly byte[] m_data;
        internal AssetBundle(byte[] data) { m_data = data; }
    }

    // http(s) URLs load through HttpClient; file:// URLs and plain paths are read from disk.
    // A coroutine that yields it waits until it is done.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();

        readonly Task<(byte[], string)> m_task;
        byte[] m_bytes;
        string m_error;
        bool m_finished;
        AssetBundle m_bundle;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                m_task = Fetch(url);
                return;
            }
            // File and plain-path reads run here, synchronously, so isDone is already true when
            // the constructor returns; in Unity the load always runs in the background.
            try
            {
                string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                m_bytes = File.ReadAllBytes(path);
            }
            catch (Exception e) { m_error = e.Message; }
            m_finished = true;
        }

        static async Task<(byte[], string)> Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await s_http.GetAsync(url).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    return response.IsSuccessStatusCode ? (body, null) : (body, (int)response.StatusCode + " " + response.ReasonPhrase);
                }
            }
            catch (Exception e) { return (null, e.Message); }
        }

        void Finish()
        {
            if (m_finished) return;
            (m_bytes, m_error) = m_task.GetAwaiter().GetResult();
            m_finished = true;
        }

        public string url { get; }
        public bool isDone => m_finished || m_task.IsCompleted;
        public override bool keepWaiting => !isDone;

        public string error { get { Finish(); return m_error; } }
        public byte[] bytes { get { Finish(); return m_bytes ?? new byte[0]; } }
        public string text => Encoding.UTF8.GetString(bytes);

        public AssetBundle assetBundle
        {
            get
            {
                Finish();
                if (m_bundle == null && m_error == null && m_bytes != null) m_bundle = new AssetBundle(m_bytes);
                return m_bundle;
            }
        }

        public void Dispose() { }
    }
}
