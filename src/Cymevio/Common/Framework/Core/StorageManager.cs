/*
 * Holds every record in memory as an XML element keyed by its Id: LoadStorage reads the file and
 * remembers its path, StoreData and GetData go through XmlSerializer, and SaveStorage writes all
 * records back to that path. Nothing reaches disk until SaveStorage runs, and only LoadStorage
 * sets the path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Cymevio.Common.Framework.Data;

namespace Cymevio.Common.Framework.Core
{
    /// <summary>
    /// Keeps records in one XML file, each serialized under a Data element that carries its Id.
    /// A missing or empty file is an empty storage.
    /// </summary>
    public class StorageManager
    {
        private string storageFile = string.Empty;
        private Dictionary<Guid, XElement> records = new Dictionary<Guid, XElement>();

        public void LoadStorage(string filePath)
        {
            storageFile = filePath;
            // Cleared first so that loading another file replaces the records instead of adding to
            // them.
            records.Clear();
            if (!File.Exists(filePath) || File.ReadAllText(filePath).Trim().Length == 0)
                return;

            foreach (XElement data in XDocument.Load(filePath).Root.Elements("Data"))
            {
                // Only the first child of each Data element is kept, and when an Id repeats, the
                // later element wins.
                records[new Guid((string)data.Attribute("Id"))] = data.Elements().First();
            }
        }

        /// <summary>
        /// Null when nothing is stored under the id.
        /// </summary>
        public T GetData<T>(Guid id) where T : BaseStorageData
        {
            XElement record;
            if (!records.TryGetValue(id, out record))
                return null;
            using (XmlReader reader = record.CreateReader())
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public void StoreData<T>(T item) where T : BaseStorageData
        {
            XDocument doc = new XDocument();
            using (XmlWriter writer = doc.CreateWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, item);
            }
            // Storing an Id that is already held replaces its record, so items left at Guid.Empty
            // share one slot.
            records[item.Id] = doc.Root;
        }

        public void SaveStorage()
        {
            new XDocument(new XElement("Storage",
                records.Select(r => new XElement("Data", new XAttribute("Id", r.Key), r.Value)))).Save(storageFile);
        }
    }
}
