using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cymevio.Common.Drawing
{
    public static class ImageUtility
    {
        public static byte[] BitmapToArray(Bitmap bitmap, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Loads an image without keeping its file open, so the file can be deleted or replaced.
        /// </summary>
        public static Image ImageFromFileReleaseHandle(string path)
        {
            using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
