/*
 * Serializable base that gives each new instance a random Guid identity; the identity is hidden
 * from property grids but can still be set.
 */
using System;
using System.ComponentModel;

namespace Cymevio.Database.Main.Data
{
    [Serializable]
    public class BaseData
    {
        private Guid identity = Guid.Empty;

        public BaseData()
        {
            Identity = Guid.NewGuid();
        }

        [Category("General")]
        [Browsable(false)]
        public Guid Identity
        {
            get { return identity; }
            set { identity = value; }
        }
    }
}
