/*
 * Small static helpers cast their Object arguments to a concrete type, such as AppDomain, Process,
 * ArrayList, SortedList, the framework license record, a symmetric algorithm or a stream, and
 * forward one call or property access, so callers can work with untyped values. LicenseKeyNames
 * holds key-name strings that its static constructor fills once, and the parsing code compares
 * against them. LicenseData carries a few license fields through encrypted text. EncryptPayload
 * joins the fields as key/value text, encrypts it with Rijndael in CBC mode and Base64-encodes the
 * result, and LoadFromEncrypted decrypts the text, splits it on '|' and parses the pairs back.
 * LicenseData2 holds a wider set of license settings with constructor defaults and checks an RSA
 * signature over a length-prefixed byte block.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Timers;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using System.ComponentModel;

namespace Licensing
{
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Each helper in this run casts its arguments with an explicit cast, so a value of the
        /// wrong runtime type throws InvalidCastException instead of yielding a default, and a null
        /// cast to a reference type passes through and then fails on member access.
        /// </summary>
        internal static Object GetBaseDirectory(Object domain) => ((AppDomain)domain).BaseDirectory;
        internal static bool DirectoryExists(Object path)
        {
            // Directory.Exists returns false rather than throwing for a null, empty or malformed
            // path, and also when the caller lacks permission to see the directory.
            return Directory.Exists((String)path);
        }
        /// <summary>
        /// ArrayList.IndexOf compares with Equals and returns -1 when item is absent, so callers
        /// test for a negative result rather than for zero.
        /// </summary>
        internal static Int32 IndexOfItem(Object list,Object item) => ((ArrayList)list).IndexOf(item);
        internal static Object GetSetupInformation(Object domain) => ((AppDomain)domain).SetupInformation;
		/// <summary>
		/// PrivateBinPath is null when the domain was set up without private probing directories,
		/// so callers must handle a null result.
		/// </summary>
		internal static Object GetPrivateBinPath(Object setup) => ((AppDomainSetup)setup).PrivateBinPath;
		/// <summary>
		/// AppDomain.GetData returns null for a name that has no stored value, so a null result
		/// cannot tell "not set" from "set to null".
		/// </summary>
		internal static Object GetAppDomainData(Object domain, Object name) => ((AppDomain)domain).GetData((String)name);
		/// <summary>
		/// Directory.GetFiles returns paths prefixed with the given directory, matches the pattern
		/// with * and ? wildcards, and throws DirectoryNotFoundException when the directory is
		/// missing; DirectoryExists can be used first to avoid that.
		/// </summary>
		internal static Object GetFilePaths(Object path, Object pattern) {
		    return Directory.GetFiles((String)path,(String)pattern);
		}
		internal static Object GetCurrentProcess(){
		    return Process.GetCurrentProcess();
		}
		/// <summary>
		/// MainWindowHandle is IntPtr.Zero for a process that has no visible main window, such as a
		/// console or service process.
		/// </summary>
		internal static IntPtr GetMainWindowHandle(Object process) => ((Process)process).MainWindowHandle;
		internal static void DisplayMessage(Object message){
		    ShowMessage((String)message);
		}
		/// <summary>
		/// DateTime.Now is local time, so it compares consistently with the other local values in
		/// this file, such as the dates LicenseData builds from DateTime.Now.
		/// </summary>
		internal static DateTime GetCurrentTime(){
		    return DateTime.Now;
		}
		/// <summary>
		/// The record accessors assume the argument is the framework LicenseRecord type and read or
		/// write one property each; the helper adds no range check, so for example
		/// SetExecutions(record, -1) passes -1 through unchanged.
		/// </summary>
		internal static global::LicenseLocation GetLicenseLocation(Object record) => ((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseLocation;
		internal static global::LicenseStatus GetLicenseStatus(Object record) => ((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseStatus;
		internal static void SetCustomEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Custom_Enabled = value;
		internal static void SetExecutionsEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Executions_Enabled = value;
		internal static void SetExecutions(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Executions = value;
		internal static void SetExecutionsCurrent(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Executions_Current = value;
		internal static void SetExpirationDateEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).ExpirationDate_Enabled = value;
		internal static void SetExpirationDate(Object record,DateTime value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).ExpirationDate = value;
		internal static void SetExpirationDaysEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).ExpirationDays_Enabled = value;
		internal static void SetExpirationDays(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).ExpirationDays = value;
		internal static void SetExpirationDaysCurrent(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).ExpirationDays_Current = value;
		internal static void SetGlobalTimeEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).GlobalTime_Enabled = value;
		internal static void SetGlobalTime(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).GlobalTime = value;
		internal static void SetGlobalTimeCurrent(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).GlobalTime_Current = value;
		internal static void SetInstancesEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Instances_Enabled = value;
		internal static void SetInstances(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Instances = value;
		internal static void SetRuntimeEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Runtime_Enabled = value;
		internal static void SetRuntime(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).Runtime = value;
		internal static Object GetLicenseInformation(Object record) => ((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseInformation;
		/// <summary>
		/// SortedList.Add throws ArgumentException for a duplicate or null key, so a list is
		/// cleared before it is refilled with the same keys.
		/// </summary>
		internal static void ClearSortedList(Object list) => ((SortedList)list).Clear();
		internal static void AddToSortedList(Object list,Object key,Object value) => ((SortedList)list).Add(key,value);
		internal static void SetRequireServerValidation(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).RequireLicenseServerValidation = value;
		internal static void SetLicenseServer(Object record,Object value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).LicenseServer = (String)value;
		internal static void SetHardwareId(Object record,Object value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareID = (String)value;
		internal static void SetHardwareLockEnabled(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_Enabled = value;
		internal static void SetHardwareLockCpu(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_CPU = value;
		internal static void SetHardwareLockMac(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_MAC = value;
		internal static void SetHardwareLockHdd(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_HDD = value;
		internal static void SetHardwareLockMainboard(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_Mainboard = value;
		internal static void SetHardwareLockOs(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_OS = value;
		internal static void SetHardwareLockBios(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareLock_BIOS = value;
		internal static void SetHardwareToleranceLevel(Object record,Int32 value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).HardwareToleranceLevel = value;
		internal static void SetTrialRestricted(Object record,Boolean value) => ((Cymevio.Analytics.Framework.LicenseRecord)record).TrialRestricted = value;
		/// <summary>
		/// ProcessName omits the file extension, which is the form GetProcessesByName expects, so
		/// the two helpers can be chained to find other processes with the current process's name.
		/// </summary>
		internal static Object GetProcessName(Object process) => ((Process)process).ProcessName;
		/// <summary>
		/// GetProcessesByName returns an empty array, not null, when no process matches.
		/// </summary>
		internal static Object GetProcessesByName(Object name){
		    return Process.GetProcessesByName((String)name);
		}
		/// <summary>
		/// Math.Abs throws OverflowException for Int32.MinValue because its positive counterpart
		/// does not fit in an Int32.
		/// </summary>
		internal static Int32 GetAbsoluteValue(Int32 value){
		    return Math.Abs(value);
		}
		/// <summary>
		/// DateTime.Compare returns a negative number, zero or a positive number and compares ticks
		/// only, ignoring DateTimeKind.
		/// </summary>
		internal static Int32 CompareDates(DateTime first,DateTime second){
		    return DateTime.Compare(first,second);
		}
		/// <summary>
		/// Returns true for equal instants as well, so a limit that falls on exactly the same tick
		/// counts as reached.
		/// </summary>
		internal static Boolean IsOnOrAfter(DateTime first,DateTime second){
		    return first >= second;
		}
		internal static Boolean AlwaysTrue() => true;
		internal static Boolean AlwaysFalse() => false;


		/// <summary>
		/// Mode must be set before CreateEncryptor2, because the transform takes the algorithm's
		/// settings at the moment it is created.
		/// </summary>
		internal static void SetCipherMode2(Object algorithm,CipherMode mode) => ((SymmetricAlgorithm)algorithm).Mode = mode;
		internal static Object CreateEncryptor2(Object algorithm,Object key,Object iv) => ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key,(byte[])iv);
		/// <summary>
		/// Encoding.Unicode is UTF-16 little-endian, two bytes per ordinary character, and GetBytes
		/// emits no byte-order mark, which matches the decoding that LicenseData uses.
		/// </summary>
		internal static Object GetUnicodeEncoding2(){
		    return Encoding.Unicode;
		}
		internal static Object GetEncodedBytes2(Object encoding,Object text) => ((Encoding)encoding).GetBytes((String)text);
		/// <summary>
		/// Bytes written to a CryptoStream in encrypt mode are buffered until a full block is
		/// ready; the last partial block only reaches the underlying stream on FlushCryptoStream2.
		/// </summary>
		internal static void WriteBytes(Object stream,Object buffer,Int32 offset,Int32 count) => ((Stream)stream).Write((byte[])buffer,offset,count);
		/// <summary>
		/// FlushFinalBlock pads and writes the final block; it must run once, after the last write
		/// and before the bytes are read out.
		/// </summary>
		internal static void FlushCryptoStream2(Object stream) => ((CryptoStream)stream).FlushFinalBlock();

		/// <summary>
		/// MemoryStream.ToArray still works after the stream is closed, so reading the bytes and
		/// closing can happen in either order.
		/// </summary>
		internal static Object ToByteArray(Object stream) => ((MemoryStream)stream).ToArray();
		internal static void CloseStream2(Object stream) => ((Stream)stream).Close();
		internal static Object ToBase64String2(Object bytes){
		    return Convert.ToBase64String((byte[])bytes);
		}
		internal static Boolean AlwaysTrueCheck() => true;
		internal static Boolean AlwaysFalseCheck() => false;
		/// <summary>
		/// LicenseKeyNames is a holder of static strings; the first access to any of its fields
		/// runs the static constructor, which fills them before the value is read.
		/// </summary>
		internal class LicenseKeyNames
		{
			internal static String ProductCodeKey;
			internal static String ActivationKey;
			internal static String UserNameKey;
			internal static String LicenseIdKey;
			internal static String StartDateKey;
			internal static String SignatureKey;
			internal static String HeaderKey;
			internal static String ValueTagKey;
			internal static String InstallDateKey;
			internal static String LastRunKey;
			internal static String TrialKey;
			internal static String PayloadPrefixKey;
			internal static String ProductCounterKey;
			internal static String BuildKey;
			internal static String RevisionKey;
			internal static String NotesKey;
			internal static String ChecksumKey;
			internal static String AuxiliaryKey;
			internal static String MachineKey;
			internal static String RegistryKey;
			internal static String ServerUrlKey;
			internal static String ProxyKey;
			internal static String TimeZoneKey;
			internal static String ExtraKey;
			internal static String LicenseTypeKey;
			internal static String MajorVersionKey;
			internal static String QuantityKey;
			internal static String DaysKey;
			internal static String SerialKey;
			internal static String IssueDateKey;
			internal static String ExpiryDateKey;
			internal static String CustomerKey;
			internal static String ExtensionKey;
			internal static String EmailKey;
			internal static String CurrentDateKey;

			public LicenseKeyNames()
			{
				Bootstrap.TypeInitializer.Initialize();
			}
			/// <summary>
			/// Each field receives the string returned for its own numeric argument. Parsing
			/// matches keys by exact string equality, so changing a number changes the key text and
			/// stops earlier payloads from matching that field.
			/// </summary>
			static LicenseKeyNames()
			{
				Bootstrap.TypeInitializer.Initialize();
				ProductCodeKey = n.ConfigLookup.GetString(6176);
				ActivationKey = n.ConfigLookup.GetString(6180);
				UserNameKey = n.ConfigLookup.GetString(6184);
				LicenseIdKey = n.ConfigLookup.GetString(6188);
				StartDateKey = n.ConfigLookup.GetString(6192);
				SignatureKey = n.ConfigLookup.GetString(6196);
				HeaderKey = n.ConfigLookup.GetString(6200);
				ValueTagKey = n.ConfigLookup.GetString(6204);
				InstallDateKey = n.ConfigLookup.GetString(6208);
				LastRunKey = n.ConfigLookup.GetString(6212);
				TrialKey = n.ConfigLookup.GetString(6216);
				PayloadPrefixKey = n.ConfigLookup.GetString(6220);
				ProductCounterKey = n.ConfigLookup.GetString(6224);
				BuildKey = n.ConfigLookup.GetString(6228);
				RevisionKey = n.ConfigLookup.GetString(6232);
				NotesKey = n.ConfigLookup.GetString(6236);
				ChecksumKey = n.ConfigLookup.GetString(6240);
				AuxiliaryKey = n.ConfigLookup.GetString(6244);
				MachineKey = n.ConfigLookup.GetString(6248);
				RegistryKey = n.ConfigLookup.GetString(6252);
				ServerUrlKey = n.ConfigLookup.GetString(6256);
				ProxyKey = n.ConfigLookup.GetString(6260);
				TimeZoneKey = n.ConfigLookup.GetString(6264);
				ExtraKey = n.ConfigLookup.GetString(6268);
				LicenseTypeKey = n.ConfigLookup.GetString(6272);
				MajorVersionKey = n.ConfigLookup.GetString(6276);
				QuantityKey = n.ConfigLookup.GetString(6280);
				DaysKey = n.ConfigLookup.GetString(6284);
				SerialKey = n.ConfigLookup.GetString(6288);
				IssueDateKey = n.ConfigLookup.GetString(6292);
				ExpiryDateKey = n.ConfigLookup.GetString(6296);
				CustomerKey = n.ConfigLookup.GetString(6300);
				ExtensionKey = n.ConfigLookup.GetString(6304);
				EmailKey = n.ConfigLookup.GetString(6308);
			}
		}
		
		/// <summary>
		/// LicenseData converts between these fields and encrypted Base64 text; EncryptPayload
		/// writes them and LoadFromEncrypted reads them back when both are given the same key and
		/// IV.
		/// </summary>
		internal class LicenseData
		{
			/// <summary>
			/// InstallDate is written under IssueDateKey and read back from that key.
			/// </summary>
			internal DateTime InstallDate;
			internal DateTime ExpiryDate;
			internal Int32 LicenseType;
			internal Int32 MajorVersion;
			internal Int32 Quantity;
			internal UInt64 Serial;
			internal Int32 Days;
			internal String Customer;
			/// <summary>
			/// Working buffer for EncryptPayload; it is rebuilt on every call and ends up holding
			/// the Base64 result.
			/// </summary>
			private String payloadText;

			public LicenseData()
			{
				Bootstrap.TypeInitializer.Initialize();
				// Builds the dates from year, month and day only, so they fall at midnight, which
				// is the same form ParseDate produces; a date that is written and read back
				// therefore compares equal.
				InstallDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
				ExpiryDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
				// Quantity starts at 1 and the strings start empty rather than null, so
				// EncryptPayload can run on a fresh instance without AppendValue throwing on a
				// null Customer.
				Quantity = 1;
				Customer = "";
				payloadText = "";
			}

			/// <summary>
			/// Decryption runs outside the try block, so bad Base64 (FormatException) or a wrong
			/// key, IV or padding (CryptographicException) propagates to the caller; only errors
			/// while parsing the pairs produce false.
			/// </summary>
			internal Boolean LoadFromEncrypted(String text,byte[] key,byte[] iv)
			{
				Byte[] cipherBytes = Convert.FromBase64String(text);
				RijndaelManaged rijndael = new RijndaelManaged();

				// With the default 128-bit block size, the IV must be 16 bytes and the key 16, 24
				// or 32 bytes, or CreateDecryptor throws.
				rijndael.Mode = CipherMode.CBC;

				ICryptoTransform decryptor = rijndael.CreateDecryptor(key,iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream,decryptor,CryptoStreamMode.Write);

				cryptoStream.Write(cipherBytes,0,cipherBytes.Length);
				// FlushFinalBlock removes the padding; a wrong key or corrupted text usually shows
				// up here as a CryptographicException.
				cryptoStream.FlushFinalBlock();

				Byte[] plainBytes = memoryStream.ToArray();

				memoryStream.Close();
				cryptoStream.Close();

				// The parameter is reused to hold the decrypted UTF-16 text, which matches the
				// Encoding.Unicode bytes that EncryptPayload encrypts.
				text = Encoding.Unicode.GetString(plainBytes,0,plainBytes.Length);

				try
				{
					// Even indices hold keys and odd indices hold values. For example, "A|1|B|2|C"
					// gives five parts, 5 / 2 = 2 pairs are read, and the trailing "C" is ignored.
					// Unknown keys are skipped, and a repeated key overwrites its earlier value. A
					// value containing '|' shifts every later pair out of place.
					String[] parts = text.Split('|');

					for(Int32 index = 0;index < parts.Length / 2;index++)
						if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.LicenseTypeKey)
							LicenseType = ParseInt(parts[index * 2 + 1]);
						else
							if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.MajorVersionKey)
								MajorVersion = ParseInt(parts[index * 2 + 1]);
							else
								if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.QuantityKey)
									Quantity = ParseInt(parts[index * 2 + 1]);
								else
									if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.DaysKey)
										Days = ParseInt(parts[index * 2 + 1]);
									else
										if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.SerialKey)
											Serial = ParseUlong(parts[index * 2 + 1]);
										else
											if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.IssueDateKey)
												InstallDate = ParseDate(parts[index * 2 + 1]);
											else
												if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.ExpiryDateKey)
													ExpiryDate = ParseDate(parts[index * 2 + 1]);
												else
													if(parts[index * 2] == CipherLicenseProvider.LicenseKeyNames.CustomerKey)
														Customer = parts[index * 2 + 1];
				}
				catch
				{
					// Fields assigned before the failing pair keep their new values, so a false
					// result can leave the object partly updated.
					return false;
				}

				return true;
			}

			/// <summary>
			/// The comparison is ordinal and case-sensitive, so a value that differs from the
			/// looked-up string only in case or surrounding spaces is not affirmative.
			/// </summary>
			internal Boolean IsAffirmative(String text)
			{
				if(text == n.ConfigLookup.GetString(6312))
					return true;
				return false;
			}

			/// <summary>
			/// Convert.ToInt32 throws FormatException for non-numeric text and OverflowException
			/// for values outside Int32; both are caught in LoadFromEncrypted.
			/// </summary>
			internal Int32 ParseInt(String text) => Convert.ToInt32(text);
			/// <summary>
			/// A negative number such as "-1" throws OverflowException, because the target type is
			/// unsigned.
			/// </summary>
			internal UInt64 ParseUlong(String text) => Convert.ToUInt64(text);
			/// <summary>
			/// The text is read at fixed offsets: four year digits, then two month digits, then two
			/// day digits. Text shorter than eight characters throws ArgumentOutOfRangeException,
			/// characters after the eighth are ignored, and an impossible month or day throws from
			/// the DateTime constructor.
			/// </summary>
			internal DateTime ParseDate(String text)
			{
				String year = text.Substring(0,4);
				String month = text.Substring(4,2);
				String day = text.Substring(6,2);

				return new DateTime(Convert.ToInt32(year),Convert.ToInt32(month),Convert.ToInt32(day));
			}

			/// <summary>
			/// Writes eight pairs in a fixed order and then encrypts them with the same Rijndael
			/// CBC and UTF-16 scheme that LoadFromEncrypted undoes. LoadFromEncrypted splits on
			/// '|', so it reads this output back only when the looked-up separators give that
			/// layout.
			/// </summary>
			internal String EncryptPayload(Byte[] key,Byte[] iv)
			{
				// Must be emptied first: AppendKey uses a non-empty buffer to decide whether to
				// add a separator, and the buffer still holds the previous Base64 result.
				payloadText = "";

				AppendKey(CipherLicenseProvider.LicenseKeyNames.LicenseTypeKey);
				AppendValue(LicenseType);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.MajorVersionKey);
				AppendValue(MajorVersion);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.QuantityKey);
				AppendValue(Quantity);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.DaysKey);
				AppendValue(Days);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.SerialKey);
				// Serial is a UInt64, so the boxed value takes AppendValue's UInt64 branch rather
				// than the Int32 one.
				AppendValue(Serial);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.IssueDateKey);
				AppendValue(InstallDate);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.ExpiryDateKey);
				AppendValue(ExpiryDate);

				AppendKey(CipherLicenseProvider.LicenseKeyNames.CustomerKey);
				AppendValue(Customer);

				// Uses the same UTF-16 encoding that LoadFromEncrypted decodes with; a different
				// encoding would turn the round trip into garbage text.
				Byte[] plainBytes = Encoding.Unicode.GetBytes(payloadText);
				RijndaelManaged rijndael = new RijndaelManaged();

				rijndael.Mode = CipherMode.CBC;

				ICryptoTransform encryptor = rijndael.CreateEncryptor(key,iv);
				MemoryStream memoryStream = new MemoryStream();
				CryptoStream cryptoStream = new CryptoStream(memoryStream,encryptor,CryptoStreamMode.Write);

				cryptoStream.Write(plainBytes,0,plainBytes.Length);
				cryptoStream.FlushFinalBlock();

				Byte[] cipherBytes = memoryStream.ToArray();

				memoryStream.Close();
				cryptoStream.Close();

				// From here on the buffer holds ciphertext, not key/value text; calling AppendKey
				// afterwards would append to the Base64 string.
				payloadText = Convert.ToBase64String(cipherBytes);

				return payloadText;
			}

			/// <summary>
			/// Adds a separator only when the buffer already has content, so the first key has no
			/// leading separator.
			/// </summary>
			internal void AppendKey(String key)
			{
				if(payloadText.Length > 0)
					payloadText += n.ConfigLookup.GetString(6316);
				payloadText += key;
			}

			/// <summary>
			/// Always writes a separator before the value, then chooses the format by runtime type:
			/// Int32, DateTime, UInt64 or String. Any other type throws, and so does a null string,
			/// because "is String" is false for null.
			/// </summary>
			internal void AppendValue(Object value)
			{
				payloadText += n.ConfigLookup.GetString(6320);
				if(value is Int32)
				{
					payloadText += ((Int32)value).ToString();
					return;
				}
				if(value is DateTime)
				{
					// Writes year, month and day with no separators between them; ParseDate reads
					// fixed widths of 4, 2 and 2, so the looked-up formats have to produce exactly
					// those widths for dates to round-trip.
					String dateString = ((DateTime)value).Year.ToString(n.ConfigLookup.GetString(6324)) + ((DateTime)value).Month.ToString(n.ConfigLookup.GetString(6328)) + ((DateTime)value).Day.ToString(n.ConfigLookup.GetString(6332));
					payloadText += dateString;
					return;
				}
				if(value is UInt64)
				{
					payloadText += ((UInt64)value).ToString();
					return;
				}
				if(value is String)
				{
					payloadText += value.ToString();
					return;
				}

				throw new Exception(n.ConfigLookup.GetString(6336));
			}
		}

		internal partial class LicenseData2
		{
			/// <summary>
			/// LicenseData2 groups enable flags, limits, texts and server settings; the constructor
			/// gives each field that is not left at its language default a starting value.
			/// </summary>
			internal String HeaderText;
			/// <summary>
			/// Created empty in the constructor, so callers can add to it without a null check.
			/// </summary>
			internal ArrayList Entries;
			internal Boolean ExecutionsEnabled;
			internal Boolean ExpirationDateEnabled;
			internal Boolean GlobalTimeEnabled;
			internal Boolean InstancesEnabled;
			internal Boolean RuntimeEnabled;
			internal Boolean CustomEnabled;
			internal Boolean HardwareLockEnabled;
			internal Boolean HardwareLockCpu;
			internal Boolean HardwareLockMac;
			internal Boolean HardwareLockHdd;
			internal Boolean HardwareLockMainboard;
			internal String ProductName;
			internal Boolean ExpirationDaysEnabled;
			internal Boolean HardwareLockOs;
			internal Boolean HardwareLockBios;
			internal String LicenseMessage;
			internal String LicenseTypeValue;
			internal Int32 ExecutionsLimit;
			internal Int32 ExecutionsCurrent;
			internal Boolean RequireServerValidation;
			internal Boolean ExpirationDaysFlag;
			internal Int32 ExpirationDays;
			internal Boolean TrialRestricted;
			internal DateTime ExpirationDate;
			internal Boolean RuntimeLimited;
			internal Int32 RuntimeLimit;
			internal Boolean HardwareToleranceEnabled;
			internal Int32 HardwareToleranceLevel;
			internal Boolean ServerValidation;
			internal Int32 ServerTimeoutSeconds;
			internal Boolean ServerRequired;
			internal Int32 ServerRetries;
			internal Boolean ProxyEnabled;
			internal Boolean ExecutionsLimited;
			internal Boolean ExpirationLimited;
			internal Boolean GlobalTimeLimited;
			internal Boolean InstancesLimited;
			internal Boolean CustomLimited;
			internal Boolean HardwareLimited;
			internal Boolean CpuCheck;
			internal Boolean MacCheck;
			internal Boolean HddCheck;
			internal Boolean MainboardCheck;
			internal Boolean OsCheck;
			internal Boolean BiosCheck;
			internal Boolean DebugMode;
			internal String ExecutionsText;
			internal String ExpirationText;
			internal String GlobalTimeText;
			internal String InstancesText;
			internal String RuntimeText;
			internal String HardwareText;
			internal String ProductText;
			internal String ContactText;
			internal String ServerAddress;
			internal String ValidationText;
			internal System.Collections.Hashtable Cache;

			/// <summary>
			/// Numeric defaults are 5 executions, 31 expiration days, 20 runtime, 10 hardware
			/// tolerance, 60 server timeout seconds and 1 retry. Flags the constructor does not
			/// set, such as GlobalTimeEnabled, InstancesEnabled, RuntimeEnabled and
			/// HardwareLockEnabled, start as false.
			/// </summary>
			public LicenseData2()
			{
				Bootstrap.TypeInitializer.Initialize();
				HeaderText = "";
				Entries = new ArrayList();
				ExecutionsEnabled = true;
				ExpirationDateEnabled = true;
				CustomEnabled = true;
				HardwareLockMac = true;
				ProductName = "";
				ExpirationDaysEnabled = true;
				LicenseMessage = n.ConfigLookup.GetString(6340);
				// Reading PayloadPrefixKey runs LicenseKeyNames' static constructor first if it
				// has not run yet, so this value is already filled in.
				LicenseTypeValue = CipherLicenseProvider.LicenseKeyNames.PayloadPrefixKey;
				ExecutionsLimit = 5;
				ExpirationDays = 31;
				// Unlike LicenseData's dates, this keeps the time of day: it is exactly one day
				// after the moment the object is constructed.
				ExpirationDate = System.DateTime.Now.AddDays(1);
				RuntimeLimit = 20;
				HardwareToleranceLevel = 10;
				ServerTimeoutSeconds = 60;
				ServerRetries = 1;
				ExecutionsLimited = true;
				ExpirationLimited = true;
				GlobalTimeLimited = true;
				InstancesLimited = true;
				CustomLimited = true;
				HardwareLimited = true;
				CpuCheck = true;
				MacCheck = true;
				HddCheck = true;
				MainboardCheck = true;
				OsCheck = true;
				BiosCheck = true;
				ExecutionsText = n.ConfigLookup.GetString(6344);
				ExpirationText = n.ConfigLookup.GetString(6348);
				GlobalTimeText = n.ConfigLookup.GetString(6352);
				InstancesText = n.ConfigLookup.GetString(6356);
				RuntimeText = n.ConfigLookup.GetString(6360);
				HardwareText = n.ConfigLookup.GetString(6364);
				ProductText = n.ConfigLookup.GetString(6368);
				ContactText = n.ConfigLookup.GetString(6372);
				ServerAddress = "";
				ValidationText = n.ConfigLookup.GetString(6376);
				Cache = new System.Collections.Hashtable();
			}


			/// <summary>
			/// The data layout is a little-endian Int32 length N, then N signature bytes, then the
			/// payload. For example, a 100-byte array with prefix 64 yields a 64-byte signature and
			/// a 100 - 4 - 64 = 32-byte payload. Any exception, including a null array or a
			/// negative length, returns false.
			/// </summary>
			internal Boolean ValidateSignature(Byte[] data)
			{
				try
				{
					MemoryStream stream = new MemoryStream(data);
					BinaryReader reader = new BinaryReader(stream);

					stream.Position = 0;

					// BinaryReader.ReadBytes returns fewer bytes than requested when the stream
					// ends early instead of throwing, so a short array gives a truncated signature
					// rather than an exception.
					Byte[] signature = reader.ReadBytes(reader.ReadInt32());

					Byte[] payload = reader.ReadBytes((Int32)(stream.Length - 4 - signature.Length));

					reader.Close();

					// The RSA key is built from an XML string looked up by number, and the
					// verification result alone decides the return value.
					if(CipherLicenseProvider.VerifySignature(CipherLicenseProvider.CreateRsaFromXml(n.ConfigLookup.GetString(6380)),payload,signature))
						return true;
					return false;
				}
				catch
				{
					return false;
				}
			}
        }
    }
}
