/*
 * Serializable name and full path of a recently used project. Both start as empty strings rather
 * than null, so readers get "" when nothing has been set.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Database.Data.Settings;
using Cymevio.Common.Framework.Data;
using Cymevio.Common.Collection;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]  
    public class RecentProject 
    {
        string name = String.Empty;
        string fullPath = String.Empty;

        public RecentProject()
        {
        }
      
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
    }
}
