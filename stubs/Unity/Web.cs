// Stand-in for Unity's WWW (UnityEngine): really fetches file:// from disk and http(s):// with HttpClient.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient http = new HttpClient();
        readonly Task<byte[]> fetch;

        public WWW(string url)
        {
            this.url = url;
            fetch = Fetch(url);
        }

        // A file is read at once; a web request runs in the background until isDone.
        static Task<byte[]> Fetch(string url)
        {
            try
            {
                if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                    return Task.FromResult(File.ReadAllBytes(new Uri(url).LocalPath));
                return http.GetByteArrayAsync(url);
            }
            catch (Exception e) { return Task.FromException<byte[]>(e); }
        }

        public string url { get; }
        public bool isDone { get { return fetch.IsCompleted; } }
        public string error
        {
            get
            {
                if (!fetch.IsCompleted || fetch.IsCompletedSuccessfully) return null;
                return fetch.IsCanceled ? "Request timeout" : fetch.Exception.GetBaseException().Message;
            }
        }
        public byte[] bytes { get { return fetch.IsCompletedSuccessfully ? fetch.Result : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        // A new texture of the size in the PNG header; other data gives Unity's 8x8 error texture.
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                bool png = b.Length >= 24 && b[0] == 137 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G' && Encoding.ASCII.GetString(b, 12, 4) == "IHDR";
                if (!png) return new Texture2D(8, 8);
                return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(b.AsSpan(20)));
            }
        }
    }
}
