// Stand-in for Unity's UnityEngine.Networking: not Unity's code. SendWebRequest makes a real HTTP GET
// in the background; the coroutine that yields it waits until it is done.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient s_client = new HttpClient();
        private readonly string m_url;

        public UnityWebRequest(string url)
        {
            m_url = url;
        }

        public DownloadHandler downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public AsyncOperation SendWebRequest()
        {
            return new AsyncOperation { m_task = Task.Run(Get) };
        }

        private async Task Get()
        {
            try
            {
                HttpResponseMessage response = await s_client.GetAsync(m_url);
                byte[] data = await response.Content.ReadAsByteArrayAsync();
                isHttpError = !response.IsSuccessStatusCode;
                downloadHandler.m_data = isHttpError ? null : data;
            }
            catch (HttpRequestException)
            {
                isNetworkError = true;
            }
        }

        /// <summary>Nothing native is held here, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }

    public class DownloadHandler
    {
        internal byte[] m_data;
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        public DownloadHandlerTexture(bool readable)
        {
        }

        /// <summary>A texture of the downloaded bytes; a failed download has none to give.</summary>
        public Texture2D texture
        {
            get
            {
                if (m_data == null)
                {
                    throw new InvalidOperationException("The download gave no texture data.");
                }
                return new Texture2D { m_data = m_data };
            }
        }
    }
}
