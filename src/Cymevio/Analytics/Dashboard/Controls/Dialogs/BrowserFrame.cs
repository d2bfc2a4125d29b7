/*
 * Hosts several dashboards in one window, each on its own page of a page slider with a matching
 * button on the top bar. The constructor makes the start panel the first page; ShowViewer or a
 * dashboard item then opens further pages through the private ViewDashboard, which reuses a page
 * already open under the same name. When the form is first shown it reads the settings, asks for a
 * project if none was set, and fills the start panel with that project's dashboards.
 * OpenedDBoardList, the slider, the bar and the title label stay in step because AddPage updates
 * them together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Cymevio.Analytics.Dashboard.Core.Logic;
using Cymevio.Apps;
using Cymevio.App.Browser.Win;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.Framework;
using Cymevio.Common.Utility;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.Database.Main.Logic;
using Cymevio.Framework.Data;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

namespace Cymevio.Analytics.Dashboard.Controls.Dialogs
{
    public partial class BrowserFrame : Form
    {
        #region Variables

        DashboardConfigurationManager dboardManager = new DashboardConfigurationManager();
        public NProjectDefinition project = null;
        /// <summary>
        /// Static, so every frame passes the same base path to each viewer it loads.
        /// </summary>
        public static string DashboardBasePath = null;
        public BIProjectManager projectManager;

        /// <summary>
        /// The null initializer runs before the constructor body, so the control created by
        /// InitializeComponent is kept.
        /// </summary>
        private BrowserStartControl startControl = null;
        /// <summary>
        /// Reapplied to styleManager1 at several points, including before and after the project
        /// dialog.
        /// </summary>
        static eStyle Style = eStyle.Office2007Blue;
        /// <summary>
        /// Holds every page added by AddPage, the start page included, and is searched by page name
        /// to find dashboards that are already open.
        /// </summary>
        public List<PageSliderPage> OpenedDBoardList = new List<PageSliderPage>();

        #endregion

        #region Methods

        public BrowserFrame()
        {
            InitializeComponent();

            // Adding the start panel to a page moves it from the form into the slider, so it
            // becomes the first page and the first bar button.
            AddPage(this.startControl, "Start", "Start");
        }

        #region Browser start control event handlers
        private void StartControl_Click(object sender, EventArgs e)
        {
            this.startControl.IsOpen = false;
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // Runs before base.OnLoad so the bounds are set before any Load handler sees the form.
            this.UpdateControlsSizeAndLocation();
            base.OnLoad(e);
        }

        private void UpdateControlsSizeAndLocation()
        {
            if (this.startControl != null)
            {
                // An open panel is resized now; a closed one keeps the bounds as OpenBounds.
                if (this.startControl.IsOpen)
                    this.startControl.Bounds = this.GetStartControlBounds();
                else
                    this.startControl.OpenBounds = this.GetStartControlBounds();
            }
        }

        private Rectangle GetStartControlBounds()
        {
            // Left edge and width come from a uniform 1-pixel margin, so a form 962 wide gives x =
            // 1 and a width of 962 minus the horizontal margins.
            int bottom = this.Height;
            Thickness margins = new Thickness(1.0D);
            return new Rectangle(
                (int)margins.Left,
                bottom,
                this.Width - (int)margins.Horizontal,
                this.Height - bottom - 1);
        }

        protected override void OnResize(EventArgs e)
        {
            this.UpdateControlsSizeAndLocation();
            base.OnResize(e);
        }
        #endregion

        #region Methods

        #region Shows
        public static void ShowViewer(string projectPath)
        {
        }

        public static void ShowViewer(string projectPath, BIProjectManager projectManager, NProjectDefinition project, string dbName, string dbPath)
        {
            BrowserFrame auxFrame = new BrowserFrame();

            // Must be set before LoadDashboard, which passes this.project to the viewer, and it
            // also makes InitViewer skip the project dialog when Shown fires.
            auxFrame.project = project;
            auxFrame.projectManager = projectManager;

            auxFrame.LoadDashboard(projectManager, dbName, dbPath);
            // Non-modal, so this call returns while the frame stays open.
            auxFrame.Show();
        }
        #endregion

        #region Dashboard

        public void LoadDashboard(BIProjectManager projectManager, string dbName, string dbPath)
        {
            DashboardViewerControl dboardViewer = ViewDashboard(dbName);

            // A null viewer means the dashboard was already open; its page was only selected and
            // is not reloaded.
            if (dboardViewer != null) dboardViewer.LoadDashboard(projectManager, project, dbName, dbPath, DashboardBasePath);
        }

        public void ViewDashboard(NDashboardItem dbItem)
        {
            DashboardViewerControl dboardViewer = ViewDashboard(dbItem.Name);

            if (dboardViewer != null) dboardViewer.LoadDashboard(projectManager, project, dbItem.Name, dbItem.FullPath, DashboardBasePath);

            styleManager1.ManagerStyle = Style;
        }

        private DashboardViewerControl ViewDashboard(string dboardName)
        {
            // Pages are matched by file name without extension and with case-sensitive Equals, so
            // "Sales.xml" matches the page "Sales"; a dashboard named "Start" would select the
            // start page instead.
            string dbNameNoExt = Path.GetFileNameWithoutExtension(dboardName);
            foreach (PageSliderPage slidePanel in OpenedDBoardList)
                if (slidePanel.Name.Equals(dbNameNoExt))
                {
                    pageSlider.SelectedPage = slidePanel;
                    SetTitle(dbNameNoExt);
                    // Returning null tells both callers not to load the dashboard again.
                    return null;
                }

            DashboardViewerControl dboardViewer = new DashboardViewerControl();

            AddPage(dboardViewer, dboardName, dbNameNoExt);

            dboardViewer.SlideSide = eSlideSide.Right;
            dboardViewer.BringToFront();
            return dboardViewer;
        }

        private void AddPage(SlidePanel dboardViewer, string dboardName, string dbNameNoExt)
        {
            PageSliderPage page1 = new PageSliderPage();
            page1.Controls.Add(dboardViewer);
            page1.Location = new System.Drawing.Point(1, 1);
            page1.Name = dbNameNoExt;
            page1.Size = new System.Drawing.Size(853, 509);
            pageSlider.Controls.Add(page1);
            pageSlider.SelectedPage = page1;
            SetTitle(dbNameNoExt);
            OpenedDBoardList.Add(page1);

            // The button's Tag keeps its page, which PageButton_Click reads to switch pages.
            ButtonItem btn = new ButtonItem(dbNameNoExt);
            btn.BeginGroup = true;
            btn.ItemAlignment = eItemAlignment.Center;
            btn.Tag = page1;
            btn.Image = Cymevio.Business.Main.Images.Dashboard_16x16;
            btn.ButtonStyle = eButtonStyle.ImageAndText;
            // Adds the bar's item count to keep names apart, e.g. "btnSales.xml3" when three items
            // are already there, the label included.
            btn.Name = "btn" + dboardName + bar1.Items.Count;
            btn.Text = dbNameNoExt;
            btn.Style = eDotNetBarStyle.Metro;
            btn.Click += new EventHandler(PageButton_Click);

            bar1.Items.Add(btn);
            bar1.Refresh();
        }

        private void PageButton_Click(object sender, EventArgs e)
        {
            PageSliderPage page = (sender as ButtonItem).Tag as PageSliderPage;
            pageSlider.SelectedPage = page;
            SetTitle(page.Name);
        }

        private void SetTitle(string title)
        {
            // The page name is appended to a fixed prefix.
            labelItem1.Text = "Plataforma de análise. " + title;
        }
        #endregion

        #endregion

        #region Events

        private void DashboardViewerForm_Load(object sender, EventArgs e)
        {
        }

        private void BrowserFrame_Shown(object sender, EventArgs e)
        {
            this.styleManager1.ManagerStyle = Style;
            ConfigManager configManager = new ConfigManager();
            configManager.ReadSetting();

            // Starts empty, so only the OpenLastProject setting can supply a path.
            string projectPath = string.Empty;

            // The last recent file, when the setting asks for it, is offered in the project dialog.
            if (projectPath.Length == 0 && configManager.AppSettings.GeneralSettings.OpenLastProject)
                if (configManager.AppSettings.ProjectSettings.RecentFiles.Count > 0)
                {
                    // The last entry of RecentFiles is taken as the most recent one.
                    int lastIndex = configManager.AppSettings.ProjectSettings.RecentFiles.Count - 1;
                    projectPath = configManager.AppSettings.ProjectSettings.RecentFiles[lastIndex].FilePath;
                }

            InitViewer(projectPath);

            this.styleManager1.ManagerStyle = Style;
        }

        public void InitViewer(string projectPath)
        {
            // A project is asked for only when none was given; on cancel there is none, and the
            // start panel stays empty.
            if (this.project == null)
            {
                using (ProjectBrowseForm dlg = new ProjectBrowseForm(projectPath))
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        this.project = dlg.project;
                        this.projectManager = dlg.projectManager;
                    }
                }
            }

            // Runs whether the project came from the dialog or was set by ShowViewer beforehand.
            if (this.project != null)
                startControl.AddDashboards(this, this.projectManager, this.project);

            this.styleManager1.ManagerStyle = Style;
        }

        private void btnOpenDBoard_Click(object sender, EventArgs e)
        {
            using (DashboardBrowseForm fileDlg = new DashboardBrowseForm())
            {
                fileDlg.InitItems(this.project);

                if (fileDlg.ShowDialog(this) == DialogResult.OK) LoadDashboard(this.projectManager, fileDlg.DBName, fileDlg.DBoardFullPath);
            }
        }

        #endregion
    }
}
