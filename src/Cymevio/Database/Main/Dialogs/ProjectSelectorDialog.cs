/*
 * Lists the recent projects and the folder projects in one box. On OK, it asks the parent window,
 * through IProjectService, to open the picked project or make a new one. Show passes the parent in
 * as the project service, so the parent must implement it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// At the start: the projects of the projects folder and the recent ones, to open one, or a
    /// new project. The main window, the parent, opens or makes it.
    /// </summary>
    internal class ProjectSelectorDialog : InputDialog
    {
        private readonly IProjectService projects;
        private readonly ListBox lbProjects;
        private readonly CheckBox chkNew;

        private ProjectSelectorDialog(IProjectService projects, IMessageService ims, string[] files, List<ProjectFile> recent)
            : base("Open Project", null, ims)
        {
            this.projects = projects;
            lbProjects = AddRow("lbProjects", "Projects:", new ListBox(), 180);
            // The recent paths are reversed, so the last recent entry comes first, and the folder
            // files follow. Distinct keeps the first copy of each path; for example, recent [a, b]
            // and files [b, c] are listed as b, a, c. A null files array adds nothing.
            lbProjects.Items.AddRange(recent.Select(file => file.FilePath).Reverse().Concat(files ?? new string[0]).Distinct().Cast<object>().ToArray());
            // Double-clicking a project acts as pressing OK.
            lbProjects.DoubleClick += delegate { AcceptButton.PerformClick(); };
            chkNew = AddRow("chkNew", "", new CheckBox(), 22);
            chkNew.Text = "A new project";
            AddButtons();
        }

        public static void Show(Form parent, IMessageService ims, string[] files, List<ProjectFile> recent)
        {
            // The cast throws if the parent is not an IProjectService.
            using (ProjectSelectorDialog dialog = new ProjectSelectorDialog((IProjectService)parent, ims, files, recent))
                dialog.ShowDialog(parent);
        }

        protected override void Run()
        {
            // A checked new-project box wins over any selected project.
            if (chkNew.Checked)
            {
                projects.NewProject();
                return;
            }
            string file = lbProjects.SelectedItem as string;
            // Refused when nothing is selected or the selected file no longer exists.
            if (file == null || !File.Exists(file))
                throw new WarningException("Choose an existing project.");
            projects.OpenProject(file);
        }
    }
}
