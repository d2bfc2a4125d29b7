/*
 * Declares the project-level operations a host offers over one NProjectDefinition. It covers
 * creating, opening and saving projects, connecting, disconnecting and switching databases, and
 * refreshing table, view and item lists. Item files are kept inside the project through folder and
 * file name pairs. The file operations take the same folder, file name and optional sub file
 * parameters as BIProjectManager's archive methods. NewProject and both Connect overloads report
 * success as a bool.
 */
using System;
using Cymevio.Business.Logic.Project;
using Cymevio.Framework.Data;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Data.Base;

namespace Cymevio.Analytics.Framework
{
    public interface IProjectService
    {
        NProjectDefinition Project
        {
            get;
        }

        void PopulateTables();


        void PopulateViews();

        void ChangeDatabase(String dbName);


        ConnectionData GetConnection(String connId);

        void Disconnect();

        void RefreshList();

        bool Connect();

        bool Connect(ConnectionData cd);


        bool NewProject();

        void OpenProject();

        bool OpenProject(String filePath);

        void AddConnection();

        void SaveProject();

        void SaveAsProject();

        void DeleteFile(String folder, String fileName);

        void DeleteFile(String folder, String fileName, String subFileName);


        void GetProjectFile(String folder, String fileName, String filePath);

        void UpdateProjectFile(String folder, String fileName, String filePath);

        void UpdateProjectFile(String folder, String fileName, String fileFullPath, String subFileName, String subFilePath);
       

        String GetProjectFile(String folder, String fileName);




        void AddProjectFile(String folder, String fileName, String fileFullPath);

        void AddProjectFile(String folder, String fileName, String fileFullPath, String subFileName, String subFilePath);

        void ShowProperties(Object obj);


        void AddAnaItem(BaseAnaItem item);

        void RemoveAnaItem(BaseAnaItem item);

    }
}
