/*
 * Hosts a dashboard as a set of component controls inside one scrolling panel. The project
 * overload of LoadDashboard builds a DashboardManager, resolves the dashboard's file through it
 * and loads it. InitBoard then creates one visualizer control per dashboard item, registers it
 * with that manager, and places it in a rounded, bordered panel at the item's stored location and
 * size. Once every item is built, all controls are loaded and then visualized. InitBoard and the
 * NDashboard overload use the dvManager field directly, so a manager must already exist before
 * either is called. The context menu re-runs visualization, saves a PNG snapshot, or copies a
 * snapshot to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Cymevio.Common;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Framework.Services;
using Cymevio.Analytics.Dashboard.Core;
using Cymevio.Analytics.Dashboard.Core.Visualizer;
using Cymevio.Database.Shared.Win.Search;
using Cymevio.Dashboard.Core;

using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Analytics.Dashboard.Controls;

using Cymevio.Analytics.Dashboard.Core.Logic;
using Cymevio.Common.Utility;


using Cymevio.Business.Data.Base;
using Cymevio.Common.Gui;

using Cymevio.Analytics.Framework;
using Cymevio.Database.Provider.Data;

namespace Cymevio.Analytics.Dashboard.Gui.Win
{
    public partial class DashboardViewerControl : SlidePanel
    {
        /// <summary>
        /// Replaced on each project load. It is passed to the components both as the dashboard
        /// service and as the framework service provider.
        /// </summary>
        DashboardManager dvManager;

        /// <summary>
        /// Copied onto every component control in InitBoard; it stays null until the project
        /// overload of LoadDashboard has run.
        /// </summary>
        BIProjectManager projectManager;

        /// <summary>
        /// The controls of the current dashboard, in item order; both LoadVisualizer and
        /// RefreshVisualizer iterate this list.
        /// </summary>
        List<BaseComponentControl> items;

        

        public DashboardViewerControl()
        {
            items = new List<BaseComponentControl>();
            InitializeComponent();
            // Docking is set after InitializeComponent, so it applies whatever size the designer
            // gave.
            this.Dock = DockStyle.Fill;
            
        }

        /// <summary>
        /// Resizes only the inner dashboard panel, not this control.
        /// </summary>
        public void SetSize(Size size)
        {
            this.dboardPanel.Size = size;
        }

        public void SetLocation(Point loc)
        {
            this.dboardPanel.Location = loc;
        }

        /// <summary>
        /// The dbPath argument is overwritten below with the path the manager resolves from
        /// dboardName, so the value passed in is not what gets loaded. The password is only handed
        /// to the manager's initialisation.
        /// </summary>
        public void LoadDashboard(BIProjectManager projectManager, NProjectDefinition project, string dboardName, string dbPath, String password)
        {
            this.projectManager = projectManager;
            // A fresh manager per call means components from an earlier dashboard remain
            // registered with the old manager, not the new one.
            dvManager = new DashboardManager();

            dvManager.InitManager(projectManager, project, password);

             dbPath = dvManager.GetFileFullPath(DashboardManager.URL_DASHBOARD, dboardName);
            LoadDashboard(NDashboard.Load(dbPath));
        }

        /// <summary>
        /// Relies on dvManager having been set by the project overload; it supplies that manager as
        /// both services.
        /// </summary>
        public void LoadDashboard(NDashboard dashboard)
        {
            this.InitBoard(dashboard, dvManager, dvManager);
        }

        public void InitBoard(NDashboard dbdata, IDashboardService dbService, Cymevio.Framework.Services.IFrameworkServiceProvider ifsp)
        {
            // A dashboard loaded again replaces the components of the one before.
            this.items.Clear();
            this.dboardPanel.Controls.Clear();
            foreach (BaseDComponent item in dbdata.Items)
            {
                // Items are processed in the dashboard's order, which fixes their order in items
                // and their z-order in the panel.
                BaseComponentControl control = VisualizerFactory.CreateVisualizer(item, false);
                // The project manager is assigned before InitControl, so it is already in place
                // while the control initialises.
                control.projectManager = this.projectManager;
                control.InitControl(dbService, ifsp, item);

                this.items.Add(control);
                // Every control is added to the manager; only those that also implement
                // IParameterDComponent are registered a second time.
                dvManager.AddComponents(control as IDComponent);
                if (control is IParameterDComponent)
                    dvManager.RegisterComponents(control as IParameterDComponent);

                PanelEx panelex1;
                panelex1 = new PanelEx();
                panelex1.SuspendLayout();
                // Location and size come straight from the stored item, in the dashboard panel's
                // coordinates.
                panelex1.Location = item.Location;
                panelex1.Size = item.Size;

                panelex1.CanvasColor = System.Drawing.SystemColors.Control;
                panelex1.ColorSchemeStyle = ((DevComponents.DotNetBar.eDotNetBarStyle)(DevComponents.DotNetBar.eDotNetBarStyle.Office2007));


                panelex1.Style.Alignment = System.Drawing.StringAlignment.Center;
                panelex1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
                panelex1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
                panelex1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
                panelex1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
                panelex1.Style.BorderWidth = 1;
                panelex1.Style.CornerDiameter = 5;
                panelex1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;



                //Add Visualiser
                VisualizerItem pnl = new VisualizerItem();
                pnl.BorderStyle = System.Windows.Forms.BorderStyle.None;
                pnl.Location = new System.Drawing.Point(3, 3);
                // The inner item sits 3 px in and is 7 px smaller than the frame. For a 400×300
                // item it is 393×293 at (3,3), ending at 396×296 and leaving 4 px on the right and
                // bottom. The four-sided anchor keeps those margins if the frame is resized.
                pnl.Size = new System.Drawing.Size(item.Size.Width - 7, item.Size.Height - 7);
                pnl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                pnl.AddVisualizer(control, item);
           
                panelex1.Controls.Add(pnl);
                panelex1.ResumeLayout(false);

                this.dboardPanel.Controls.Add(panelex1);
            }

            // Runs only after every item has been created and registered, so loading and
            // visualization see the complete set of components.
            LoadVisualizer();

            RefreshVisualizer();


        }


        /// <summary>
        /// Calls each component's LoadVisualizer once, in list order.
        /// </summary>
        public void LoadVisualizer()
        {
            foreach (BaseComponentControl component in items)
                component.LoadVisualizer();
        }


        /// <summary>
        /// Also used by the Refresh All menu command. It re-runs VisualizeItem on the existing
        /// controls without rebuilding them.
        /// </summary>
        public void RefreshVisualizer()
        {
            
            foreach (BaseComponentControl component in items)
                component.VisualizeItem();   

        }
        #region Utilty

        /// <summary>
        /// Only sets fixed position, size, font, colours and title on the panel it receives; where
        /// the panel is placed is up to the caller.
        /// </summary>
        private void AddExPanel(ExpandablePanel expandablePanel3)
        {
            expandablePanel3.CanvasColor = System.Drawing.SystemColors.Control; ;
            expandablePanel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            expandablePanel3.Location = new System.Drawing.Point(347, 34);
            expandablePanel3.Name = "expandablePanel3";
            expandablePanel3.Padding = new System.Windows.Forms.Padding(3);
            expandablePanel3.Size = new System.Drawing.Size(125, 173);
            // 
            // 
            // 
            expandablePanel3.Style.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            expandablePanel3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            expandablePanel3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            expandablePanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            expandablePanel3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            expandablePanel3.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            expandablePanel3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            expandablePanel3.Style.GradientAngle = -90;
            expandablePanel3.Style.WordWrap = true;
            expandablePanel3.TabIndex = 2;
            expandablePanel3.Text = "1. Dodge";
            // 
            // 
            // 
            expandablePanel3.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            expandablePanel3.TitleStyle.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveBackground;
            expandablePanel3.TitleStyle.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveBackground2;
            expandablePanel3.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            expandablePanel3.TitleStyle.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            expandablePanel3.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            expandablePanel3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            expandablePanel3.TitleStyle.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionInactiveText;
            expandablePanel3.TitleStyle.GradientAngle = 90;
            expandablePanel3.TitleText = "1. Dodge";
        }
#endregion
        ////////////////////////////////////////////////////////////////////////////////
        #region Savez
        private void saveAsImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fileName = "Dashboard" ;

            // The code treats an empty string as a cancelled dialog and returns without capturing
            // anything.
            string filePath = GuiUtil.SaveFile("Image files (*.png)|*.png", fileName);

            if (filePath.Length == 0)
                return;

            if (filePath.Length > 0)
            {
                // The bitmap is disposed right after saving because the caller owns it.
                System.Drawing.Bitmap drawing = GetDashboardImage();

                // Save the drawing.
                drawing.Save(filePath);

                // Clean up.
                drawing.Dispose();
            }
        }

        /// <summary>
        /// Captures the whole control, not only the inner dashboard panel, at its current width and
        /// height. The caller owns the returned bitmap.
        /// </summary>
        public System.Drawing.Bitmap GetDashboardImage()
        {
            System.Drawing.Graphics graphics1 = this.CreateGraphics();
            graphics1.Dispose();
            // Make the Bitmap.
            System.Drawing.Bitmap drawing 
                = new System.Drawing.Bitmap(this.Width, this.Height);

            // Have the control draw itself onto the Bitmap.
            this.DrawToBitmap(drawing,
                new System.Drawing.Rectangle(0, 0, this.Width, this.Height));
            return drawing;
        }
        #endregion
        private void DashboardControl_Load(object sender, EventArgs e)
        {
        }
        private void refreshAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshVisualizer();
        }

        /// <summary>
        /// Any failure in capturing the image or setting the clipboard is reported to the user in a
        /// message box instead of propagating.
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                System.Drawing.Bitmap bmp = GetDashboardImage();
                Clipboard.SetImage(bmp);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
