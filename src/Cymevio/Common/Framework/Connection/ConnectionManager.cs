using System.Collections.Generic;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;

namespace Cymevio.Common.Framework.Connection
{
    /// <summary>
    /// Asks the user for the settings of a connection.
    /// </summary>
    public class ConnectionManager
    {
        /// <summary>
        /// A new connection of one of the kinds given, or null when the user cancels.
        /// </summary>
        public ConnectionData AddConnection(Control parent, List<ProviderType> providers)
        {
            ConnectionData data = new ConnectionData();
            return Edit(parent, data, providers) ? data : null;
        }

        /// <summary>
        /// Changes the connection in place when the user confirms.
        /// </summary>
        public void EditConnection(Control parent, ConnectionData data, List<ProviderType> providers)
        {
            Edit(parent, data, providers);
        }

        private static bool Edit(Control parent, ConnectionData data, List<ProviderType> providers)
        {
            using (ConnectionSetupForm form = new ConnectionSetupForm(data, providers))
                return form.ShowDialog(parent) == DialogResult.OK;
        }
    }
}
