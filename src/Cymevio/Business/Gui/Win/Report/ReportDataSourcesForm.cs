/*
 * Reuses the report setup dialog for an existing report. The list offers the current database's
 * tables and views, followed by the project's queries, and the report's present sources arrive as
 * the checked ones. The name box shows the report's name and is locked. ReportFilePath carries the
 * report's full path back to the caller.
 */
using System.Collections.Generic;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Query;
using Cymevio.Common.Utility;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Business.Gui.Win.Report
{
    /// <summary>
    /// The data sources of an existing report: the tables and views of the current database and
    /// the project's queries, the report's present ones checked.
    /// </summary>
    internal class ReportDataSourcesForm : ReportSetupForm
    {
        public ReportDataSourcesForm(DatabaseProvider provider, IApplicationService iappService, IMessageService ims,
            IProjectService projectService, NReportItem repData, List<SourceData> tableList)
            : base("Report Data Sources", provider, ims, Sources(provider, projectService), tableList)
        {
            ReportFilePath = repData.FullPath;
            NameBox.Text = repData.Name;
            // The name cannot be changed here, but Run still rejects it if it is empty.
            NameBox.ReadOnly = true;
        }

        public string ReportFilePath { get; private set; }

        private static List<SourceData> Sources(DatabaseProvider provider, IProjectService projectService)
        {
            List<SourceData> sources = new List<SourceData>();
            provider.LoadTableList(false);
            provider.LoadViewList(false);
            foreach (DbBaseData data in provider.Server.CurrentDatabase.Tables)
                sources.Add(new SourceData(data.Name, data.DbObjectType.ToString()));
            foreach (DbBaseData data in provider.Server.CurrentDatabase.Views)
                sources.Add(new SourceData(data.Name, data.DbObjectType.ToString()));
            // Queries get the type "NQUERY", while tables and views get the string form of their
            // database object type.
            foreach (NQueryItem query in projectService.Project.Queries)
                sources.Add(new SourceData(query.Name, "NQUERY"));
            return sources;
        }
    }
}
