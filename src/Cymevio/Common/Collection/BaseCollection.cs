using System;
using System.Collections.Generic;

namespace Cymevio.Common.Collection
{
    /// <summary>
    /// Typed list that the project model and the settings serialize as XML arrays.
    /// </summary>
    [Serializable]
    public class BaseCollection<T> : List<T>
    {
    }
}
