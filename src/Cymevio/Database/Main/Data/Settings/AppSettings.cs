/*
 * Holds the application's settings as one XML-serializable root: recent files plus project,
 * general, editor and visualizer sections, each behind a read-write property. DeepClone writes the
 * tree to a memory stream and reads it back, so the copy gets new section objects, not references
 * to these.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using Cymevio.Common.Framework.Data;
using Cymevio.Common.Framework.Settings;

using System.Collections.Generic;

namespace Cymevio.Database.Main.Data.Settings
{
    /// <summary>
    /// Root settings object, serialized as "AppSetings". The fixed Id identifies this settings
    /// record in storage.
    /// </summary>
    [Serializable]
    [XmlRoot("AppSetings")]
    public class AppSettings : BaseStorageData
    {
        /// <summary>
        /// Each section starts as a new instance, so a freshly built object has no null sections,
        /// though the setters below can still replace them, null included.
        /// </summary>
        List<String> lastUsedFiles = new List<string>();
        ProjectConfig projectSettings = new ProjectConfig();      
        GeneralSettings generalSettings = new GeneralSettings();
        EditorSettings editorSettings = new EditorSettings();
        Database.Data.Settings.VisualizerSettings visSettings = new Database.Data.Settings.VisualizerSettings();

        public AppSettings()
        {
            // XmlSerializer builds objects through this constructor, so a deserialized copy starts
            // with this same Id before stored values are applied.
            this.Id = new System.Guid("1b543d67-2f6e-4635-a1e5-c11c85130c11");
        }

        public List<String> LastUsedFiles
        {
            get { return lastUsedFiles; }
            set { lastUsedFiles = value; }
        }

        public ProjectConfig ProjectSettings
        {
            get { return projectSettings; }
            set { projectSettings = value; }
        }
        
        public GeneralSettings GeneralSettings
        {
            get { return generalSettings; }
            set { generalSettings = value; }
        }

        public EditorSettings EditorSettings
        {
            get { return editorSettings; }
            set { editorSettings = value; }
        }

        /// <summary>
        /// Deep copy made by an XML round-trip, so only publicly serializable state is copied.
        /// Returns null if serialization fails.
        /// </summary>
        public object DeepClone()
        {
            try
            {
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(AppSettings));
                    serializer.Serialize(ms, this);
                    // Rewinds after writing; without this Deserialize would start at the end of
                    // the stream and fail.
                    ms.Position = 0;
                    return (serializer.Deserialize(ms));
                }
            }

            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Category groups this property under Visualizer when shown in a property grid.
        /// </summary>
        [Category("Visualizer")]       
        public Database.Data.Settings.VisualizerSettings VisSettings
        {
            get { return visSettings; }
            set { visSettings = value; }
        }
    }
}
