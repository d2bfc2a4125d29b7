using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using App;
using DevComponents.DotNetBar.Controls;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Data.Base;
using Cymevio.Common.Collection;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Gui;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Service;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Controls {
    /// <summary>
    /// Base for manager screens: keeps a list of temp paths handed out by GetTempFileName and
    /// GetSubFileName so they can be deleted when the control is disposed.
    /// </summary>
    public class BaseManagerControl : BaseWorkControl {
        public IProjectService projectService;
        public IApplicationService iappService;
        public IDataService dataService;

        List<string> files;

        public BaseManagerControl() {
            files = new List<string>();
        }

        /// <summary>
        /// Called when ctontrol is disposed.
        /// </summary>
        public virtual void DisposeControl() {
            DeleteTempFiles();
        }

        /// <summary>
        /// Delete all temp files.
        /// </summary>
        public void DeleteTempFiles() {
            // Each delete is attempted separately and failures are swallowed, so a locked or
            // already removed file does not stop the rest. The list is not cleared, so a second
            // call tries the same paths again.
            foreach (string f in files) {
                try {
                    File.Delete(f);
                } catch {
                }
            }
        }

        /// <summary>
        /// Returns temp file.
        /// </summary>
        /// <param name="ext"></param>
        /// <returns></returns>
        public string GetTempFileName(string ext) {
            // Path.GetTempFileName creates an empty ".tmp" file; it is deleted at once and only
            // its unique name is reused, so nothing is left behind under the old extension.
            string name = Path.GetTempFileName();
            File.Delete(name);
            // Cuts the four characters of ".tmp" and appends ext as given, so ext must carry its
            // own dot, e.g. "tmpA1B2.tmp" with ".xls" gives "tmpA1B2.xls".
            string returnStr = name.Substring(0, name.Length - 4) + ext;
            files.Add(returnStr); //ileride silmek icin boyle yapildi geri donus degerini alinip file list e eklendi
            return returnStr;
        }

        /// <summary>
        /// Returns sub file name.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetSubFileName(string fileName) {
            // The preview's name or path beside the item's, e.g. "Sales.Chart" gives
            // "Sales.Chart_sub", as the dashboards name theirs; the file is not created here, it
            // is only tracked for deletion.
            string temp = String.Format("{0}_sub", fileName);
            files.Add(temp);
            return temp;
        }

        /// <summary>
        /// Returns DataSource.
        /// </summary>
        /// <returns></returns>
        public List<SourceData> GetDataSourceList() {
            provider = Program.Provider;
            List<SourceData> returnList = new List<SourceData>();
            if (provider != null)
                foreach (TableData t in provider.Server.CurrentDatabase.Tables)
                    returnList.Add(new SourceData(t.Name, t.DbObjectType.ToString()));
            if (provider != null)
                foreach (ViewData v in provider.Server.CurrentDatabase.Views)
                    returnList.Add(new SourceData(v.Name, v.DbObjectType.ToString()));
            foreach (Cymevio.Business.Data.Query.NQueryItem i in projectService.Project.Queries)
                returnList.Add(new SourceData(i.Name, "NQUERY"));
            return returnList;
        }

        /// <summary>
        /// Add Excel file.
        /// </summary>
        public void AddFiles(string filter) {
            string[] fileNames = GuiUtil.OpenFile(null, filter, true);
            // A folder named by the current tick count is made for each call, before the dialog
            // result is checked, so it exists even when the user cancels.
            string tempFolder = Path.Combine(Path.GetTempPath(), DateTime.Now.Ticks.ToString());
            Directory.CreateDirectory(tempFolder);
            if (fileNames != null && fileNames.Length > 0) {
                foreach (string fileName in fileNames) {
                    try {
                        string shortFileName = Path.GetFileName(fileName);
                        string tempFilePath = Path.Combine(tempFolder, shortFileName);
                        // Files are copied so later work uses the copy and not the user's
                        // original; a second selected file with the same short name overwrites the
                        // first copy.
                        File.Copy(fileName, tempFilePath, true);
                        AddItem(shortFileName, tempFilePath);
                    } catch (Exception exc) {
                        ims.ShowErrorDialog(exc);
                    }
                }
            }
        }

        /// <summary>
        /// Add item to search list.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="tempFilePath"></param>
        public virtual void AddItem(string fileName, string tempFilePath) {
        }

        /// <summary>
        /// Export selected result.
        /// </summary>
        public void ExportSelectedFiles(ListViewEx listView) {
            if (listView.SelectedItems.Count == 0) return;
            Dictionary<string, string> files = new Dictionary<string, string>();
            foreach (ListViewItem item in listView.SelectedItems) {
                BaseAnaItem itemData = (item.Tag as BaseAnaItem);
                LoadItem(itemData);
                // Dictionary.Add throws if two selected reports share a Name, which aborts the
                // export.
                files.Add(itemData.Name, itemData.FullPath);
            }
            FileExportDialog.Show(provider, ims,  files);
        }

        public virtual void LoadItem(BaseAnaItem repData) {

        }

        /// <summary>
        /// Copy or Rename Selected Item.
        /// </summary>
        /// <returns></returns>
        public bool ItemCopyAndPaste(ListViewEx listView, Refactoring refoption, string archiveFolder) {
            // Only the first selected item is copied or renamed.
            if (listView.SelectedItems.Count == 0) return false;
            try {
                ListViewItem item = listView.SelectedItems[0];
                BaseAnaItem itemdata = (item.Tag as BaseAnaItem);
                LoadItem(itemdata);


                bool returnval = false;
                string fullPath = string.Empty;
                string newfilepath = string.Empty;

                using (TemplateCopyDialog copyDialog = new TemplateCopyDialog(itemdata.FullPath, itemdata.Name, refoption)) {
                    if (copyDialog.ShowDialog(this) == DialogResult.OK) {
                        returnval = true;
                        newfilepath = copyDialog.NewTemplatePath;


                    }
                }
                if (returnval && refoption == Refactoring.Rename) {
                    // The old archive entry is deleted only after the rename has returned the new
                    // full path; the preview keeps its entry.
                    TemplateManager.RenameTemplate(itemdata.FullPath, newfilepath, out fullPath);
                    projectService.DeleteFile(archiveFolder, itemdata.Name);
                    itemdata.FullPath = fullPath;
                    itemdata.Name = Path.GetFileName(fullPath);
                    itemdata.Name = itemdata.Name;
                    item.Text = itemdata.Name;
                    item.Tag = itemdata;
                    // The renamed item is already in the project and the list, so only its file
                    // is archived again, under the new name.
                    projectService.AddProjectFile(archiveFolder, itemdata.Name, fullPath);
                } else if (returnval && refoption == Refactoring.Copy) {
                    TemplateManager.CopyTemplate(itemdata.FullPath, newfilepath, out fullPath);
                    AddItem(Path.GetFileName(fullPath), fullPath);
                }
                return returnval;
            } catch (Exception exc) {
                ims.ShowErrorDialog(exc);
                return false;
            }
        }
    }

}
