/*
 * Builds a start page with one Metro tile per dashboard in a project. For each dashboard, a stored
 * preview is extracted to a temporary file, shrunk to a 250×150 thumbnail and used as the tile
 * frame's background. The tile gets a random solid colour and the dashboard's name as its title.
 * Clicking a tile passes that tile's dashboard item to the owning BrowserFrame's ViewDashboard.
 * AddDashboards replaces all tiles on every call and must run before any click can be handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;



using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;

using Cymevio.Common;
using Cymevio.Common.Utility;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Framework.Services;
using Cymevio.Dashboard.Core;
using Cymevio.Dashboard.Core.Base;
using System.IO;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;

namespace Cymevio.App.Browser.Win
{
    public partial class BrowserStartControl : SlidePanel
    {
        /// <summary>
        /// Set by AddDashboards through an "as" cast; tile clicks need the form passed there to be
        /// a BrowserFrame.
        /// </summary>
        BrowserFrame dbViewerForm;
        /// <summary>
        /// One generator lives for the control's lifetime, so successive calls give different
        /// colours.
        /// </summary>
        Random RandGen;
        #region Basic Function

        public BrowserStartControl()
        {
            RandGen = new Random();
            InitializeComponent();

            this.Dock = DockStyle.Fill;
        }
  
        public void AddDashboards( Form dbViewerForm, BIProjectManager projectManager, NProjectDefinition project)
        {
            //Reset for new project
            
            this.dbViewerForm = dbViewerForm as BrowserFrame;

            // Clearing first means tiles from a previous project do not accumulate.
            this.itemContainer1.SubItems.Clear();

            List<MetroTileItem> tileList = new List<MetroTileItem>( project.Dashboards.Count);

            foreach (NDashboardItem db in project.Dashboards )
            {
                //extract to image
                // The preview as the Dashboards panel stores it: the dashboard's name with "_sub",
                // in the dashboards' folder.
                db.PreviewName = db.Name + "_sub";
                // GetTempFileName creates a new empty file with a unique name on every call. The
                // preview is extracted into it and deleted once the thumbnail is made.
                db.PreviewPath = Path.GetTempFileName();
                
                // The tile label drops any extension, so a name such as "Sales.xml" shows as
                // "Sales".
                string text = Path.GetFileNameWithoutExtension (db.Name);

                MetroTileItem tileItem = new MetroTileItem(text, text);
                tileItem.TileSize = new Size(250, 150);

                tileItem.Click += new EventHandler(tileItem_Click);
                // The Tag carries the dashboard item back to the click handler.
                tileItem.Tag = db;

                tileItem.AnimationEnabled = true;
                tileItem.AnimationDuration = 1000;
                // Both durations are in milliseconds: a 1 s animation, with frames rotating every
                // 10 s.
                tileItem.AutoRotateFramesInterval = 10000;
                Image image = null;
                try
                {
                    // If the preview is missing or cannot be read, the exception is swallowed and
                    // image stays null, so the frame has no background.
                    projectManager.ExtractFile(DashboardManager.URL_DASHBOARD, db.PreviewName, db.PreviewPath);
                    Bitmap map = new Bitmap(db.PreviewPath);
                    image = map.GetThumbnailImage(250, 150, null, IntPtr.Zero);
                    // Disposing the bitmap releases its hold on the temporary file, so the delete
                    // below can remove it.
                    map.Dispose();
                    map = null;
                }
                catch (Exception  e)
                {
                }
                // Runs whether or not extraction succeeded, removing the file GetTempFileName
                // created.
                File.Delete(db.PreviewPath);

                // The same colour is used at both gradient ends, so the tile shows a flat colour
                // despite the gradient angle.
                Color backColor = GetRandomColor() ;
                tileItem.TileColor = eMetroTileColor.Custom;
              
                tileItem.TileStyle.BackColor = backColor;
                tileItem.TileStyle.BackColor2 = backColor;



                tileItem.TileStyle.BackColorGradientAngle = 45;
                tileItem.TileStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                tileItem.TileStyle.PaddingBottom = 4;
                tileItem.TileStyle.PaddingLeft = 4;
                tileItem.TileStyle.PaddingRight = 4;
                tileItem.TileStyle.PaddingTop = 4;
                tileItem.TileStyle.TextColor = Color.White;
                tileItem.TitleText = text;
                // The markup enlarges the label and sets its typeface; TitleText keeps the plain
                // name.
                tileItem.Text = "<font size=\"+3\"><font face=\"Segoe UI Semibold\">" + text +"</font></font>";
 
            
                MetroTileFrame frame1 = new MetroTileFrame();
                frame1.FrameDisplayDuration = 10000;
                frame1.TileColor = eMetroTileColor.Default;

                // The image may be null when no preview could be read.
                frame1.TileStyle.BackgroundImage = image;
                frame1.TileStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomLeft;
                frame1.TileStyle.Class = "";
                frame1.TileStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
                

                tileItem.Frames.Add(frame1);

                tileList.Add(tileItem);
            }

            this.itemContainer1.SubItems.AddRange(tileList.ToArray());

            this.itemContainer1.Refresh();
        }

        public Color GetRandomColor()
        {
            // Upper bounds of Next are exclusive, so red falls in 70–199, green in 100–224 and
            // blue in 100–229, keeping tiles mid-toned under white text.
            return Color.FromArgb(RandGen.Next(70, 200), RandGen.Next(100, 225), RandGen.Next(100, 230));
            
        }

        void tileItem_Click(object sender, EventArgs e)
        {
            MetroTileItem tileItem = sender as MetroTileItem;

            // The dashboard item is recovered from the Tag that AddDashboards set on the tile.
            NDashboardItem db = tileItem.Tag as NDashboardItem;
            dbViewerForm.ViewDashboard(db);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }
        private void chartUpdateTimer_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        private void buttonItem1_Click(object sender, EventArgs e)
        {

        }
    }

}
