using System;
using System.Xml.Serialization;
using Cymevio.Database.Provider;

namespace Cymevio.Framework.Data
{
    /// <summary>
    /// One database connection of a project; stored in the project's encrypted connection list.
    /// </summary>
    [Serializable]
    public class ConnectionData
    {
        private string id = Guid.NewGuid().ToString();
        private string connectionName = string.Empty;
        private string connectionString = string.Empty;
        private string connectionPath = string.Empty;
        private string hostName = string.Empty;
        private string defaultDatabase = string.Empty;
        private ProviderType providerType;
        private bool isConnected;

        public ConnectionData()
        {
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string ConnectionName
        {
            get { return connectionName; }
            set { connectionName = value; }
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public string ConnectionPath
        {
            get { return connectionPath; }
            set { connectionPath = value; }
        }

        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        public string DefaultDatabase
        {
            get { return defaultDatabase; }
            set { defaultDatabase = value; }
        }

        public ProviderType ProviderType
        {
            get { return providerType; }
            set { providerType = value; }
        }

        /// <summary>
        /// Not serialized: a connection is closed when its project is opened.
        /// </summary>
        [XmlIgnore]
        public bool IsConnected
        {
            get { return isConnected; }
            set { isConnected = value; }
        }

        /// <summary>
        /// The name shown for the connection once the server has told what it is.
        /// </summary>
        public string GetConnectionName(string serverInfo)
        {
            if (string.IsNullOrEmpty(serverInfo))
                return connectionName;
            return String.Format("{0} ({1})", connectionName, serverInfo);
        }
    }
}
