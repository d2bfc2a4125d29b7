/*
 * Keeps a project as a zip archive whose Project.xml entry holds the serialized
 * NProjectDefinition. The connection container is encrypted with the constructor's password and
 * carried inside that definition as bytes. The static CurrentProjectFile is shared by every
 * instance and names the archive that all reading, updating, adding and deleting methods open.
 * OpenProject and SaveProject(path) set it; NewProject does not. Each archive method opens the
 * file, reads or changes entries and saves before returning, so no archive stays open between
 * calls.
 */
using System;
using System.IO;
using System.Text;
using Cymevio.Business.Data.Project;
using Ionic.Zip;
using Cymevio.Business.Data.Base;
using Cymevio.Common.Framework;
using Cymevio.Common.Serialization;
using Cymevio.Common.IO;

namespace Cymevio.Business.Logic.Project
{
    public class ZipFileSystem
    {
     
    }
    public class BIProjectManager:IDisposable
    {

        /// <summary>
        /// Definition being edited; NewProject and OpenProject replace it wholesale, and
        /// CloseProject guards against it being set to null through CurrentProject.
        /// </summary>
        NProjectDefinition currentProject;
        ZipFile zip;
        /// <summary>
        /// Static, so a file opened through one manager is the target of every other manager's
        /// archive calls; empty until OpenProject or SaveProject(path) sets it.
        /// </summary>
        public static string CurrentProjectFile = string.Empty;
        string ProjectFileName = "Project.xml";
        string password ="YOUR_PASSWORD";
        RijndaelHelper encHelper = Common.Framework.RijndaelHelper.Create();
        /// <summary>
        /// The given password is used both to encrypt connections on save and to decrypt them on
        /// open, so the connections are only recovered when it matches the one used when saving.
        /// </summary>
        public BIProjectManager(string password)
        {
            currentProject = new NProjectDefinition();
                    this.password = password;
        }

        public NProjectDefinition CurrentProject
        {
            get { return currentProject; }
            set { currentProject = value; }
        }


        /// <summary>
        /// Builds a fresh definition and writes a new archive to projectFile holding the eight
        /// standard folders, Project.xml for the empty project and a MetaInfo.txt version entry.
        /// </summary>
        public void NewProject(string projectFile)
        {
            currentProject = new NProjectDefinition ();
            using (ZipFile zip = new ZipFile(Encoding.UTF8))
            {

                zip.AddDirectoryByName("Data");
                zip.AddDirectoryByName("Reports");
                zip.AddDirectoryByName("Charts");
                zip.AddDirectoryByName("Queries");
                zip.AddDirectoryByName("Dashboards");
                zip.AddDirectoryByName("Scripts");
                zip.AddDirectoryByName("Workflows");
                zip.AddDirectoryByName("Resources");



                //Encrypt the connstrings file and put it into the project file
                string connectionsPath = new TempFile().Path;
                // The encrypted bytes must be on the definition before it is serialized, because
                // OpenProject reads them back from the deserialized definition.
                encHelper.SerializeAndEncryptFile(CurrentProject.ConnectionContainer, connectionsPath, password);
                CurrentProject.ConnectionsAsBytes = File.ReadAllBytes(connectionsPath);


                string projectXmlPath = new TempFile().Path;
                SerializationUtility.SerializeXml<Data.Project.NProjectDefinition>(CurrentProject, projectXmlPath);
                zip.AddEntry(ProjectFileName, File.ReadAllText(projectXmlPath), Encoding.UTF8);

                zip.AddEntry("MetaInfo.txt","Version=1.0");
                zip.Save(projectFile);
                File.Delete(connectionsPath);
                File.Delete(projectXmlPath);
            }
        }


