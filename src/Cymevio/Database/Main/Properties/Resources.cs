namespace Cymevio.Database.Main.Properties
{
    /// <summary>
    /// The texts of the database main window's panels, from Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager resourceManager =
            new System.Resources.ResourceManager("Cymevio.Database.Main.Properties.Resources", typeof(Resources).Assembly);

        internal static string DELETEWARNING
        {
            get { return resourceManager.GetString("DELETEWARNING"); }
        }
    }
}
