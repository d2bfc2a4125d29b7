using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Dashboard.Core
{
    /// <summary>
    /// What a dashboard component shares: the dashboard's services, the item it shows, the
    /// provider of its connection, and a line that tells what it is doing. LoadVisualizer hands
    /// the provider to the work controls it holds; VisualizeItem fills it with data.
    /// </summary>
    public class BaseComponentControl : UserControl
    {
        public BIProjectManager projectManager;
        protected IDashboardService dbService;
        protected IFrameworkServiceProvider ifsp;
        protected BaseDComponent item;
        private readonly Label lbInfo = new Label();

        public BaseComponentControl()
        {
            lbInfo.Name = "lbInfo";
            lbInfo.Dock = DockStyle.Bottom;
            lbInfo.Height = 18;
            lbInfo.ForeColor = Color.DimGray;
            lbInfo.Visible = false;
            Controls.Add(lbInfo);
        }

        protected DatabaseProvider Provider
        {
            get { return dbService.GetProvider(item.ConnectionName); }
        }

        public virtual void InitControl(IDashboardService dbService, IFrameworkServiceProvider ifsp, BaseDComponent item)
        {
            this.dbService = dbService;
            this.ifsp = ifsp;
            this.item = item;
        }

        public virtual void LoadVisualizer()
        {
            foreach (BaseWorkControl control in Controls.OfType<BaseWorkControl>())
                control.SetDataProvider(Provider);
        }

        public virtual void VisualizeItem()
        {
        }

        protected void ShowInfo(string msg, int step)
        {
            lbInfo.Text = msg;
            lbInfo.Visible = true;
        }

        protected void StopProgress()
        {
            lbInfo.Visible = false;
        }
    }
}