        public NProjectDefinition OpenProject(string projectFile)
        {
            // Set first because ExtractFile reads from CurrentProjectFile.
            CurrentProjectFile = projectFile;
            // The name comes from the file path, e.g. "D:\work\Sales.zip" gives "Sales", and it
            // overrides any name stored in the XML.
            string projectname = System.IO.Path.GetFileNameWithoutExtension(projectFile);
            // ExtractFile returns an empty string when the archive has no Project.xml entry.
            string content = ExtractFile("", ProjectFileName);
            var projectXmlFile = new TempFile();
            File.WriteAllText(projectXmlFile.Path, content);
            CurrentProject = SerializationUtility.DeserializeXml<NProjectDefinition>(projectXmlFile.Path);
            CurrentProject.ProjectName = projectname;
            //Decrypt the connstrings file and get it from the project file
            TempFile connectionsFile = new TempFile();
            File.WriteAllBytes(connectionsFile.Path, CurrentProject.ConnectionsAsBytes);
            // Connections are rebuilt from the bytes stored on the definition, using this
            // instance's password.
            this.CurrentProject.ConnectionContainer = encHelper.DeserializeAndDecryptFile<Data.Project.ConnectionContainer>(connectionsFile.Path, password);
            File.Delete(connectionsFile.Path);
            projectXmlFile.Dispose();
            return CurrentProject;

        }


        /// <summary>
        /// Removes report files that were extracted to disk; a preview is only deleted when its
        /// report has a full path. The archive itself is not changed.
        /// </summary>
        public void CloseProject()
        {
            if (currentProject != null)
            {
                foreach(var rep in this.currentProject.Reports)
                {
                    if(rep.FullPath.Length>0)
                    {
                        File.Delete(rep.FullPath);
                        if(rep.PreviewPath.Length>0)
                            File.Delete(rep.PreviewPath);
                    }
                }

                foreach(var obj in this.currentProject.Queries)
                {
                    // Do Not Delete Files as they are not Extracted
                }
            }
        }

        public void SaveProject()
        {
            SaveProject(BIProjectManager.CurrentProjectFile);
        }

        /// <summary>
        /// Writes the current definition into the Project.xml entry of projectFile and leaves the
        /// other entries as they are; a null or empty path does nothing. Afterwards
        /// CurrentProjectFile points at projectFile.
        /// </summary>
        public void SaveProject(string projectFile)
        {
            if (String.IsNullOrEmpty(projectFile)) return;

            // Save As starts from a copy of the open project, so its item files go with it.
            if (projectFile != CurrentProjectFile && File.Exists(CurrentProjectFile))
                File.Copy(CurrentProjectFile, projectFile, true);
            CurrentProjectFile = projectFile;

            // Connections are re-encrypted on every save, so changes to the container reach the
            // stored bytes.
            string connectionsPath = new TempFile().Path;
            encHelper.SerializeAndEncryptFile(CurrentProject.ConnectionContainer, connectionsPath, password);
            CurrentProject.ConnectionsAsBytes = File.ReadAllBytes(connectionsPath);

           
            string projectXmlPath = new TempFile().Path;
            SerializationUtility.SerializeXml<Data.Project.NProjectDefinition>(CurrentProject, projectXmlPath);

            // Stops when serialization produced no file but a project file already exists, leaving
            // that file as it was.
            if (!File.Exists(projectXmlPath) && File.Exists(projectFile))
                return;

           
            // A failed save reaches the caller; the temp files are deleted either way.
            try
            {
                using (ZipFile zip = new ZipFile(projectFile, System.Text.Encoding.UTF8))
                {
                    // UpdateEntry replaces Project.xml if it exists and adds it otherwise.
                    zip.UpdateEntry(ProjectFileName, File.ReadAllText(projectXmlPath, Encoding.UTF8), Encoding.UTF8);
                    zip.Save();
                }
            }
            finally
            {
                File.Delete(projectXmlPath);
                File.Delete(connectionsPath);
            }
        }

        /// <summary>
        /// Replaces or adds the named entry with the given text and saves the archive at once.
        /// </summary>
        public void UpdateFile(String entryName, String content)
        {
            
                using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
                {
                    zip.UpdateEntry(entryName, content);
                    zip.Save();
                }
            
        }

        public void UpdateFile(String folder, String fileName, String fileFullPath)
        {
            UpdateFile(folder, fileName, fileFullPath, string.Empty, string.Empty);
        }

