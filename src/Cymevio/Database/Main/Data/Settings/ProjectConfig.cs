/*
 * Serializable settings that keep a most-recently-used list of project files, holding at most
 * RecentFilesMax entries with the newest at the end. NoteRecentFiles moves a path that is already
 * listed to the end. Otherwise it appends the path, dropping the oldest entry when the list is
 * full.
 */
using System;
using Cymevio.Common.Framework.Data;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Forms;
using Cymevio.Common.Framework.Settings;
using Cymevio.Database.Data.Settings;

namespace Cymevio.Database.Main.Data.Settings
{
    [Serializable]
    public class ProjectConfig : BaseSettings
    {
        List<ProjectFile> recentFiles = new List<ProjectFile>();
        /// <summary>
        /// This public field is serialized along with the list. Lowering it does not trim a list
        /// that is already longer, because each call removes at most one entry.
        /// </summary>
        public int RecentFilesMax = 10;

        /// <summary>
        /// Recent Files
        /// </summary>
        [XmlArray("RecentFiles"),
        XmlArrayItem("ProjectFile")]       
        public List<ProjectFile> RecentFiles
        {
            get { return recentFiles; }
            set { recentFiles = value; }
        }

        public ProjectConfig()
        {
        }

       

        /// <summary>
        /// Every exception is swallowed, so a failure leaves the list as it was at that moment and
        /// the caller is not told.
        /// </summary>
        public void NoteRecentFiles(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }

                // Trimming means " a.prj" and "a.prj" count as the same entry, but the comparison
                // below is exact and case-sensitive.
                filePath = filePath.Trim();

                //remove it if is exists
                ProjectFile projFile = null;

                for (int i = 0; i < recentFiles.Count; i++)
                {
                    if (recentFiles[i].FilePath == filePath)
                    {
                        projFile = recentFiles[i];
                        break;
                    }
                }

                //remove from list
                if (projFile != null)
                {
                    recentFiles.Remove(projFile);
                }

                // Index 0 is the oldest entry. For example, with 10 entries and a maximum of 10, a
                // new path removes the first entry and then appends, keeping 10. A path that was
                // already listed was removed above, so the list drops to 9 and nothing else is
                // lost.
                if (recentFiles.Count >= RecentFilesMax)
                {
                    recentFiles.RemoveAt(0);
                }

                ProjectFile newProjFile = new ProjectFile();
                newProjFile.UseDateTime = DateTime.Now;
                newProjFile.FilePath = filePath;
                recentFiles.Add(newProjFile);
            }

            catch (Exception)
            {
            }
        }
    }
}
