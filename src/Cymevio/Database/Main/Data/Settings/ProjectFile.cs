/*
 * One recent-file entry used by ProjectConfig: a file path and the time it was last noted. Both
 * are read-write properties so XML serialization can write them out and read them back.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Database.Data.Settings;
using Cymevio.Common.Framework.Data;
using Cymevio.Common.Collection;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]  
    public class ProjectFile 
    {
        /// <summary>
        /// Defaults to the construction time, and NoteRecentFiles sets it explicitly to the moment
        /// the path is noted.
        /// </summary>
        DateTime addTime = DateTime.Now;
        string filePath = string.Empty;

        public ProjectFile()
        {
        }

        public DateTime UseDateTime
        {
            get { return addTime; }
            set { addTime = value; }
        }

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }
    }
}
