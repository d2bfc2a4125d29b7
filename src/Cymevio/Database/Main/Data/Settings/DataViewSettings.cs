/*
 * Serializable settings holding one value, Limit, a short that defaults to 500 and is stored
 * without any range check.
 */
using System;
using Cymevio.Common.Framework.Data;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]
    public class DataViewSettings : BaseSettings
    {
        private short limit = 500;

        public DataViewSettings()
        {
        }

        public short Limit
        {
            get { return limit; }
            set { limit = value; }
        }
    }
}
