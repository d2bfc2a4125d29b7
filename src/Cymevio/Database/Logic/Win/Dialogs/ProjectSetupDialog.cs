/*
 * Asks for a project's name and folder, with the folder defaulting to the user's Documents folder,
 * and turns them into the path of the project file. Run trims the name, refuses an empty one with
 * a WarningException, and sets ProjectFullPath, which stays null until Run succeeds.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Logic.Win.Dialogs
{
    /// <summary>
    /// A new project's name and folder; ProjectFullPath is its file. A project needs a name and an
    /// existing folder.
    /// </summary>
    internal class ProjectSetupDialog : InputDialog
    {
        private readonly TextBox txtName;
        private readonly TextBox txtFolder;

        public ProjectSetupDialog(Form parent, IProjectService projectService, IMessageService ims, bool newProject)
            : base(newProject ? "New Project" : "Project", null, ims)
        {
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            txtFolder = AddPath("txtFolder", "Folder:", BrowseFolder);
            txtFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            AddButtons();
        }

        public string ProjectFullPath { get; private set; }

        protected override void Run()
        {
            string name = txtName.Text.Trim();
            if (name == "")
                throw new WarningException("A project needs a name.");
            // For example, the name " Sales " in folder F becomes F joined by Path.Combine with
            // Sales.bilayer.
            ProjectFullPath = Path.Combine(Folder(txtFolder), name + ".bilayer");
        }
    }
}
