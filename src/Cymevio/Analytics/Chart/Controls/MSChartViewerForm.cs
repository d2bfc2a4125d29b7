/*
 * Window that shows a chart in an MSChartControl filling the space between two top bars and one
 * bottom bar, with items for saving an image, printing, preview, page setup, an about box and
 * closing. A ChartFileManager owned by the form holds the chart definition and data. LoadChart
 * opens a file into that manager and hands its definition file to the control, and VisualizeData
 * gives the control the manager's container together with a DataSet. File > Save and the toolbar
 * Save both run btnSave_Click.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using Cymevio.Common.Utility;
using Cymevio.Common.Framework;
using Cymevio.Common.Gui;

using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Analytics.Chart.Core;

using Charting.Templates;
using Cymevio.Charting.Win;

namespace Cymevio.Analytics.Chart.Controls
{
    public class MSChartViewerForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Bar bar1;
        private ButtonItem miFile;
        private ButtonItem miClose;
        private ButtonItem miSave;
        private Bar bar2;
        private ButtonItem btnSave;
        private Bar bar3;
        private ButtonItem miInfo;
        private ButtonItem miAbout;
        private MSChartControl msChartDesignerControl1;
        private ButtonItem btnPageSetup;
        private ButtonItem btnPreview;
        private ButtonItem btnPrint;

        /// <summary>
        /// Created with the form and shared by both properties, VisualizeData and LoadChart, so
        /// they all see the file the manager last opened.
        /// </summary>
        ChartFileManager cfileManager = new ChartFileManager();


       
        public ChartDataContainer ChartDataContainer
        {
            get { return cfileManager.ChartDataContainer; }
        }

        public ChartData ChartData
        {
            get { return cfileManager.ChartData; }
        }


        public MSChartViewerForm()
        {
            InitializeComponent();
        }

        public void VisualizeData(System.Data.DataSet ds)
        {
            msChartDesignerControl1.VisualizeData(cfileManager.ChartDataContainer, ds);
        }
     
        #region UI Events

        

        public void LoadChart(string filePath)
        {
            // The manager must open the file first, because the control then loads the definition
            // file the manager read from this path.
            cfileManager.OpenFile(filePath);
            msChartDesignerControl1.LoadChart( cfileManager.ChartDefinitionFile);

        }

    

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            string file = GuiUtil.SaveFile("Image File (*.png)|*.png", "png");
            // An empty path returned from GuiUtil.SaveFile stops here, so no image is written.
            if (file.Length == 0)
                return;
            msChartDesignerControl1.SaveChartAsImage(file);
            
        }





        private void miClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
             
            Close();
        }

        private void miAbout_Click(object sender, EventArgs e)
        {
            using (ChartAboutBox dlg = new ChartAboutBox())
            {
                dlg.ShowDialog(this);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
             msChartDesignerControl1.Print();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
                
            msChartDesignerControl1.PrintPreview();
        }

        private void btnPageSetup_Click(object sender, EventArgs e)
        {
            msChartDesignerControl1.PageSetup();
        }

        /// <summary>
        /// Frees the designer container only on an explicit Dispose, then lets the base form
        /// release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MSChartViewerForm));
            this.bar1 = new Bar();
            this.miFile = new ButtonItem();
            this.miClose = new ButtonItem();
            this.miInfo = new ButtonItem();
            this.miAbout = new ButtonItem();
            this.bar2 = new Bar();
            this.bar3 = new Bar();
            this.msChartDesignerControl1 = new MSChartControl();
            this.btnPageSetup = new ButtonItem();
            this.btnSave = new ButtonItem();
            this.btnPreview = new ButtonItem();
            this.btnPrint = new ButtonItem();
            this.miSave = new ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "bar1 (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = AccessibleRole.MenuBar;
            this.bar1.AntiAlias = true;
            this.bar1.Dock = DockStyle.Top;
            this.bar1.Font = new Font("Tahoma", 8.25F);
            this.bar1.Items.AddRange(new BaseItem[] {
            this.miFile,
            this.miInfo});
            this.bar1.Location = new Point(0, 0);
            this.bar1.MenuBar = true;
            this.bar1.Name = "bar1";
            this.bar1.Size = new Size(903, 24);
            this.bar1.Stretch = true;
            this.bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 4;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // miFile
            // 
            this.miFile.Name = "miFile";
            this.miFile.SubItems.AddRange(new BaseItem[] {
            this.miSave,
            this.miClose});
            this.miFile.Text = "File";
            // 
            // miClose
            // 
            this.miClose.BeginGroup = true;
            this.miClose.ButtonStyle = eButtonStyle.ImageAndText;
            this.miClose.Name = "miClose";
            this.miClose.Text = "Close";
            this.miClose.Click += new EventHandler(this.miClose_Click);
            // 
            // miInfo
            // 
            this.miInfo.Name = "miInfo";
            this.miInfo.SubItems.AddRange(new BaseItem[] {
            this.miAbout});
            this.miInfo.Text = "Info";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Text = "About";
            this.miAbout.Click += new EventHandler(this.miAbout_Click);
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = DockStyle.Top;
            this.bar2.Font = new Font("Tahoma", 8.25F);
            this.bar2.Items.AddRange(new BaseItem[] {
            this.btnSave,
            this.btnPrint,
            this.btnPreview,
            this.btnPageSetup});
            this.bar2.Location = new Point(0, 24);
            this.bar2.Name = "bar2";
            this.bar2.Size = new Size(903, 25);
            this.bar2.Stretch = true;
            this.bar2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 5;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // bar3
            // 
            this.bar3.AntiAlias = true;
            this.bar3.Dock = DockStyle.Bottom;
            this.bar3.Font = new Font("Tahoma", 8.25F);
            this.bar3.Location = new Point(0, 457);
            this.bar3.Name = "bar3";
            this.bar3.Size = new Size(903, 25);
            this.bar3.Stretch = true;
            this.bar3.Style = eDotNetBarStyle.StyleManagerControlled;
            this.bar3.TabIndex = 6;
            this.bar3.TabStop = false;
            this.bar3.Text = "bar3";
            // 
            // msChartDesignerControl1
            // 
            this.msChartDesignerControl1.Dock = DockStyle.Fill;
            this.msChartDesignerControl1.Location = new Point(0, 49);
            this.msChartDesignerControl1.Name = "msChartDesignerControl1";
            this.msChartDesignerControl1.Size = new Size(903, 408);
            this.msChartDesignerControl1.TabIndex = 7;
            // 
            // btnPageSetup
            // 
            this.btnPageSetup.Name = "btnPageSetup";
            this.btnPageSetup.Text = "Page Setup";
            this.btnPageSetup.Click += new EventHandler(this.btnPageSetup_Click);
            // 
            // btnSave
            // 
            this.btnSave.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnSave.Image = Cymevio.Business.Main.Images.save16;
            this.btnSave.Name = "btnSave";
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnPreview.Image = Cymevio.Business.Main.Images.PrintPreviewHS;
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BeginGroup = true;
            this.btnPrint.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnPrint.Image = Cymevio.Business.Main.Images.printer;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // miSave
            // 
            this.miSave.ButtonStyle = eButtonStyle.ImageAndText;
            this.miSave.Image = Cymevio.Business.Main.Images.save16;
            this.miSave.Name = "miSave";
            this.miSave.Text = "Save";
            this.miSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // MSChartViewerForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(903, 482);
            this.Controls.Add(this.msChartDesignerControl1);
            this.Controls.Add(this.bar3);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MSChartViewerForm";
            this.Text = "Chart Viewer";
            this.WindowState = FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
            this.ResumeLayout(false);
        }
    }
        
      }
