/*
 * A blank Windows Forms dialog whose constructor only runs the designer setup, which fixes its
 * name, caption, client size and font-based scaling.
 */
namespace Cymevio.Business.Reporting.Dialogs {
    using System.ComponentModel;
    using System.Windows.Forms;

    public class ReportViewerForm : Form {

        private IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x362, 0x248);
            base.Name = "ReportViewerForm";
            this.Text = "ReportViewerForm";
            base.ResumeLayout(false);
        }

        public ReportViewerForm() {
            this.InitializeComponent();
        }
    }
}
