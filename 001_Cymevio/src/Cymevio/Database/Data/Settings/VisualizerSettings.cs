using System;
using Cymevio.Common.Framework.Data;

namespace Cymevio.Database.Data.Settings
{
    /// <summary>
    /// Settings of the data visualizers, kept in AppSettings.
    /// </summary>
    [Serializable]
    public class VisualizerSettings : BaseSettings
    {
    }
}
