/*
 * Ten license states numbered in declaration order from NotChecked at zero, which is also the
 * default, up to Reactivated at nine.
 */
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

[Obfuscation(Exclude = true, ApplyToMembers=true, StripAfterObfuscation = true)]
internal enum LicenseStatus
{
    [Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    NotChecked = 0, 
    /// <summary>
    /// Licensed and every later value take no explicit number, so inserting a member anywhere here
    /// changes the integer of each value after it.
    /// </summary>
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
