/*
 * Builds a machine-bound key string: it reads identifiers from WMI or the raw firmware table,
 * falling back from one source to the next, then passes the result through DecryptString and
 * formats its first 16 bytes into a string with separators inserted at fixed offsets. Each
 * identifier reader caches its result in a static field guarded by a static bool, so later calls
 * return the stored value instead of querying again. Nearby helpers read whole files, read or
 * write through native handles, and verify RSA signatures against a configured hash algorithm. A
 * long run of NoInlining wrappers takes and returns object, casts to the real type, and forwards
 * one library or member call, so a wrong argument type surfaces as InvalidCastException.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using Microsoft.Win32;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Management;
using System.Collections.Generic;
using System.Reflection.Emit;
namespace Licensing
{
partial class CipherLicenseProvider :LicenseProvider
{
private uint attemptCount = 1U;
/// <summary>
/// Produces the formatted license key from Description and a configured string rather than from the
/// hardware key; the ComputeHardwareKey call's return value is discarded, so its only effect here
/// is filling VersionLabel and the identifier caches.
/// </summary>
internal static string GetLicenseKey()
{
ComputeHardwareKey();
ErrorMessage = n.ConfigLookup.GetString(5972);
if(Description.Length > 0)
ErrorMessage = Description + ErrorMessage;
// The concatenated text goes through DecryptString before its bytes are taken, so the key depends
// on that transform's output, not on the raw text.
ErrorMessage = DecryptString(ErrorMessage);
// Encoding.Unicode is UTF-16, two bytes per character, so the 16 bytes read below cover only the
// first 8 characters; a result shorter than 8 characters makes the loop throw
// IndexOutOfRangeException.
var canonical_binary = Encoding.Unicode.GetBytes(ErrorMessage);
ErrorMessage = "";
for(var canonical_i = 0; canonical_i < 16; canonical_i++)
{
// Each byte is rendered with a format string taken from ConfigLookup, so the width of every piece
// depends on that configured format.
ErrorMessage = ErrorMessage + canonical_binary[canonical_i].ToString(n.ConfigLookup.GetString(5976));
}
ErrorMessage = n.ConfigLookup.GetString(5980) + ErrorMessage + n.ConfigLookup.GetString(5984);
// Each Insert offset is measured on the string as already lengthened by the prefix and by every
// earlier insert, so changing the length of any earlier piece shifts where the later separators
// land.
ErrorMessage = ErrorMessage.Insert(9, n.ConfigLookup.GetString(5988));
ErrorMessage = ErrorMessage.Insert(14, n.ConfigLookup.GetString(5992));
ErrorMessage = ErrorMessage.Insert(19, n.ConfigLookup.GetString(5996));
ErrorMessage = ErrorMessage.Insert(24, n.ConfigLookup.GetString(6000));
return ErrorMessage;
}
/// <summary>
/// Tries three identifier sources in order, moving on only when one throws; the readers catch most
/// of their own errors and return an empty string, so an empty result from the first source is kept
/// rather than triggering the next one.
/// </summary>
internal static string ComputeHardwareKey() 
{
VersionLabel = "";
try {
VersionLabel = GetCompositeHardwareId();
}
catch{
try {
VersionLabel = GetPhysicalDriveSerial();
}
catch{
try {
VersionLabel = GetSerialFromWmi();
}
catch{
VersionLabel = "";
}
}
}
// A configured suffix is always appended, so DecryptString receives non-empty input even when
// every hardware source returned nothing.
VersionLabel += n.ConfigLookup.GetString(6004);
if (Description.Length > 0)
VersionLabel = Description + VersionLabel;
VersionLabel = DecryptString(VersionLabel);
byte[] canonical_binary = Encoding.Unicode.GetBytes(VersionLabel);
VersionLabel = "";
// As in GetLicenseKey, only the first 16 UTF-16 bytes, meaning 8 characters, are formatted, and a
// shorter value makes the loop throw.
for(int canonical_i = 0; canonical_i < 16; canonical_i++)
{
VersionLabel += canonical_binary[canonical_i].ToString(n.ConfigLookup.GetString(6008));
}
VersionLabel = n.ConfigLookup.GetString(6012) + VersionLabel + n.ConfigLookup.GetString(6016);
VersionLabel = VersionLabel.Insert(9, n.ConfigLookup.GetString(6020));
VersionLabel = VersionLabel.Insert(14, n.ConfigLookup.GetString(6024));
VersionLabel = VersionLabel.Insert(19, n.ConfigLookup.GetString(6028));
VersionLabel = VersionLabel.Insert(24, n.ConfigLookup.GetString(6032));
return VersionLabel;
}
/// <summary>
/// Arguments are reordered before forwarding: ComputeKeyedHash takes (hardware id, key, product).
/// Any exception becomes 0, which a caller cannot tell apart from a write of zero bytes.
/// </summary>
internal static uint ComputeHashOrZero(
string p_Key_1,
string p_Product,
string p_HWID)
{
try
{return ComputeKeyedHash(p_HWID,p_Key_1,p_Product); }
catch
{return 0;}
}
/// <summary>
/// Maps any failure, including the file-not-found exception thrown below, to an empty string.
/// </summary>
internal static string ReadProviderStringSafe(
string p_Product,
string p_Version)
{
try
{return ReadProviderString(p_Product,p_Version); }
catch
{return "";}
}
/// <summary>
/// FromXmlString loads the public key, or the full key pair, from the XML the caller supplies;
/// malformed XML throws out of this method to the caller.
/// </summary>
internal static RsaProvider CreateRsaFromXml(string m_xml)
{
RsaProvider rsa = new RsaProvider();
rsa.FromXmlString(m_xml);
return rsa;
}
internal static bool VerifySignature(RsaProvider m_rsa,byte[] m_decrypted_binary,byte[] m_signature_binary)
{
// The hash algorithm is chosen by a configured name; HashAlgorithm.Create returns null for a name
// it does not recognise.
return m_rsa.VerifyData(m_decrypted_binary,HashAlgorithm.Create(n.ConfigLookup.GetString(6036)),m_signature_binary);
}
/// <summary>
/// Reads the whole file into one array; the file is opened with FileShare.Read, so other readers
/// may keep it open at the same time.
/// </summary>
internal static byte[] ReadFileBytes(string p_file_name)
{
byte[] canonical_data;
using(FileStream canonical_fs = new FileStream(p_file_name,FileMode.Open,FileAccess.Read,FileShare.Read))
{
int canonical_i = 0;
long canonical_l = canonical_fs.Length;
// The long length is cast to int, so the size only fits when the file is under 2 GB.
int canonical_length = (int) canonical_l;
canonical_data = new byte[canonical_length];
int canonical_n;
// FileStream.Read may return fewer bytes than requested, so the loop advances the offset by each
// count until the remaining length reaches zero.
while(canonical_length > 0)
{
canonical_n = canonical_fs.Read(canonical_data,canonical_i,canonical_length);
canonical_i += canonical_n;
canonical_length -= canonical_n;
}
}
return canonical_data;
}
static string ReadProviderString(
string p_Product,
string p_Version)
{
// The path is product plus a configured separator plus version; a handle equal to uint.MaxValue is
// treated as failure.
uint canonical_hKey = CreateFile(p_Product + n.ConfigLookup.GetString(6040) + p_Version,GenericRead,1,IntPtr.Zero,3,0,IntPtr.Zero);
if(canonical_hKey != uint.MaxValue)
{
uint canonical_size = GetFileSize(canonical_hKey,IntPtr.Zero);
byte[] canonical_buffer = new byte[canonical_size];
uint canonical_dummy = 0;
// The bytes-read count and the ReadFile result are not checked, so the whole buffer of GetFileSize
// bytes is decoded even if fewer bytes were filled.
ReadFile(canonical_hKey,canonical_buffer,canonical_size,ref canonical_dummy,IntPtr.Zero);
CloseHandle(canonical_hKey);
return Encoding.ASCII.GetString(canonical_buffer,0,canonical_buffer.Length);
}
else
throw new Exception(p_Product);
}
/// <summary>
/// Writes the ASCII bytes of the hardware id to a handle opened on key plus separator plus product,
/// and returns the byte count WriteFile reports, so for an id of "ABC" a full write returns 3.
/// </summary>
static uint ComputeKeyedHash(
string p_HWID,
string p_Key_1,
string p_Product)
{
byte[] p_HWID_english = Encoding.ASCII.GetBytes(p_HWID);
uint canonical_flags = 0;
uint canonical_hKey = CreateFile(p_Key_1 + n.ConfigLookup.GetString(6044) + p_Product,GenericWrite,2,IntPtr.Zero,2,0,IntPtr.Zero);
bool canonical_result = WriteFile(canonical_hKey,p_HWID_english,(uint) p_HWID_english.Length,ref canonical_flags,IntPtr.Zero);
// The handle is closed before the write result is checked; a failed write then raises
// Win32Exception built from the last Win32 error.
CloseHandle(canonical_hKey);
if (!canonical_result)
throw new Win32Exception(Marshal.GetLastWin32Error());
return canonical_flags;
}
/// <summary>
/// IsDisposed marks this query as done; it is set after the try, so a failed query is also cached
/// and never retried.
/// </summary>
static string GetSerialFromWmi() 
{
if(IsDisposed == false)
{
try
{
var canonical_systemID = string.Empty;
var canonical_mc = new ManagementClass(n.ConfigLookup.GetString(6048));
var canonical_moc = canonical_mc.GetInstances();
// Takes the first instance whose property converts to a non-empty string; instances whose property
// is missing or null throw inside the inner try and are skipped.
foreach (ManagementObject canonical_mo in canonical_moc)
if (canonical_systemID == string.Empty)
{
try
{
canonical_systemID = canonical_mo.Properties[n.ConfigLookup.GetString(6052)].Value.ToString();
if (canonical_systemID.Length == 0)
canonical_systemID = string.Empty;
else break;
}
catch
{}
}
SerialNumber = canonical_systemID;
}
catch
{}
IsDisposed = true;
}
if(SerialNumber == string.Empty)
SerialNumber="";
return SerialNumber;
}
/// <summary>
/// IsInitialized is set before the query, so even a query that throws is cached and the stored
/// ContactEmail is returned from then on.
/// </summary>
static string GetCompositeHardwareId() 
{
if(IsInitialized == false)
{
IsInitialized = true;
try
{
var canonical_moc = QueryWmiInstances(n.ConfigLookup.GetString(6056));
// Three properties are joined in a fixed order; each GetFirstPropertyValue call enumerates the
// collection separately, so the three parts can come from different instances.
ContactEmail = GetFirstPropertyValue(canonical_moc,n.ConfigLookup.GetString(6060)) + GetFirstPropertyValue(canonical_moc,n.ConfigLookup.GetString(6064)) + GetFirstPropertyValue(canonical_moc,n.ConfigLookup.GetString(6068));
}
catch
{}
if(ContactEmail == string.Empty)
ContactEmail="";
}
return ContactEmail;
}
/// <summary>
/// Prefers the firmware table dump; only when that comes back empty does it fall back to scanning
/// WMI instances, and IsValid caches either outcome.
/// </summary>
static string GetSystemUuid()
{
if(IsValid == false)
{
try
{
var canonical_result = ReadRawFirmwareTable();
if (canonical_result.Length == 0)
{
canonical_result = string.Empty;
var canonical_mc = new ManagementClass(n.ConfigLookup.GetString(6072));
var canonical_moc = canonical_mc.GetInstances();
foreach (ManagementObject canonical_mo in canonical_moc)
{
if (canonical_result != string.Empty)
break;
try
{
// An instance is used only when its flag property is true and the value property is present and
// non-empty; that value is upper-cased and a configured substring is removed.
if (canonical_mo[n.ConfigLookup.GetString(6076)] != null)
if (
(bool) canonical_mo[n.ConfigLookup.GetString(6080)]
&& canonical_mo[n.ConfigLookup.GetString(6084)] != null
&& canonical_mo[n.ConfigLookup.GetString(6088)].ToString().Length > 0)
{
canonical_result =
canonical_mo[n.ConfigLookup.GetString(6092)].ToString().ToUpper();
canonical_result = canonical_result.Replace(n.ConfigLookup.GetString(6096), "");
}
}
catch
{}
}
}
Comment = canonical_result;
}
catch
{}
IsValid = true;
}
if(Comment == string.Empty)
Comment="";
return Comment;
}
/// <summary>
/// Opens a fresh WMI class and returns the first instance's property that converts to a string; a
/// missing class, a failed query or no usable instance all give an empty string.
/// </summary>
internal static string GetWmiPropertyValue(string p_Class, string p_Property)
{
var canonical_result = "";
try
{
var canonical_mc = new ManagementClass(p_Class);
var canonical_moc = canonical_mc.GetInstances();
foreach (ManagementObject canonical_mo in canonical_moc)
if (canonical_result == "")
{
try
{
canonical_result = canonical_mo[p_Property].ToString();
break;
}
catch
{canonical_result = "";}
}
}
catch
{canonical_result = "";}
return canonical_result;
}
/// <summary>
/// Same first-readable-instance rule as GetWmiPropertyValue, applied to a collection the caller has
/// already queried; the break stops after the first success, and a failing instance resets the
/// result and moves on.
/// </summary>
internal static string GetFirstPropertyValue(ManagementObjectCollection p_moc, string p_Property)
  {
    string canonical_result = "";
    try
    {
      foreach (ManagementObject canonical_mo in p_moc)
      {
        if (canonical_result == "")
        {
          {
            try
            {
              canonical_result = canonical_mo[p_Property].ToString();
              break;
            }
            catch
            {
              canonical_result = "";
            }
          }
        }
      }
    }
    catch
    {
      canonical_result = "";
    }
    return canonical_result;
  }
  /// <summary>
  /// Exceptions from a missing class or a failed query are not caught here; callers wrap this call
  /// in try.
  /// </summary>
  internal static ManagementObjectCollection QueryWmiInstances(string p_Class)
  {
    ManagementClass canonical_mc = new ManagementClass(p_Class);
    ManagementObjectCollection canonical_moc = canonical_mc.GetInstances();
    return canonical_moc;
  }
/// <summary>
/// Four properties from one query are joined in order; IsLocked is set inside the try before the
/// query, so a failure leaves StatusText empty and is not retried.
/// </summary>
static string GetCompositeSystemId()
  {
    if (IsLocked == false)
    {
      try
      {
        IsLocked = true;
        var canonical_moc = QueryWmiInstances(n.ConfigLookup.GetString(6100));
        StatusText = GetFirstPropertyValue(canonical_moc, n.ConfigLookup.GetString(6104)) + GetFirstPropertyValue(canonical_moc, n.ConfigLookup.GetString(6108)) + GetFirstPropertyValue(canonical_moc, n.ConfigLookup.GetString(6112)) + 
                     GetFirstPropertyValue(canonical_moc, n.ConfigLookup.GetString(6116));
      }
      catch
      {
        StatusText = "";
      }
    }
    return StatusText;
  }
/// <summary>
/// Caches a single class and property lookup in Footer; IsLoaded is set before the lookup, so it
/// runs once per process.
/// </summary>
static string GetCachedWmiValue()
{
  if(IsLoaded == false)
  {
  try
  {
  IsLoaded = true;
  Footer= GetWmiPropertyValue(n.ConfigLookup.GetString(6120),n.ConfigLookup.GetString(6124));
  }
  catch
  {Footer="";}
  }
  return Footer;
}
  /// <summary>
  /// Scans instances for the first identifier that passes three filters, caching the result in
  /// LicenseOwner behind IsActive.
  /// </summary>
  static string GetPhysicalDriveSerial()
{
  
  if(IsActive == false)
  {
    IsActive = true;
    try
    {
      var canonical_systemID = string.Empty;
      var canonical_mc = new ManagementClass(n.ConfigLookup.GetString(6128));
      var canonical_moc = canonical_mc.GetInstances();
      foreach (ManagementObject canonical_mo in canonical_moc)
      {
      try
      {
      if (canonical_systemID == string.Empty
        && canonical_mo.Properties[n.ConfigLookup.GetString(6132)] != null
        && canonical_mo.Properties[n.ConfigLookup.GetString(6136)].Value != null)
      {
        canonical_systemID = canonical_mo.Properties[n.ConfigLookup.GetString(6140)].Value.ToString();
        // A value containing the configured marker substring is discarded, and so is any instance
        // whose two checked properties match their configured values; the scan then continues to
        // the next instance.
        if (canonical_systemID.Length > 0 && canonical_systemID.IndexOf(n.ConfigLookup.GetString(6144)) >= 0)
        canonical_systemID = "";
        if (canonical_mo.Properties[n.ConfigLookup.GetString(6148)] != null
          && canonical_mo.Properties[n.ConfigLookup.GetString(6152)].Value != null)
        {
        if (canonical_mo.Properties[n.ConfigLookup.GetString(6156)].Value.ToString() == n.ConfigLookup.GetString(6160))
        canonical_systemID = "";
        if (canonical_mo.Properties[n.ConfigLookup.GetString(6164)].Value.ToString() == n.ConfigLookup.GetString(6168))
        canonical_systemID = "";
        }
        if (canonical_systemID.Length == 0)
        canonical_systemID = string.Empty;
        else break;
      }
      }
      catch
      {}
    }
    if(canonical_systemID == string.Empty)
    canonical_systemID="";
    LicenseOwner=canonical_systemID;
    if (LicenseOwner.Length > 0)
    {
    // Only the text after the last backslash is kept, so "A\B\C" becomes "C"; a value with no
    // backslash is kept whole.
    var canonical_tokens = LicenseOwner.Split('\\');
    LicenseOwner = canonical_tokens[canonical_tokens.Length - 1];
    }
    }
    catch
    {LicenseOwner="";}
  }
  return LicenseOwner;
}
/// <summary>
/// Reads a firmware table into unmanaged memory and returns its bytes formatted one by one, or an
/// empty string on failure.
/// </summary>
internal static string ReadRawFirmwareTable()
{
var canonical_hdd_ID = string.Empty;
try
{
long canonical_SIZE = Marshal.SizeOf(typeof (FirmwareTableData));
var canonical_ptrData = Marshal.AllocHGlobal(new IntPtr(canonical_SIZE));
var canonical_status = QueryFirmwareTable(canonical_ptrData,ref canonical_SIZE);
// On status 111 the first call has updated canonical_SIZE, the buffer is reallocated to that size
// and the query is retried once; any other non-zero status frees the buffer and returns empty.
if (canonical_status == 111)
{
canonical_ptrData = Marshal.ReAllocHGlobal(canonical_ptrData,
new IntPtr(canonical_SIZE));
canonical_status = QueryFirmwareTable(canonical_ptrData,
ref canonical_SIZE);
}
if (canonical_status == 0)
{
var canonical_ptr = canonical_ptrData;
var canonical_sptd =
(FirmwareTableData)
Marshal.PtrToStructure(
canonical_ptr,
typeof (FirmwareTableData));
// Formats TableLength bytes from the marshalled structure; if TableLength exceeds the array, the
// exception is caught and the bytes formatted so far are returned.
for (var canonical_i =
0;
canonical_i
< (long)
canonical_sptd.TableLength;
canonical_i++)
canonical_hdd_ID += canonical_sptd.TableBytes[canonical_i].ToString(n.ConfigLookup.GetString(6172));
Marshal.FreeHGlobal(canonical_ptrData);
}
else
{
Marshal.FreeHGlobal(canonical_ptrData);
}
}
catch
{}
if(canonical_hdd_ID == string.Empty)
canonical_hdd_ID="";
return canonical_hdd_ID;
}
internal static bool ReturnTrue ()
{
return true;
}
internal static bool ReturnFalse ()
{
return false;
}
/// <summary>
/// NoInlining keeps each wrapper a separate call frame; every wrapper casts its object arguments to
/// the expected type, so a mismatch throws InvalidCastException at the call.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetAssemblyFullName(object assembly)
{
return ((Assembly)assembly).FullName;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetSortedListItem(object list, object key)
{
return ((SortedList)list)[key];
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
{
return Type.GetTypeFromHandle(handle);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetReferencedAssemblyNames(object assembly)
{
return ((Assembly)assembly).GetReferencedAssemblies();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetAssemblyName(object assembly)
{
return ((Assembly)assembly).GetName();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetAssemblyNameFullName(object assemblyName)
{
return ((AssemblyName)assemblyName).FullName;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool AreStringsEqual(object left, object right)
{
return (string)left == (string)right;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object OpenManifestResourceStream(object assembly, object name)
{
return ((Assembly)assembly).GetManifestResourceStream((string)name);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetBinaryReaderStream(object reader)
{
return ((BinaryReader)reader).BaseStream;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetStreamPosition(object stream, long position)
{
((Stream)stream).Position = position;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static long GetStreamLength(object stream)
{
return ((Stream)stream).Length;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ReadBinaryBytes(object reader, int count)
{
return ((BinaryReader)reader).ReadBytes(count);
}
/// <summary>
/// Recomputes the key on every call by running the full hardware and formatting path, then returns
/// it boxed as object.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetLicenseKeyObject()
{
return GetLicenseKey();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ConcatStrings(object first, object second)
{
return string.Concat((string)first, (string)second);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool CheckLicenseFlag()
{
return IsLicenseFlagSet();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object OpenRegistrySubKey(object key, object name, bool writable)
{
return ((RegistryKey)key).OpenSubKey((string)name, writable);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetRegistryValue(object key, object name)
{
return ((RegistryKey)key).GetValue((string)name);
}
/// <summary>
/// Returns whatever LoadFromEncrypted reports, with the text decrypted using the given key and IV.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool DecryptPayload(object data, object text, object key, object iv)
{
return ((LicenseData)data).LoadFromEncrypted((string)text, (byte[])key, (byte[])iv);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ResolveStringResource(object value)
{
return n.ConfigLookup.Resolve(value);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetStringLength(object text)
{
return ((string)text).Length;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool FileExists(object path)
{
return File.Exists((string)path);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetDirectoryPath(object path)
{
return Path.GetDirectoryName((string)path);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ReadProviderStringBoxed(object product, object version)
{
return ReadProviderStringSafe((string)product, (string)version);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetFolderPathValue(Environment.SpecialFolder folder)
{
return Environment.GetFolderPath(folder);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ConcatThreeStrings(object first, object second, object third)
{
return string.Concat((string)first, (string)second, (string)third);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetUnicodeEncoding()
{
return Encoding.Unicode;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ReadFileBytesBoxed(object path)
{
return ReadFileBytes((string)path);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object DecodeBytes(object encoding, object bytes)
{
return ((Encoding)encoding).GetString((byte[])bytes);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetTickCount()
{
return Environment.TickCount;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateRegistrySubKey(object key, object name)
{
return ((RegistryKey)key).CreateSubKey((string)name);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object EncryptPayload(object data, object key, object iv)
{
return ((LicenseData)data).EncryptPayload((byte[])key, (byte[])iv);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetRegistryValue(object key, object name, object value)
{
((RegistryKey)key).SetValue((string)name, value);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void CloseRegistryKey(object key)
{
((RegistryKey)key).Close();
}
/// <summary>
/// Arguments are forwarded in ComputeHashOrZero's own order (key, product, hardware id), so
/// failures come back as 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static uint ComputeKeyedHashSafe(object key, object product, object hardwareId)
{
return ComputeHashOrZero((string)key, (string)product, (string)hardwareId);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetEncodedBytes(object encoding, object text)
{
return ((Encoding)encoding).GetBytes((string)text);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void WriteStreamBytes(object stream, object buffer, int offset, int count)
{
((Stream)stream).Write((byte[])buffer, offset, count);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void CloseStream(object stream)
{
((Stream)stream).Close();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetCipherMode(object algorithm, CipherMode mode)
{
((SymmetricAlgorithm)algorithm).Mode = mode;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateEncryptorTransform(object algorithm, object key, object iv)
{
return ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetAsciiEncoding()
{
return Encoding.ASCII;
}
/// <summary>
/// The six flags are passed through unchanged to BuildCipherStream.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateCipherStream(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
{
return BuildCipherStream(first, second, third, fourth, fifth, sixth);
}
/// <summary>
/// FlushFinalBlock writes the last padded block; it has to run after the final write and before the
/// underlying MemoryStream is read with ToArray, or the output is incomplete.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void FlushCryptoStream(object stream)
{
((CryptoStream)stream).FlushFinalBlock();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object MemoryStreamToArray(object stream)
{
return ((MemoryStream)stream).ToArray();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ToBase64String(object bytes)
{
return Convert.ToBase64String((byte[])bytes);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object FromBase64String(object text)
{
return Convert.FromBase64String((string)text);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object CreateDecryptorTransform(object algorithm, object key, object iv)
{
return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object DecodeBytesRange(object encoding, object bytes, int index, int count)
{
return ((Encoding)encoding).GetString((byte[])bytes, index, count);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int IndexOfString(object text, object value)
{
return ((string)text).IndexOf((string)value);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void CloseBinaryReader(object reader)
{
((BinaryReader)reader).Close();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool VerifyHashBytes(object data, object bytes)
{
return ((LicenseData2)data).ValidateSignature((byte[])bytes);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool CheckHashBytes(object data, object bytes)
{
return ((LicenseData2)data).TryLoadLicense((byte[])bytes);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int ReadInt32Value(object reader)
{
return ((BinaryReader)reader).ReadInt32();
}
/// <summary>
/// Returns the framework license service's current license as object, for the record setters below.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCurrentLicense()
{
return Cymevio.Analytics.Framework.LicenseService.CurrentLicense;
}
/// <summary>
/// The setters below each cast the record to the framework's license record type and assign one
/// status or location field.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLicenseLocation(object record, global::LicenseLocation location)
{
((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseLocation = location;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetLicenseStatus(object record, global::LicenseStatus status)
{
((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseStatus = status;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetExternalAssemblyStatus(object record, global::LicenseStatus status)
{
((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseStatus_ExternalAssembly = status;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetHddLicenseStatus(object record, global::LicenseStatus status)
{
((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseStatus_HDD = status;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void SetSortedListItem(object list, object key, object value)
{
((SortedList)list)[key] = value;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object SubstringValue(object text, int start, int length)
{
return ((string)text).Substring(start, length);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool AreStringsNotEqual(object left, object right)
{
return (string)left != (string)right;
}
/// <summary>
/// UsageMode distinguishes design-time from runtime use of the license context.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static LicenseUsageMode GetLicenseUsageMode(object context)
{
return ((LicenseContext)context).UsageMode;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCurrentAppDomain()
{
return AppDomain.CurrentDomain;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetAppDomainAssemblies(object domain)
{
return ((AppDomain)domain).GetAssemblies();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetHashtableEnumerator(object table)
{
return ((Hashtable)table).GetEnumerator();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetDictionaryKey(object enumerator)
{
return ((IDictionaryEnumerator)enumerator).Key;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetDictionaryValue(object enumerator)
{
return ((IDictionaryEnumerator)enumerator).Value;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool MoveNextEnumerator(object enumerator)
{
return ((IEnumerator)enumerator).MoveNext();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void FillRandomBytes(object random, object buffer)
{
((Random)random).NextBytes((byte[])buffer);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static void CopyArrayElements(object source, int sourceIndex, object destination, int destinationIndex, int length)
{
Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ToBase64Segment(object bytes, int offset, int length)
{
return Convert.ToBase64String((byte[])bytes, offset, length);
}
/// <summary>
/// GetCallingAssembly reports the assembly of the method that called this wrapper; NoInlining keeps
/// the JIT from merging frames and changing that answer.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetCallingAssembly()
{
return Assembly.GetCallingAssembly();
}
/// <summary>
/// Uses the Assembly inequality operator, not a comparison of assembly names.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static bool AreAssembliesNotEqual(object left, object right)
{
return (Assembly)left != (Assembly)right;
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int AddToArrayList(object list, object value)
{
return ((ArrayList)list).Add(value);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetEntryAssemblyObject()
{
return Assembly.GetEntryAssembly();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetExecutingAssemblyObject()
{
return Assembly.GetExecutingAssembly();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ReplaceText(object text, object oldValue, object newValue)
{
return ((string)text).Replace((string)oldValue, (string)newValue);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetArrayListItem(object list, int index)
{
return ((ArrayList)list)[index];
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetManifestResourceNames2(object assembly)
{
return ((Assembly)assembly).GetManifestResourceNames();
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object ToUpperText(object text)
{
return ((string)text).ToUpper();
}
/// <summary>
/// Returns the count actually read, which may be less than count and is 0 at end of stream, so
/// callers must loop.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int ReadStreamBytes(object stream, object buffer, int offset, int count)
{
return ((Stream)stream).Read((byte[])buffer, offset, count);
}
[MethodImpl(MethodImplOptions.NoInlining)]
internal static int GetArrayListCount(object list)
{
return ((ArrayList)list).Count;
}
/// <summary>
/// Forwards to ReadLicenseKeyFromStore and returns its result as object.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
internal static object GetStoredLicenseKey()
{
return ReadLicenseKeyFromStore();
}
}
}
