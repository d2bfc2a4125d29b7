/*
 * Serializable collection type for RecentProject entries. It adds no members, so all its behaviour
 * comes from BaseCollection.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Database.Data.Settings;
using Cymevio.Common.Framework.Data;
using Cymevio.Common.Collection;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]
    public class RecentProjectCollection : BaseCollection<RecentProject>
    {
        #region Construction
        public RecentProjectCollection()
        {
        }
        #endregion
    }
}
