using System;
using System.Reflection;

namespace n
{
    /// <summary>
    /// The obfuscator's table of hidden strings. The table is not part of the sources, and
    /// nothing here decodes it: every lookup fails, so whatever needs a hidden string (the
    /// licence above all) is refused.
    /// </summary>
    internal static class ConfigLookup
    {
        internal static string GetString(int id)
        {
            throw new NotSupportedException("Hidden string " + id + " is not available.");
        }

        internal static object Resolve(object value)
        {
            throw new NotSupportedException("Hidden strings are not available.");
        }

        /// <summary>
        /// The file the assembly was loaded from.
        /// </summary>
        internal static object GetAssemblyLocation(Assembly assembly)
        {
            return assembly.Location;
        }
    }
}
