using System;
using System.Net;

namespace Cymevio.Common.Util
{
    /// <summary>
    /// Asks the update address for the newest version (the first line of its answer) and tells
    /// whether it is newer than the running one. An address that can't be reached tells nothing.
    /// </summary>
    public class UpdateCheckManager : IDisposable
    {
        /// <summary>
        /// Where the program asks.
        /// </summary>
        public const string UpdateUrl = "http://www.bi-suite.example/update/";

        public delegate void UpdateEvent(Version currentVer, Version newVer, bool update);

        public event UpdateEvent OnUpdate;

        public void CheckForUpdate(string url, Version current)
        {
            Version newest;
            try
            {
                using (WebClient client = new WebClient())
                    newest = Version.Parse(client.DownloadString(url).Split('\n')[0].Trim());
            }
            catch (WebException)
            {
                return;
            }
            if (OnUpdate != null)
                OnUpdate(current, newest, newest > current);
        }

        public void Dispose()
        {
        }
    }
}
