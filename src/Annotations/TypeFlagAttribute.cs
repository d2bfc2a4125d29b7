/*
 * Declares a marker attribute for classes and structs whose constructor calls
 * Bootstrap.TypeInitializer.Initialize, a static string-to-int dictionary, and an enum of license
 * check outcomes. The attribute's call runs whenever reflection creates an instance of it.
 */
using System;
using System.Reflection;

namespace Annotations
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class TypeFlagAttribute : Attribute
    {
        /// <summary>
        /// Attribute constructors run only when reflection creates an instance, for example through
        /// GetCustomAttributes, so the call happens then rather than when the marked type loads,
        /// and it happens again for each instance created.
        /// </summary>
        public TypeFlagAttribute() => Bootstrap.TypeInitializer.Initialize();
    }
}

internal class Registry
{
    /// <summary>
    /// Nothing here assigns this field, so it starts as null, and reading from it before another
    /// part assigns it throws.
    /// </summary>
    internal static System.Collections.Generic.Dictionary<string, int> Entries;
}

namespace Licensing
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    internal enum LicenseStatus
    {
        /// <summary>
        /// NotChecked is the first member, so it has value 0 and is what an unset LicenseStatus
        /// field holds by default.
        /// </summary>
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        NotChecked,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Licensed,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        EvaluationMode,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        EvaluationExpired,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        LicenseFileNotFound,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        HardwareNotMatched,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        InvalidSignature,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        ServerValidationFailed,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Deactivated,
        [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
        Reactivated
    }
}
