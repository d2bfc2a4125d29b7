/*
 * SQL file entry that adds nothing to the shared file data type.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Common.Collection;
using Cymevio.Framework.Data;

namespace Cymevio.Database.Main.Data.Project.SQL
{
    [Serializable]
    public class SQLFileData : FileData
    {
    }
}
