using System;
using Cymevio.Database.Main.Data;

namespace Cymevio.Framework.Data
{
    /// <summary>
    /// Base of every project item: the identity from BaseData, a name and the kind of item.
    /// </summary>
    [Serializable]
    public class BaseProjectItem : BaseData
    {
        private string name = string.Empty;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private ProjectItemType itemType;
        public ProjectItemType ItemType
        {
            get { return itemType; }
            set { itemType = value; }
        }
    }
}
