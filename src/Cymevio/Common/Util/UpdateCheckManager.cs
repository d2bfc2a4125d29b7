using System;
using System.Net;

namespace Cymevio.Common.Util
{
    /// <summary>
    /// Asks the update address for the newest version (the first line of its answer) and tells
    /// whether it is newer than the running one. An address that can't be reached, or an answer
    /// that is not a version, tells nothing.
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
            string answer;
            try
            {
                using (WebClient client = new WebClient())
                    answer = client.DownloadString(url);
            }
            catch (WebException)
            {
                return;
            }
            Version newest;
            if (!Version.TryParse(answer.Split('\n')[0].Trim(), out newest))
                return;
            if (OnUpdate != null)
                OnUpdate(current, newest, newest > current);
        }

        public void Dispose()
        {
        }
    }
}
