/*
 * Keeps the application settings in AppSettings.xml under the user's roaming application data
 * folder. The constructor creates the folder if it is missing and loads the storage file.
 * ReadSetting then replaces the default AppSettings with the stored copy if one exists.
 * SaveSetting puts the current object back into storage and writes it out.
 */
using System;
using Cymevio.Database.Main.Data.Settings;
using System.IO;
using Cymevio.Common.Framework.Core;

namespace Cymevio.Database.Main.Logic
{
    public class ConfigManager : StorageManager
    {
        /// <summary>
        /// The settings file lives under the user's roaming application data folder, in Cymevio
        /// Software\BI Studio.
        /// </summary>
        private string ApplicationDataFolder = String.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Cymevio Software\\BI Studio");
        private string settingFilePath = String.Empty;
        private AppSettings appSettings = new AppSettings();

        public ConfigManager()
        {
            settingFilePath = ApplicationDataFolder + "\\AppSettings.xml";
            if (!Directory.Exists(ApplicationDataFolder))
            {
                Directory.CreateDirectory(ApplicationDataFolder);
            }
            string setFile = Path.Combine(ApplicationDataFolder, "AppSettings.xml");
            LoadStorage(setFile);
        }

        public AppSettings AppSettings
        {
            get { return appSettings; }
            set { appSettings = value; }
        }

        public void ReadSetting()
        {
            AppSettings appSet = GetData<AppSettings>(AppSettings.Id);
            // When nothing is stored, the default AppSettings created with the field stays in
            // place.
            if (appSet !=null)
            {
                AppSettings = appSet;
            }
        }

        public void SaveSetting()
        {
            StoreData<AppSettings>(AppSettings);
            SaveStorage();
        }
    }
}
