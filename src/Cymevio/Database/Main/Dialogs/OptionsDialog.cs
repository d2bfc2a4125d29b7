using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using App;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Database.Main.UI.Settings;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// The general settings, edited on a copy: OK makes the copy the program's settings, Cancel
    /// leaves them, and the list view style, as they were.
    /// </summary>
    internal class OptionsDialog : InputDialog
    {
        private readonly GeneralSettings settings;
        private readonly View listView = Program.listView;

        public OptionsDialog()
            : base("Options", null, null)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(GeneralSettings));
            using (MemoryStream copy = new MemoryStream())
            {
                serializer.Serialize(copy, Program.appSettings.GeneralSettings);
                copy.Position = 0;
                settings = (GeneralSettings)serializer.Deserialize(copy);
            }
            AddRow("editor", "", new GeneralSettingsEditor(settings), 230).Left = 12;
            AddButtons();
            FormClosed += delegate
            {
                if (DialogResult != DialogResult.OK)
                    Program.listView = listView;
            };
        }

        protected override void Run()
        {
            Program.appSettings.GeneralSettings = settings;
        }
    }
}
