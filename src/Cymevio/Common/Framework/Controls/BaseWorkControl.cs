using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Common.Framework.Controls
{
    /// <summary>
    /// Base of the panels of the workbench and the explorer: the provider they work on and the
    /// services they reach through the main window.
    /// </summary>
    public class BaseWorkControl : UserControl
    {
        protected DatabaseProvider provider;
        protected IFrameworkServiceProvider ifsp;
        public IMessageService ims;
        protected IMainService mainService;
        protected bool silenceUI;

        /// <summary>
        /// The workbench tab that holds this panel.
        /// </summary>
        public DockContainerItem docItem;

        public virtual void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp, object hint)
        {
            this.provider = provider;
            this.ifsp = ifsp;
            if (ifsp != null)
            {
                ims = ifsp.GetService<IMessageService>();
                mainService = ifsp.GetService<IMainService>();
            }
        }

        /// <summary>
        /// Starts an editor in its workbench tab with the file it shows and its text.
        /// </summary>
        public virtual void Init(Form parent, DatabaseProvider provider, IEditorService editorService, DockContainerItem item, IFrameworkServiceProvider sp, string filePath, string content)
        {
            docItem = item;
            InitEditor(provider, parent, sp, null);
        }

        public virtual void SetDataProvider(DatabaseProvider provider)
        {
            this.provider = provider;
        }

        /// <summary>
        /// Fills the panel again from the provider.
        /// </summary>
        public virtual void InitItems(DatabaseProvider provider)
        {
        }

        public virtual void SetFocus()
        {
            Focus();
        }

        protected void SelectFirstItem(ListView listView)
        {
            if (listView.Items.Count == 0)
                return;
            listView.Items[0].Selected = true;
            listView.Items[0].Focused = true;
        }

        /// <summary>
        /// Licensed, or in a trial that has not run out.
        /// </summary>
        protected bool IsLicense()
        {
            return Cymevio.Database.Main.LicenseManager.IsLicensed || !Cymevio.Database.Main.LicenseManager.TrialExpired;
        }

        protected bool IsDesignMode()
        {
            return DesignMode;
        }
    }
}
