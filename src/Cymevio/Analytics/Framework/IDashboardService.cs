/*
 * Declares what a dashboard host offers: the shared BIProjectManager, listing files for a feature
 * type, resolving full paths in an archive folder, a database provider per connection name,
 * parameters and a full refresh.
 */
using System;
using System.Collections.Generic;
using Cymevio.Business.Logic.Project;
using Cymevio.Business.Data.Query;
using Cymevio.Database.Provider;
using System.Resources;

namespace Cymevio.Analytics.Framework
{
    public interface IDashboardService
    {
        BIProjectManager ProjectManager
        {
            get;
        }
        void ParseQueries(Object comp);

        List<String> GetFiles(String featureType);

        String GetFileFullPath(String archiveFolder, String fileName);

        DatabaseProvider GetProvider(String connName);

        Dictionary<String,String> GetParameters();
        void RefreshAll();

    }
}
