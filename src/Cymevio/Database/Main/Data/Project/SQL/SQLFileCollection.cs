/*
 * Collection of SQL file entries; in XML its root element is SQLFiles and is never written as nil.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Common.Collection;

namespace Cymevio.Database.Main.Data.Project.SQL
{
    [Serializable]
    [XmlRoot(ElementName = "SQLFiles", IsNullable = false)]
    public class SQLFileCollection : BaseCollection<SQLFileData>
    {
    }
}
