using System;

namespace Cymevio.Common.Framework.Data
{
    /// <summary>
    /// A record that a StorageManager keeps under its Id.
    /// </summary>
    [Serializable]
    public class BaseStorageData
    {
        private Guid id = Guid.Empty;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
