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
        private bool showRecordPanel = true;

        /// <summary>
        /// The advanced data view shows the fields of the current row beside the grid.
        /// </summary>
        public bool ShowRecordPanel
        {
            get { return showRecordPanel; }
            set { showRecordPanel = value; }
        }
    }
}
