/*
 * Builds a name box and a checked list of sources. Run requires a name and at least one checked
 * source, then sets TableList to the checked SourceData objects in list order. The public
 * constructor starts a new report with nothing checked. The protected one lets a derived form
 * supply its own title, source list and sources already chosen.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Data.Report;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Business.Gui.Win.Report
{
    /// <summary>
    /// The name of a new report and the tables, views and queries its data comes from, checked
    /// in the list it is given. A report needs a name and a source.
    /// </summary>
    internal class ReportSetupForm : InputDialog
    {
        private readonly TextBox txtName;
        protected readonly CheckedListBox clbSources;
        private readonly List<SourceData> sources;

        public ReportSetupForm(DatabaseProvider provider, IApplicationService iappService, IMessageService ims,
            IProjectService projectService, NReportItem repData, List<SourceData> tableList)
            : this("New Report", provider, ims, tableList, new List<SourceData>())
        {
        }

        protected ReportSetupForm(string title, DatabaseProvider provider, IMessageService ims, List<SourceData> sources, List<SourceData> chosen)
            : base(title, provider, ims)
        {
            this.sources = sources;
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            clbSources = AddRow("clbSources", "Data sources:", new CheckedListBox(), 150);
            clbSources.CheckOnClick = true;
            foreach (SourceData source in sources)
                clbSources.Items.Add(source.Name, chosen.Any(item => item.Name == source.Name));
            AddButtons();
        }

        public string reportName
        {
            get { return txtName.Text.Trim(); }
        }

        public List<SourceData> TableList { get; private set; }

        protected TextBox NameBox
        {
            get { return txtName; }
        }

        protected override void Run()
        {
            if (reportName == "")
                throw new WarningException("A report needs a name.");
            if (clbSources.CheckedIndices.Count == 0)
                throw new WarningException("Check the report's data sources.");
            // The list items were added in the order of sources, so each checked index maps
            // straight back to its SourceData. For example, checked indices 0 and 2 give
            // sources[0] and sources[2].
            TableList = clbSources.CheckedIndices.Cast<int>().Select(index => sources[index]).ToList();
        }
    }
}
