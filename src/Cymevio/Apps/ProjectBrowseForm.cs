/*
 * Asks for a project file and its password, and opens the project when the dialog runs. The
 * project and the manager that opened it come back through the two public fields, which stay null
 * until Run completes. If OpenProject throws, neither field is set.
 */
using System.Linq;
using System.Windows.Forms;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.Gui;
using Cymevio.Database.Main.Dialogs;

namespace Cymevio.Apps
{
    /// <summary>
    /// The project whose dashboards the browser shows: its file and its password.
    /// </summary>
    internal class ProjectBrowseForm : InputDialog
    {
        public NProjectDefinition project;
        public BIProjectManager projectManager;
        private readonly TextBox txtFile;
        private readonly TextBox txtPassword;

        public ProjectBrowseForm(string projectPath)
            : base("Open Project", null, null)
        {
            // The browse callback returns the first file chosen, or an empty string when the file
            // dialog gives none.
            txtFile = AddPath("txtFile", "Project file:", () => GuiUtil.OpenFile(this, "Projects (*.bilayer)|*.bilayer|All files (*.*)|*.*", false).FirstOrDefault() ?? "");
            txtFile.Text = projectPath;
            txtPassword = AddRow("txtPassword", "Password:", new TextBox(), 22);
            txtPassword.UseSystemPasswordChar = true;
            AddButtons();
        }

        protected override void Run()
        {
            BIProjectManager manager = new BIProjectManager(txtPassword.Text);
            project = manager.OpenProject(txtFile.Text);
            projectManager = manager;
        }
    }
}
