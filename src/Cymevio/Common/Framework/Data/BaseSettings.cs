using System;

namespace Cymevio.Common.Framework.Data
{
    /// <summary>
    /// Base of the settings groups that AppSettings holds.
    /// </summary>
    [Serializable]
    public class BaseSettings
    {
    }
}
