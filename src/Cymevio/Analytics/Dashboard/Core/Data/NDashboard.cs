/*
 * Holds a dashboard's list of components and reads or writes it as XML through
 * SerializationUtility: Load returns a new instance, and Save writes the current list.
 */
using System.Collections.Generic;
using Cymevio.Common.Serialization;

namespace Cymevio.Analytics.Dashboard.Core.Data
{
    /// <summary>
    /// A dashboard file (.ndb): its components as XML.
    /// </summary>
    public class NDashboard
    {
        public NDashboard()
        {
            // Starting with an empty list lets callers add components without checking for null.
            Items = new List<BaseDComponent>();
        }

        public List<BaseDComponent> Items { get; set; }

        public static NDashboard Load(string filePath)
        {
            return SerializationUtility.DeserializeXml<NDashboard>(filePath);
        }

        public void Save(string filePath)
        {
            SerializationUtility.SerializeXml(this, filePath);
        }
    }
}
