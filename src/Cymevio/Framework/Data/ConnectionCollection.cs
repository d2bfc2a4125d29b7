using System;
using Cymevio.Common.Collection;

namespace Cymevio.Framework.Data
{
    /// <summary>
    /// The connections of a project.
    /// </summary>
    [Serializable]
    public class ConnectionCollection : BaseCollection<ConnectionData>
    {
    }
}
