/*
 * Hosts a Stimulsoft viewer inside a Windows Forms user control and hands all report work to a
 * ReportViewerManager it creates with no message service. Callers load a template with LoadReport,
 * may read its tables with GetTableList, then pass data sets to ViewReport, which renders through
 * the manager and gives the result to the viewer.
 */
namespace Cymevio.BI.Reporting {
    using System.Collections.Generic;
    using System.Data;

    using Cymevio.Business.Reporting.Logic;
    using Cymevio.Common.Utility;

    using Cymevio.Database.Provider;


    public class ReportViewerControl : System.Windows.Forms.UserControl {
        private System.ComponentModel.IContainer components;
        private Stimulsoft.Report.Viewer.StiViewerControl repViewer;
        private ReportViewerManager viewerManager = new ReportViewerManager(null);

        public ReportViewerControl() {
            InitializeComponent();
            this.repViewer.ShowCloseButton = false;
        }

        public void LoadReport(string reportFile) {
            viewerManager.LoadReport(reportFile);
        }

        public List<SourceData> GetTableList() {
            return viewerManager.GetTableList();
        }
        
        public void ViewReport(DatabaseProvider provider, List<DataSet> dsList) {
            // Passing false keeps the template's existing data sources and adds the given sets to
            // them.
            this.viewerManager.ViewReport(provider, dsList, false);
            this.repViewer.Report = this.viewerManager.report;
            this.repViewer.Refresh();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.repViewer = new Stimulsoft.Report.Viewer.StiViewerControl();
            this.SuspendLayout();
            this.repViewer.AllowDrop = true;
            this.repViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repViewer.Location = new System.Drawing.Point(0, 0);
            this.repViewer.Name = "repViewer";
            this.repViewer.Report = null;
            this.repViewer.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.repViewer.ShowZoom = true;
            this.repViewer.Size = new System.Drawing.Size(787, 543);
            this.repViewer.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.repViewer);
            this.Name = "ReportViewerControl";
            this.Size = new System.Drawing.Size(787, 543);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
