/*
 * Writes text to a file as UTF-8 with a byte order mark, replacing any earlier file.
 */
using System.IO;
using System.Text;

namespace Cymevio.Common.IO
{
    public static class FileUtility
    {
        public static void SaveFile(string path, string text)
        {
            File.WriteAllText(path, text, Encoding.UTF8);
        }
    }
}