        /// <summary>
        /// Stores fileFullPath as folder/fileName, replacing an entry of that name. A companion
        /// file is stored as folder/subFileName only when subFilePath exists; a missing one is
        /// skipped without error. Example: folder "Reports", fileName "Sales.rpt" and source
        /// "C:\tmp\x1.dat" yield the entry "Reports/Sales.rpt".
        /// </summary>
        public void UpdateFile(String folder, String fileName, String fileFullPath,string subFileName,string subFilePath)
        {
                using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
                {
                    // A new folder named by the current tick count gives the call its own staging
                    // area, so the copy can take the target name without clashing with other
                    // files.
                    String tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.DateTime.Now.Ticks.ToString());
                    System.IO.Directory.CreateDirectory(tempDir);
                    String tempSubFilePath = "";
                   
                    String tempFilePath = System.IO.Path.Combine(tempDir, fileName);
                    System.IO.File.Copy(fileFullPath, tempFilePath);
                    // The entry takes its name from the staged copy, which is why the source is
                    // first copied under fileName.
                    zip.UpdateFile(tempFilePath, folder);
                    if (subFileName.Length > 0)
                    {
                        tempSubFilePath = System.IO.Path.Combine(tempDir, subFileName);
                    
                        if (System.IO.File.Exists(subFilePath))
                        {
                            System.IO.File.Copy(subFilePath, tempSubFilePath);
                            zip.UpdateFile(tempSubFilePath, folder);
                        }
                    }
                    
                    // Staged copies are removed only after Save, because the archive reads added
                    // files when it is written.
                    zip.Save();
                    System.IO.File.Delete(tempFilePath);
                    
                    // tempSubFilePath is set even when the companion was not copied; File.Delete
                    // does not fail on a missing file.
                    if(tempSubFilePath.Length>0)
                        System.IO.File.Delete(tempSubFilePath);
                    // By now the staging folder is empty, which Directory.Delete requires when it
                    // is not told to delete recursively.
                    System.IO.Directory.Delete(tempDir);

                }
            
            
        }

        public void AddFile(String folder, String fileName, String fileFullPath)
        {
            AddFile(folder, fileName, fileFullPath, string.Empty, "");
        }

