using System.Collections.Generic;

namespace Cymevio.Database.Provider.Data.Database
{
    /// <summary>
    /// The databases of a server and the one in use.
    /// </summary>
    public class ServerData
    {
        public ServerData()
        {
            Databases = new List<DatabaseData>();
            CurrentDatabase = new DatabaseData("");
        }

        public List<DatabaseData> Databases { get; private set; }
        public DatabaseData CurrentDatabase { get; set; }
    }
}
