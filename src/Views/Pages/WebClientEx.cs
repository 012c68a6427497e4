/*
 * A WebClient whose requests, once AddRange has been called, ask the server for the byte range
 * PreviousProgress to TotalProgress. Until then, requests use a 20-second timeout.
 */
using System;
using System.Net;

namespace windows_podutility.Views.Pages
{
    public class WebClientEx : WebClient
    {
        /// <summary>
        /// Once set by AddRange, this stays true for every later request made by this instance.
        /// </summary>
        private bool IsRange = false;
        public long PreviousProgress = 0;
        public long TotalProgress = 0;

        public void AddRange(long _PreviousProgress, long _TotalProgress)
        {
            PreviousProgress = _PreviousProgress;
            TotalProgress = _TotalProgress;
            IsRange = true;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            if (IsRange)
            {
                
                HttpWebRequest request = (HttpWebRequest)base.GetWebRequest(uri);
                // HTTP byte ranges include both ends, so 100 and 199 request 100 bytes. The cast
                // requires an HTTP or HTTPS URI.
                request.AddRange(PreviousProgress, TotalProgress);
                return request;
            }
            // default behaviour
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 20 * 1000;
            return w;
        }
    }
}
