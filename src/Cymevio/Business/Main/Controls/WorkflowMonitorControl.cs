/*
 * Mirrors the shared workflow log in a list box. Each Logged event rebuilds the whole list from
 * the manager's entries and scrolls to the last one. The handler is attached in the constructor
 * and removed on dispose, so the shared manager stops calling into a disposed control.
 */
using System;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Workflow.Core;

namespace Cymevio.Business.Main.Controls
{
    /// <summary>
    /// Shows what the workflow runs logged, the newest last, as it is logged.
    /// </summary>
    public class WorkflowMonitorControl : BaseWorkControl
    {
        private readonly ListBox lbLog = new ListBox();

        public WorkflowMonitorControl()
        {
            lbLog.Name = "lbLog";
            lbLog.Dock = DockStyle.Fill;
            lbLog.HorizontalScrollbar = true;
            Controls.Add(lbLog);
            WorkflowExecuteManager.Instance().Logged += Manager_Logged;
            ShowLog();
        }

        private void Manager_Logged(object sender, EventArgs e)
        {
            // Logged can be raised off the UI thread. BeginInvoke queues the rebuild onto the
            // control's thread without blocking the caller.
            if (InvokeRequired)
                BeginInvoke((Action)ShowLog);
            else
                ShowLog();
        }

        private void ShowLog()
        {
            lbLog.BeginUpdate();
            lbLog.Items.Clear();
            lbLog.Items.AddRange(WorkflowExecuteManager.Instance().Entries.ToArray());
            lbLog.EndUpdate();
            if (lbLog.Items.Count > 0)
                lbLog.TopIndex = lbLog.Items.Count - 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                WorkflowExecuteManager.Instance().Logged -= Manager_Logged;
            base.Dispose(disposing);
        }
    }
}
