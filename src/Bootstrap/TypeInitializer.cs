namespace Bootstrap
{
    /// <summary>
    /// The obfuscator's module initialisation hook; this build has nothing to initialise.
    /// </summary>
    internal static class TypeInitializer
    {
        internal static void Initialize()
        {
        }
    }
}
