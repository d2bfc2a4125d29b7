using System;
using System.IO;

namespace Cymevio.Common.IO
{
    /// <summary>
    /// A new empty temporary file; Dispose deletes it.
    /// </summary>
    public class TempFile : IDisposable
    {
        private string path = System.IO.Path.GetTempFileName();

        public string Path
        {
            get { return path; }
        }

        public void Dispose()
        {
            File.Delete(path);
        }
    }
}
