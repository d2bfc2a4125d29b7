using System;
using System.IO;
using Xunit;

// Project files share BIProjectManager.CurrentProjectFile and the settings share the process
// environment, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cymevio.Tests
{
    /// <summary>
    /// Gives each test a new folder and removes it afterwards.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "cymevio-tests-" + Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(Dir);
        }

        protected string FileWith(string name, string content)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, content);
            return path;
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }
    }
}
