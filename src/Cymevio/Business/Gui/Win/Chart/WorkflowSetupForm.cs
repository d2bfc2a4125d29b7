/*
 * Collects a workflow name and runs it through the checks in Run. Once it passes, it is exposed as
 * ItemName, trimmed and with no extension added. ItemName stays null while the checks fail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.BI.Data.Workflow;
using Cymevio.Business.Data.Workflow;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Framework.Services;

namespace Cymevio.Business.Gui.Win.Chart
{
    /// <summary>
    /// The name of a workflow, which no workflow of the project may have.
    /// </summary>
    internal class WorkflowSetupForm : InputDialog
    {
        private readonly WorkflowItemCollection workflows;
        private readonly TextBox txtName;

        public WorkflowSetupForm(List<SourceData> sources, IMessageService ims, WorkflowItemCollection workflows, bool edit)
            : base(edit ? "Edit Workflow" : "New Workflow", null, ims)
        {
            this.workflows = workflows;
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            AddButtons();
        }

        public string ItemName { get; private set; }

        protected override void Run()
        {
            string name = txtName.Text.Trim();
            if (name == "")
                throw new WarningException("A workflow needs a name.");
            // A name clashes when it equals an existing workflow's name, ignoring case, either
            // with the extension stripped or in full. "Load" clashes with "load.wf" and with
            // "LOAD", and "Load.wf" clashes with "load.wf".
            if (workflows.Cast<NWorkflowItem>().Any(item => Path.GetFileNameWithoutExtension(item.Name).Equals(name, StringComparison.OrdinalIgnoreCase) || item.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                throw new WarningException("A workflow of that name exists.");
            ItemName = name;
        }
    }
}