        /// <summary>
        /// Uses the same staging as UpdateFile but adds entries instead of replacing them; use
        /// UpdateFile to replace an existing entry. With an empty fileFullPath nothing is added and
        /// the archive is not saved, though the staging folder is still created and removed.
        /// </summary>
        public void AddFile(String folder, String fileName, String fileFullPath,String subFileName, String subFilePath)
        {
           
                using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
                {
                    String tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.DateTime.Now.Ticks.ToString());
                    System.IO.Directory.CreateDirectory(tempDir);
                    if (fileFullPath.Length > 0)
                    {
                        String tempSubFilePath = "";
                        String tempFilePath = System.IO.Path.Combine(tempDir, fileName);
                        System.IO.File.Copy(fileFullPath, tempFilePath,true);
                        zip.AddFile(tempFilePath, folder);

                        if (subFileName.Length > 0)
                        {
                          
                            if (System.IO.File.Exists(subFilePath))
                            {
                                // The companion path is only built when subFilePath exists, so the
                                // later delete is skipped otherwise.
                                tempSubFilePath = System.IO.Path.Combine(tempDir, subFileName);
                                System.IO.File.Copy(subFilePath, tempSubFilePath);
                                zip.AddFile(tempSubFilePath, folder);

                            }
                        }
                        
                        zip.Save();

                        //Delete the Temp Files
                        System.IO.File.Delete(tempFilePath);
                        if (tempSubFilePath.Length > 0)
                            System.IO.File.Delete(tempSubFilePath);
                       
                    }
                    System.IO.Directory.Delete(tempDir);

                }
           
        }

        /// <summary>
        /// Returns an entry's text, or an empty string when the entry does not exist. An empty
        /// folder addresses the archive root; otherwise the name is folder + "/" + fileName, e.g.
        /// "Queries" and "q1.xml" give "Queries/q1.xml".
        /// </summary>
        public string ExtractFile(String folder, String fileName)
        {
            string content = string.Empty;
            string entryName = fileName;
            if (folder.Length > 0)
                entryName = folder + "/" + fileName;
            using (ZipFile zip= new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
            {
                var ent = zip[entryName];
                if (ent != null)
                {
                    using (MemoryStream ms = new System.IO.MemoryStream())
                    {
                        ent.Extract(ms);
                        // Rewinds the stream, because Extract leaves its position at the end.
                        ms.Seek(0, SeekOrigin.Begin);
                        using (var reader = new System.IO.StreamReader(ms))
                        {
                           content =  reader.ReadToEnd();
                           
                        }
                    }
                }
            }

            return content;

          }

        
        /// <summary>
        /// Writes an entry to outFilePath, creating or overwriting that file. An empty fileName
        /// returns without doing anything, while a missing entry throws. The whole entry is held in
        /// memory and then copied out in 32 KB blocks.
        /// </summary>
        public void ExtractFile(String folder, String fileName,String outFilePath)
        {
            if (fileName == string.Empty) return;
            string entryName = fileName;
            if (folder.Length > 0)
                entryName = folder + "/" + fileName;
            using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
            {
                var ent = zip[entryName];

                if (ent == null)
                {
                    throw new Exception(String.Format("The file '{0}' doesn't exists.", fileName));
                }

                byte[] buffer = new byte[32768];
                using (MemoryStream ms = new System.IO.MemoryStream())
                {
                        ent.Extract(ms);
                        ms.Seek(0, SeekOrigin.Begin);
                        int read= -1;
                        using (var fs = new System.IO.FileStream(outFilePath,FileMode.Create,FileAccess.Write))
                        {
                            while(true)
                            {
                                read= ms.Read(buffer,0, buffer.Length);
                                // Read returns 0 at the end of the memory stream, which ends the
                                // copy.
                                if (read <=0) break;
                                fs.Write(buffer, 0, read);
                            }
                           
                        }
                }
            }

            }

        /// <summary>
        /// Gives the same result as the three-argument ExtractFile but extracts straight into the
        /// output file without a memory buffer, and it has no early return for an empty file name.
        /// </summary>
        public void ExtractFile2(String folder, String fileName, String filePath)
        {
            string entryName = fileName;
            if (folder.Length > 0)
                entryName = folder + "/" + fileName;
            using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
            {
                var ent = zip[entryName];

                if (ent == null)
                {
                    throw new Exception(String.Format("The file '{0}' doesn't exists.", fileName));
                }

                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    ent.Extract(fs);

                }
            }

        }

        public void DeleteFile(String folder, String fileName)
        {
            DeleteFile(folder, fileName, "");
        }
        /// <summary>
        /// Removes folder/fileName and, when it exists, folder/subFileName, then saves the archive.
        /// </summary>
        public void DeleteFile(String folder, String fileName,String subFileName)
        {
            // A failure reaches the caller. An item without a stored preview has no sub entry to
            // remove.
            using (ZipFile zip = new ZipFile(CurrentProjectFile, System.Text.Encoding.UTF8))
            {
                zip.RemoveEntry(folder + "/" + fileName);
                if (subFileName.Length > 0 && zip[folder + "/" + subFileName] != null)
                {
                    zip.RemoveEntry(folder + "/" + subFileName);
                }
                zip.Save();

            }
        }

        /// <summary>
        /// Disposing the reader also disposes the stream, so the caller cannot use the stream
        /// afterwards.
        /// </summary>
        public string GetStringFromStream(Stream stream)
        {
            using (System.IO.StreamReader sr = new System.IO.StreamReader(stream))
            {
               return  sr.ReadToEnd();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes only the current definition; removing extracted report files is the separate
        /// CloseProject call.
        /// </summary>
        public void Dispose()
        {
            CurrentProject.Dispose();
	        
        }

        #endregion
    }
}
