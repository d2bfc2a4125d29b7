using System;

namespace Cymevio.Framework.Data
{
    /// <summary>
    /// Base of file entries kept in a project.
    /// </summary>
    [Serializable]
    public class FileData
    {
    }
}
