using System;

namespace MetadataAccess
{
    /// <summary>
    /// The obfuscator's token resolver: the type that a metadata token names in this module.
    /// </summary>
    internal static class MetadataResolver
    {
        internal static RuntimeTypeHandle GetRuntimeTypeHandle(int metadataToken)
        {
            return typeof(MetadataResolver).Module.ResolveType(metadataToken).TypeHandle;
        }
    }
}
