/*
 * Query definition stored in its own XML file: Load deserializes one from a path, and Save
 * rewrites the file at FullPath or at a given path. A new instance is a Query project item with a
 * new Guid identity and QueryType None. GetExtension maps SQL and JSON query types to file
 * extensions and throws for the other types.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Cymevio.Common.Serialization;
using Cymevio.Framework.Data;
using System.ComponentModel;

namespace Cymevio.Business.Data.Query
{
    [Serializable]
    [XmlInclude(typeof(BaseProjectItem))]
    [XmlInclude(typeof(NQueryData))]
    public class NQueryData : BaseProjectItem
    {
        /// <summary>
        /// Extensions returned by GetExtension for SQL and JSON queries.
        /// </summary>
        public const string SQLQueryExt = ".sqlquery";
        public const string JSONQueryExt = ".jsonquery";

        public NQueryData()
        {
            ItemType = ProjectItemType.Query;
            Identity = Guid.NewGuid();
        }

        public static NQueryData Load(string filePath)
        {
            return SerializationUtility.DeserializeXml<NQueryData>(filePath);
        }

        /// <summary>
        /// FullPath is not serialized, so after Load it is empty until a caller sets it.
        /// </summary>
        public void Save()
        {
            Save(this.FullPath);
        }

        public void Save(string filePath)
        {
            // Deletes any existing file first so the XML is written to a new file; File.Delete
            // does nothing if the file is absent.
            File.Delete(filePath);
            SerializationUtility.SerializeXml<NQueryData>(this, filePath);
        }

        private string fileFullPath = string.Empty;
        [XmlIgnore]
        [ReadOnly(true)]
        [Category("General")]
        public string FullPath
        {
            get { return fileFullPath; }
            set { fileFullPath = value; }
        }

        private string queryText = string.Empty;
        public string Definition
        {
            get { return queryText; }
            set { queryText = value; }
        }

        private NQueryType queryType = NQueryType.None;
        public NQueryType QueryType
        {
            get { return queryType; }
            set { queryType = value; }
        }


        private string description = string.Empty;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public string GetExtension()
        {
            return GetExtension(this);
        }

        public string GetExtension(NQueryData qdata)
        {
            // Only SQL and JSON have extensions; the script types and None reach the default case
            // and throw, for example PythonScript.
            switch (QueryType)
            {
                case NQueryType.SQL: return SQLQueryExt;
                case NQueryType.JSON: return JSONQueryExt;
                default: throw new Exception("Query extension fails.");
            }
        }
    }
}
