/*
 * Three license locations with fixed values: Inbuilt is 0, ExternalAssembly 1 and HDD 2, so
 * Inbuilt is also the default.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

[Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
internal enum LicenseLocation
{
    [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    Inbuilt = 0,
    [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    ExternalAssembly = 1,
    [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    HDD = 2,
}
