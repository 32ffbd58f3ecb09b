using System;
using System.Net;

namespace NewsBox
{
    public class DataAccess
    {
        /// <summary>
        /// Raised on the caller's thread with the downloaded text, or string.Empty when the download failed.
        /// </summary>
        public event Action<string> GetStringCompleted;

        public void GetStringFromNet(Uri uri)
        {
            WebClient client = new WebClient();
            client.DownloadStringCompleted += (sender, e) =>
            {
                if (GetStringCompleted != null)
                    GetStringCompleted(e.Error == null ? e.Result : string.Empty);
            };
            client.DownloadStringAsync(uri);
        }
    }
}
