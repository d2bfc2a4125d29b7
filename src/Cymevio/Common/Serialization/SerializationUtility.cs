/*
 * Saves and loads one object of type T as XML with XmlSerializer; each call builds its own
 * serializer and closes the file before returning.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Cymevio.Common.Serialization
{
    /// <summary>
    /// Writes objects to XML files in UTF-8 and reads them back.
    /// </summary>
    public static class SerializationUtility
    {
        public static void SerializeXml<T>(T obj, string filePath)
        {
            // false overwrites any earlier file, and UTF8Encoding(false) writes no byte order
            // mark.
            using (StreamWriter writer = new StreamWriter(filePath, false, new UTF8Encoding(false)))
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
            }
        }

        public static T DeserializeXml<T>(string filePath)
        {
            using (FileStream stream = File.OpenRead(filePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }
}
