/*
 * Counts elapsed trial time on a timer, saves the count in several places and ends the evaluation
 * once a limit is reached; it also holds a self-contained RSA engine and the unsigned big-integer
 * arithmetic it runs on. OnTimerTick runs under a shared lock, raises the counter, writes the
 * value from clock.EncryptPayload to the registry, to a file beside the assembly and to a common
 * application-data file, and then checks the limit. Key parts reach RsaProvider through
 * FromXmlString or ImportParameters as BigNumber fields. SignData and SignDigest build a type-1
 * block and raise it to the private exponent; VerifyData and VerifyDigest raise the signature to
 * the public exponent and check that block. EncryptWithRandomPadding and DecryptPkcs1 do the
 * type-2 block the same way, and every modular power goes through a Barrett-style ModularReducer
 * built from the modulus.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml;
using Microsoft.Win32;

namespace Licensing
{
	internal partial class CipherLicenseProvider : LicenseProvider
	{
		private partial class LicenseRecord
		{
			/// <summary>
			/// Timer callback that advances the trial counter by one per tick. The whole body holds
			/// CipherLicenseProvider.StateObject through Monitor.Enter with a lock-taken flag, so
			/// ticks run one at a time. The finally block releases the lock only if it was actually
			/// taken. The registry, assembly-folder and common-folder writes each sit in their own
			/// empty catch, so a failure in one still lets the rest run, and the expiry check runs
			/// either way.
			/// </summary>
			internal void OnTimerTick(object state)
			{
				bool flag = false;
				object obj2 = null;
				try
				{
					Monitor.Enter(obj2 = CipherLicenseProvider.StateObject, ref flag);
					// The counter goes up before anything is saved, so every store gets the value
					// that includes this tick.
					clock.MajorVersion += 1;
					Cymevio.Analytics.Framework.LicenseService.CurrentLicense.GlobalTime_Current = clock.MajorVersion;
					try
					{
						string keyPath = CipherLicenseProvider.LicenseKeyNames.ProductCodeKey;
						string text2 = CipherLicenseProvider.VersionLabel + n.ConfigLookup.GetString(6644);
						RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser;
						// The base hive is CurrentUser unless UseMachineRegistry() returns true,
						// and then it is LocalMachine. The same choice is made again before each
						// open or create below.
						if (CipherLicenseProvider.UseMachineRegistry())
						{
							registryKey = Microsoft.Win32.Registry.LocalMachine;
						}
						// The key is first opened read-only just to see whether it exists; if it
						// is missing it is created, and then it is opened again with write access
						// for SetValue.
						RegistryKey subkey = registryKey.OpenSubKey(keyPath + text2, false);
						if (subkey == null)
						{
							registryKey = Microsoft.Win32.Registry.CurrentUser;
							if (CipherLicenseProvider.UseMachineRegistry())
							{
								registryKey = Microsoft.Win32.Registry.LocalMachine;
							}
							subkey = registryKey.CreateSubKey(keyPath + text2);
						}
						registryKey = Microsoft.Win32.Registry.CurrentUser;
						if (CipherLicenseProvider.UseMachineRegistry())
						{
							registryKey = Microsoft.Win32.Registry.LocalMachine;
						}
						subkey = registryKey.OpenSubKey(keyPath + text2, true);
						if (subkey != null)
						{
							subkey.SetValue(n.ConfigLookup.GetString(6648), clock.EncryptPayload(this.key, this.iv4));
							subkey.Close();
						}
					}
					catch
					{
					}
					try
					{
						// The assembly location is looked up three times. The call is made only
						// when that location is a non-empty path to a file that exists, and it
						// passes that file's directory.
						if (n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString().Length > 0 && File.Exists(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString()))
						{
							CipherLicenseProvider.ComputeHashOrZero(Path.GetDirectoryName(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString()), CipherLicenseProvider.ErrorMessage, clock.EncryptPayload(this.key, this.iv4));
						}
					}
					catch
					{
					}
					try
					{
						// The file name is the CommonApplicationData path joined directly to
						// UserNameKey and ErrorMessage with no separator added, so any separator
						// must come from those strings. FileMode.Create empties an existing file
						// before the write.
						FileStream stream = new FileStream(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + CipherLicenseProvider.LicenseKeyNames.UserNameKey + CipherLicenseProvider.ErrorMessage, FileMode.Create, FileAccess.ReadWrite);
						// The text is stored as UTF-16 little-endian bytes (Encoding.Unicode),
						// with no byte-order mark written by GetBytes.
						byte[] bytes = System.Text.Encoding.Unicode.GetBytes(clock.EncryptPayload(this.key, this.iv4));
						stream.Write(bytes, 0, bytes.Length);
						stream.Close();
					}
					catch
					{
					}
					// Expiry is reached once the counter equals or passes ServerTimeoutSeconds.
					// The status goes to the main field and also to the per-location copy that
					// matches LicenseLocation. ExpiryTimer is then disposed so no more ticks are
					// queued.
					if (clock.MajorVersion >= licenseData.ServerTimeoutSeconds)
					{
						Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus = global::LicenseStatus.EvaluationExpired;
						if (Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.HDD)
						{
							Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_HDD = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
						}
						if (Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.ExternalAssembly)
						{
							Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_ExternalAssembly = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
						}
						ExpiryTimer.Dispose();
						if (licenseData.BiosCheck)
						{
							// The remaining count is clamped at zero. For example, a counter of
							// 605 against a limit of 600 gives -5, which is shown as 0.
							int num = licenseData.ServerTimeoutSeconds - clock.MajorVersion;
							if (num < 0)
							{
								num = 0;
							}
							// Three placeholders in HardwareText are replaced: TimeZoneKey with
							// the elapsed count, ExtraKey with the limit and RevisionKey with the
							// remaining count. For counter 600 and limit 600 these are "600",
							// "600" and "0".
							string text3 = licenseData.HardwareText;
							text3 = text3.Replace(CipherLicenseProvider.LicenseKeyNames.TimeZoneKey, clock.MajorVersion.ToString());
							text3 = text3.Replace(CipherLicenseProvider.LicenseKeyNames.ExtraKey, licenseData.ServerTimeoutSeconds.ToString());
							text3 = text3.Replace(CipherLicenseProvider.LicenseKeyNames.RevisionKey, num.ToString());
							if (licenseData.InstancesLimited)
							{
								// When instances are limited, a reminder timer is started before
								// the message. Its first call comes after 90000 ms and it repeats
								// every 30000 ms. The main window is then passed to EnableWindow
								// with false, in a try so a failure there doesn't block the
								// message.
								CipherLicenseProvider.ReminderTimerCallback.ReminderTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new CipherLicenseProvider.ReminderTimerCallback().Remind), null, 90000, 30000);
								try
								{
									CipherLicenseProvider.EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch
								{
								}
							}
							CipherLicenseProvider.ShowMessage(text3);
						}
						// After any message, a limited-instance build calls TerminateProcess with
						// the handle from GetCurrentProcessHandle and exit code 1.
						if (licenseData.InstancesLimited)
						{
							try
							{
								CipherLicenseProvider.TerminateProcess(CipherLicenseProvider.GetCurrentProcessHandle(), 1);
							}
							catch
							{
							}
						}
					}
				}
				finally
				{
					if (flag)
					{
						Monitor.Exit(obj2);
					}
				}
			}
		}
		/// <summary>
		/// Pairs an object with a native handle. The explicit IntPtr conversion and ExtractHandle
		/// both return just the Handle field.
		/// </summary>
		[ComVisible(true)]
		internal struct ComHandleWrapper
		{
			internal object Target;
			internal IntPtr Handle;
			public ComHandleWrapper(object target, IntPtr handle)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.Target = target;
				this.Handle = handle;
			}
			public object GetTarget()
			{
				return this.Target;
			}
			public IntPtr GetHandle()
			{
				return this.Handle;
			}
			public static explicit operator IntPtr(CipherLicenseProvider.ComHandleWrapper wrapper)
			{
				return wrapper.Handle;
			}
			public static IntPtr ExtractHandle(CipherLicenseProvider.ComHandleWrapper wrapper)
			{
				return wrapper.Handle;
			}
		}
		/// <summary>
		/// The attribute links this class to CipherLicenseProvider. ValidateLicense passes a type
		/// resolved from a metadata token to LicenseManager.Validate, which throws a
		/// LicenseException when no valid license is granted.
		/// </summary>
		[LicenseProvider(typeof(CipherLicenseProvider))]
		private class LicenseProviderStub
		{
			private void ValidateLicense()
			{
				LicenseManager.Validate(Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(33554489)));
			}
			public LicenseProviderStub()
			{
				Bootstrap.TypeInitializer.Initialize();
			}
		}
		/// <summary>
		/// License whose LicenseKey is the string given to the constructor. Dispose releases
		/// nothing, and the owner reference is only stored.
		/// </summary>
		private class TrialLicense : License
		{
			private object owner;
			private string key;
			public TrialLicense(object owner, string key)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.owner = owner;
				this.key = key;
			}
			public override string LicenseKey
			{
				get
				{
					return this.key;
				}
			}
			public override void Dispose()
			{
			}
		}
		internal partial class RsaProvider : RSA
		{
			/// <summary>
			/// The second byte of a padded block marks its kind: 1 for signature blocks
			/// (SignDigest) and 2 for encryption blocks (EncryptWithRandomPadding), written there
			/// as literals.
			/// </summary>
			private const int blockTypeSignature = 1;
			private const int blockTypeEncrypt = 2;
			/// <summary>
			/// Fixed encoding prefixes placed in front of an MD-family or SHA-1 digest in signature
			/// blocks. Both are filled in the static constructor and are 18 and 15 bytes long.
			/// </summary>
			private static byte[] md5DigestPrefix;
			private static byte[] sha1DigestPrefix;
			/// <summary>
			/// Block length in bytes. Every input to PublicEncrypt and PrivateDecrypt must be
			/// exactly this long, and every result is left-padded to it.
			/// </summary>
			private int keySizeBytes;
			/// <summary>
			/// Key parts as BigNumber values. Modulus and exponent form the public key; the rest
			/// are null when only a public key is loaded.
			/// </summary>
			private CipherLicenseProvider.BigNumber modulus;
			private CipherLicenseProvider.BigNumber exponent;
			private CipherLicenseProvider.BigNumber primeP;
			private CipherLicenseProvider.BigNumber primeQ;
			private CipherLicenseProvider.BigNumber dmp1;
			private CipherLicenseProvider.BigNumber dmq1;
			private CipherLicenseProvider.BigNumber inverseQ;
			private CipherLicenseProvider.BigNumber privateExponent;
			/// <summary>
			/// The default block length 0x100 is 256 bytes, which KeySize reports as 2048 bits.
			/// </summary>
			public RsaProvider()
			{
				Bootstrap.TypeInitializer.Initialize();
				this.keySizeBytes = 0x100;
			}
			public RsaProvider(int keySize)
			{
				Bootstrap.TypeInitializer.Initialize();
				// The bit size is divided by 8 with integer division, so 1024 gives 128 bytes.
				this.keySizeBytes = keySize / 8;
			}
			/// <summary>
			/// Reads key parts from XML in which each part is an element holding base64 big-endian
			/// bytes. All eight fields are cleared first, so a part missing from the XML stays null
			/// rather than keeping an older value. DTDs are prohibited, so XML with a DTD causes an
			/// XmlException.
			/// </summary>
			public override void FromXmlString(string xml)
			{
				StringReader input = new StringReader(xml);
				XmlTextReader reader = new XmlTextReader(input);
				reader.DtdProcessing = DtdProcessing.Prohibit;
				CipherLicenseProvider.RsaProvider aqVar = this;
				CipherLicenseProvider.RsaProvider aqVar2 = this;
				CipherLicenseProvider.RsaProvider aqVar3 = this;
				CipherLicenseProvider.RsaProvider aqVar4 = this;
				CipherLicenseProvider.RsaProvider aqVar5 = this;
				CipherLicenseProvider.RsaProvider aqVar6 = this;
				CipherLicenseProvider.RsaProvider aqVar7 = this;
				CipherLicenseProvider.RsaProvider aqVar8 = this;

				string str;
				CipherLicenseProvider.BigNumber empty = null;
				aqVar8.privateExponent = null;
				aqVar.modulus = aqVar2.exponent = aqVar3.primeP = aqVar4.primeQ = aqVar5.dmp1 = aqVar6.dmq1 = aqVar7.inverseQ = empty;
				while (true)
				{
					// MoveToContent skips whitespace and comments. End of input returns, an
					// element is either read or skipped, an end tag is consumed, and any other
					// node type throws ArgumentException.
					switch (reader.MoveToContent())
					{
						case XmlNodeType.None:
							{
								return;
							}
						case XmlNodeType.Element:
							{
								str = reader.Name;
								// Element names are compared without regard to case against eight
								// names from the lookup table. The first match reads the element's
								// text into the matching field.
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6652), ref this.modulus))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6656), ref this.exponent))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6660), ref this.primeP))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6664), ref this.primeQ))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6668), ref this.dmp1))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6672), ref this.dmq1))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6676), ref this.inverseQ))
								{
									continue;
								}
								if (ReadBigNumberElement(reader, str, n.ConfigLookup.GetString(6680), ref this.privateExponent))
								{
									continue;
								}
								// An element that matches no name has its text skipped. For a
								// wrapper element that holds child elements, ReadString stops at
								// the first child, so the loop goes on to read the children.
								reader.ReadString();
								continue;
							}
						case XmlNodeType.EndElement:
							{
								break;
							}
						default:
							{
								throw new ArgumentException();
							}
					}
					reader.ReadEndElement();
				}
			}
			/// <summary>
			/// Modulus and Exponent are always converted; each private part becomes null when
			/// absent. keySizeBytes is not changed here, so the block length set by the constructor
			/// must match the imported modulus for the length checks to pass.
			/// </summary>
			public override void ImportParameters(RSAParameters parameters)
			{
				this.modulus = new CipherLicenseProvider.BigNumber(parameters.Modulus);
				this.exponent = new CipherLicenseProvider.BigNumber(parameters.Exponent);
				this.primeP = !ReferenceEquals(parameters.P, null) ? new CipherLicenseProvider.BigNumber(parameters.P) : null;
				this.primeQ = !ReferenceEquals(parameters.Q, null) ? new CipherLicenseProvider.BigNumber(parameters.Q) : null;
				this.dmp1 = !ReferenceEquals(parameters.DP, null) ? new CipherLicenseProvider.BigNumber(parameters.DP) : null;
				this.dmq1 = !ReferenceEquals(parameters.DQ, null) ? new CipherLicenseProvider.BigNumber(parameters.DQ) : null;
				this.inverseQ = !ReferenceEquals(parameters.InverseQ, null) ? new CipherLicenseProvider.BigNumber(parameters.InverseQ) : null;
				this.privateExponent = !ReferenceEquals(parameters.D, null) ? new CipherLicenseProvider.BigNumber(parameters.D) : null;
			}
			/// <summary>
			/// With private parameters requested, each private field is read without a null check,
			/// so a full private key must be loaded first. Values come back in minimal big-endian
			/// form with no leading zero bytes.
			/// </summary>
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters parameters = new RSAParameters();
				parameters.Modulus = this.modulus.ToByteArray();
				parameters.Exponent = this.exponent.ToByteArray();
				if (!includePrivateParameters)
				{
					return parameters;
				}
				parameters.P = this.primeP.ToByteArray();
				parameters.Q = this.primeQ.ToByteArray();
				parameters.DP = this.dmp1.ToByteArray();
				parameters.DQ = this.dmq1.ToByteArray();
				parameters.InverseQ = this.inverseQ.ToByteArray();
				parameters.D = this.privateExponent.ToByteArray();
				return parameters;
			}
			/// <summary>
			/// Raw RSA with the public exponent: the input is read as a big-endian number, which
			/// must be below the modulus, and then raised to the exponent mod the modulus. The
			/// result is left-padded because ToByteArray drops leading zeros; a 255-byte result
			/// becomes 256 bytes when keySizeBytes is 256.
			/// </summary>
			public byte[] PublicEncrypt(byte[] data)
			{
				if (data.Length != this.keySizeBytes)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6684));
				}
				if (ReferenceEquals(this.modulus, null))
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6688));
				}
				CipherLicenseProvider.BigNumber b = new CipherLicenseProvider.BigNumber(data);
				if (b >= this.modulus)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6692));
				}
				b = b.ModPow(this.exponent, this.modulus);
				byte[] buffer = b.ToByteArray();
				return PadToLength(buffer, this.keySizeBytes);
			}
			/// <summary>
			/// Same as PublicEncrypt but with the private exponent, which must be loaded.
			/// SignDigest uses it to sign and DecryptPkcs1 uses it to decrypt.
			/// </summary>
			public byte[] PrivateDecrypt(byte[] data)
			{
				if (data.Length != this.keySizeBytes)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6696));
				}
				if (ReferenceEquals(this.privateExponent, null))
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6700));
				}
				CipherLicenseProvider.BigNumber b = new CipherLicenseProvider.BigNumber(data);
				if (b >= this.modulus)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6704));
				}
				b = b.ModPow(this.privateExponent, this.modulus);
				byte[] buffer = b.ToByteArray();
				return PadToLength(buffer, this.keySizeBytes);
			}
			/// <summary>
			/// True when primeP times primeQ equals the modulus and the exponent shares no factor
			/// with (p-1)(q-1). ModuloOf returns a gcd here. For example p=5, q=11 gives n=55 and
			/// phi=40; e=3 passes with gcd 1, while e=5 fails with gcd 5.
			/// </summary>
			public bool CheckKeyConsistency()
			{
				CipherLicenseProvider.BigNumber product = this.primeP * this.primeQ;
				if (product != this.modulus)
				{
					return false;
				}
				CipherLicenseProvider.BigNumber pMinusOne = this.primeP - 1;
				CipherLicenseProvider.BigNumber qMinusOne = this.primeQ - 1;
				CipherLicenseProvider.BigNumber phi = pMinusOne * qMinusOne;
				CipherLicenseProvider.BigNumber divisor = this.exponent.ModuloOf(phi);
				return !(divisor != 1);
			}
			/// <summary>
			/// Builds a type-2 block 00 02 filler 00 data and encrypts it with the public key. The
			/// filler length is keySizeBytes - 3 - data length and must be at least 8. With
			/// 128-byte keys, 100 data bytes give 25 filler bytes, while 118 data bytes give 7 and
			/// throw, so at most keySizeBytes - 11 bytes fit.
			/// </summary>
			public byte[] EncryptWithRandomPadding(byte[] data, bool useOaep)
			{
				if (useOaep)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6708));
				}
				int dataLength = data.Length;
				int num2 = this.keySizeBytes - 3 - dataLength;
				if (num2 < 8)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6712));
				}
				byte[] buffer = new byte[this.keySizeBytes];
				buffer[0] = 0;
				buffer[1] = 2;
				byte[] buffer2 = new byte[num2];
				RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
				rng.GetBytes(buffer2);
				// A zero random byte is replaced by the low byte of its index, and any position
				// whose index has a zero low byte is set to 1. This leaves no 00 in the filler,
				// which DecryptPkcs1 would otherwise take as the separator.
				for (int i = 0; i < num2; i++)
				{
					if (buffer2[i] == 0)
					{
						buffer2[i] = (byte)i;
					}
					if (((byte)i) == 0)
					{
						buffer2[i] = 1;
					}
				}
				Array.Copy(buffer2, 0, buffer, 2, num2);
				buffer[num2 + 2] = 0;
				Array.Copy(data, 0, buffer, num2 + 3, dataLength);
				return this.PublicEncrypt(buffer);
			}
			/// <summary>
			/// Decrypts with the private key, requires the leading 00 02, and returns everything
			/// after the first 00 found from index 2 on. The scan stops before the last byte, so a
			/// block whose only separator is its final byte throws, just as a block with no
			/// separator does.
			/// </summary>
			public byte[] DecryptPkcs1(byte[] data, bool useOaep)
			{
				if (useOaep)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6716));
				}
				byte[] buffer = this.PrivateDecrypt(data);
				if ((buffer[0] != 0) || (buffer[1] != 2))
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6720));
				}
				int length = buffer.Length;
				for (int i = 2; i < (length - 1); i++)
				{
					if (buffer[i] == 0)
					{
						i++;
						int num3 = length - i;
						byte[] destinationArray = new byte[num3];
						Array.Copy(buffer, i, destinationArray, 0, num3);
						return destinationArray;
					}
				}
				throw new ArgumentException(n.ConfigLookup.GetString(6724));
			}
			/// <summary>
			/// Matches the OID without regard to case against the OIDs that CryptoConfig maps from
			/// two lookup names, giving Md5 or Sha1. Any other OID throws.
			/// </summary>
			public CipherLicenseProvider.RsaProvider.DigestKind HashIdFromName(string oid)
			{
				if (string.Compare(oid, CryptoConfig.MapNameToOID(n.ConfigLookup.GetString(6728)), true) == 0)
				{
					return CipherLicenseProvider.RsaProvider.DigestKind.Md5;
				}
				if (string.Compare(oid, CryptoConfig.MapNameToOID(n.ConfigLookup.GetString(6732)), true) == 0)
				{
					return CipherLicenseProvider.RsaProvider.DigestKind.Sha1;
				}
				throw new ArgumentException(n.ConfigLookup.GetString(6736));
			}
			public byte[] SignHash(byte[] hash, string oid)
			{
				CipherLicenseProvider.RsaProvider.DigestKind kind = this.HashIdFromName(oid);
				return this.SignDigest(hash, kind);
			}
			/// <summary>
			/// Builds a type-1 block 00 01 FF..FF 00 followed by either the raw digest (None) or
			/// prefix plus digest, then signs it with PrivateDecrypt. The numbers 34 and 35 are
			/// prefix plus digest length: 18+16 and 15+20. A kind outside the three cases leaves
			/// the FF count at 0, which fails the check below.
			/// </summary>
			public byte[] SignDigest(byte[] digest, CipherLicenseProvider.RsaProvider.DigestKind kind)
			{
				int length = digest.Length;
				int num2 = 0;
				switch (kind)
				{
					case CipherLicenseProvider.RsaProvider.DigestKind.None:
						{
							num2 = this.keySizeBytes - 3 - length;
							break;
						}
					case CipherLicenseProvider.RsaProvider.DigestKind.Md2:
					case CipherLicenseProvider.RsaProvider.DigestKind.Md4:
					case CipherLicenseProvider.RsaProvider.DigestKind.Md5:
						{
							if (length != 0x10)
							{
								throw new ArgumentException(n.ConfigLookup.GetString(6740));
							}
							num2 = this.keySizeBytes - 3 - 34;
							break;
						}
					case CipherLicenseProvider.RsaProvider.DigestKind.Sha1:
						{
							if (length != 20)
							{
								throw new ArgumentException(n.ConfigLookup.GetString(6744));
							}
							num2 = this.keySizeBytes - 3 - 35;
							break;
						}
				}
				// At least 8 FF bytes are required. For a 128-byte key and SHA-1, the FF count is
				// 128-3-35 = 90, the 00 sits at index 92, the prefix fills 93-107 and the digest
				// fills 108-127.
				if (num2 < 8)
				{
					throw new ArgumentException(n.ConfigLookup.GetString(6748));
				}
				byte[] buffer = new byte[this.keySizeBytes];
				buffer[0] = 0;
				buffer[1] = 1;
				for (int i = 0; i < num2; i++)
				{
					buffer[i + 2] = 0xff;
				}
				buffer[num2 + 2] = 0;
				switch (kind)
				{
					case CipherLicenseProvider.RsaProvider.DigestKind.None:
						{
							Array.Copy(digest, 0, buffer, num2 + 3, length);
							break;
						}
					case CipherLicenseProvider.RsaProvider.DigestKind.Md2:
					case CipherLicenseProvider.RsaProvider.DigestKind.Md4:
					case CipherLicenseProvider.RsaProvider.DigestKind.Md5:
						{
							Array.Copy(md5DigestPrefix, 0, buffer, num2 + 3, 18);
							// Byte 13 of the copied prefix is overwritten with the numeric value
							// of kind, so each MD-family DigestKind value must be the byte that
							// belongs there.
							buffer[((num2 + 3) + 13)] = (byte)kind;
							Array.Copy(digest, 0, buffer, (num2 + 3) + 18, length);
							break;
						}
					case CipherLicenseProvider.RsaProvider.DigestKind.Sha1:
						{
							Array.Copy(sha1DigestPrefix, 0, buffer, num2 + 3, 15);
							Array.Copy(digest, 0, buffer, (num2 + 3) + 15, length);
							break;
						}
				}
				return this.PrivateDecrypt(buffer);
			}
			public bool VerifyHashByName(byte[] hash, string oid, byte[] signature)
			{
				CipherLicenseProvider.RsaProvider.DigestKind kind = this.HashIdFromName(oid);
				return this.VerifyDigest(hash, signature, kind);
			}
			/// <summary>
			/// Returns false instead of throwing for a wrong-length signature or a bad layout. The
			/// signature is raised to the public exponent, must start with 00 01, and the scan
			/// accepts only FF bytes until the first 00; any other byte ends with false.
			/// </summary>
			public bool VerifyDigest(byte[] digest, byte[] signature, CipherLicenseProvider.RsaProvider.DigestKind kind)
			{
				int length = signature.Length;
				if (length != this.keySizeBytes)
				{
					return false;
				}
				byte[] buffer = this.PublicEncrypt(signature);
				if ((buffer[0] != 0) || (buffer[1] != 1))
				{
					return false;
				}
				int num2 = buffer.Length;
				for (int i = 2; i < (num2 - 1); i++)
				{
					byte num4 = buffer[i];
					if (num4 == 0)
					{
						i++;
						int num5 = num2 - i;
						// A 34-byte tail is treated as an MD-family DigestInfo. Its byte 13 must
						// equal kind and is set to 0 before the 18-byte prefix comparison, then
						// the last 16 bytes are compared with the digest.
						if (num5 == 34)
						{
							if (buffer[i + 13] != ((byte)kind))
							{
								return false;
							}
							buffer[i + 13] = 0;
							if (!BytesEqual(buffer, i, md5DigestPrefix, 0, 18))
							{
								return false;
							}
							return BytesEqual(buffer, i + 18, digest, 0, 16);
						}
						// Otherwise the tail must be 35 bytes with kind Sha1, compared as 15
						// prefix bytes plus 20 digest bytes. Failing that, kind None with a tail
						// as long as the digest compares the raw bytes, and anything else is
						// false.
						if ((num5 != 35) || (kind != CipherLicenseProvider.RsaProvider.DigestKind.Sha1))
						{
							if ((num5 == digest.Length) && (kind == CipherLicenseProvider.RsaProvider.DigestKind.None))
							{
								return BytesEqual(buffer, i, digest, 0, num5);
							}
							return false;
						}
						if (!BytesEqual(buffer, i, sha1DigestPrefix, 0, 15))
						{
							return false;
						}
						return BytesEqual(buffer, i + 15, digest, 0, 20);
					}
					if (num4 != 0xff)
					{
						break;
					}
				}
				return false;
			}
			/// <summary>
			/// The digest kind comes from the exact runtime type of hashAlgorithm, so a type that
			/// isn't one of the two matched types throws before any hashing.
			/// </summary>
			public byte[] SignData(byte[] data, HashAlgorithm hashAlgorithm)
			{
				CipherLicenseProvider.RsaProvider.DigestKind kind = this.GetHashId(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return this.SignDigest(hash, kind);
			}
			public bool VerifyData(byte[] data, HashAlgorithm hashAlgorithm, byte[] signature)
			{
				CipherLicenseProvider.RsaProvider.DigestKind kind = this.GetHashId(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return this.VerifyDigest(hash, signature, kind);
			}
			/// <summary>
			/// EncryptValue and DecryptValue map straight to the raw operations with no padding, so
			/// the input must already be a full block below the modulus.
			/// </summary>
			public override byte[] EncryptValue(byte[] rgb)
			{
				return this.PublicEncrypt(rgb);
			}
			public override byte[] DecryptValue(byte[] rgb)
			{
				return this.PrivateDecrypt(rgb);
			}
			public override string KeyExchangeAlgorithm
			{
				get
				{
					return n.ConfigLookup.GetString(6752);
				}
			}
			public override string SignatureAlgorithm
			{
				get
				{
					return n.ConfigLookup.GetString(6756);
				}
			}
			/// <summary>
			/// The key size is fixed by the constructor; setting it always throws.
			/// </summary>
			public override int KeySize
			{
				get
				{
					return (this.keySizeBytes * 8);
				}
				set
				{
					throw new ArgumentException();
				}
			}
			/// <summary>
			/// Clears every key reference so the BigNumber values are no longer held by this
			/// object.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				CipherLicenseProvider.RsaProvider aqVar = this;
				CipherLicenseProvider.RsaProvider aqVar2 = this;
				CipherLicenseProvider.RsaProvider aqVar3 = this;
				CipherLicenseProvider.RsaProvider aqVar4 = this;
				CipherLicenseProvider.RsaProvider aqVar5 = this;
				CipherLicenseProvider.RsaProvider aqVar6 = this;
				CipherLicenseProvider.RsaProvider aqVar7 = this;
				CipherLicenseProvider.RsaProvider aqVar8 = this;

				CipherLicenseProvider.BigNumber empty = null;
				aqVar8.privateExponent = null;
				aqVar.modulus = aqVar2.exponent = aqVar3.primeP = aqVar4.primeQ = aqVar5.dmp1 = aqVar6.dmq1 = aqVar7.inverseQ = empty;
			}
			/// <summary>
			/// No bounds are checked, so callers must make sure both ranges hold count bytes, as
			/// VerifyDigest does through its tail-length tests.
			/// </summary>
			private bool BytesEqual(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
			{
				for (int i = 0; i < count; i++)
				{
					if (first[i + firstOffset] != second[i + secondOffset])
					{
						return false;
					}
				}
				return true;
			}
			/// <summary>
			/// Left-pads with zeros to the target length and returns the input array itself when it
			/// is already long enough. For example, 254 bytes padded to 256 get two leading zeros.
			/// </summary>
			private byte[] PadToLength(byte[] data, int length)
			{
				int dataLength = data.Length;
				if (dataLength >= length)
				{
					return data;
				}
				byte[] destinationArray = new byte[length];
				int num2 = length - dataLength;
				for (int i = 0; i < num2; i++)
				{
					destinationArray[i] = 0;
				}
				Array.Copy(data, 0, destinationArray, num2, dataLength);
				return destinationArray;
			}
			private string ToBase64(CipherLicenseProvider.BigNumber value)
			{
				byte[] buffer = value.ToByteArray();
				return Convert.ToBase64String(buffer);
			}
			private bool ReadBigNumberElement(XmlReader reader, string name, string expected, ref CipherLicenseProvider.BigNumber target)
			{
				if (string.Compare(name, expected, true) != 0)
				{
					return false;
				}
				string s = reader.ReadString();
				byte[] buffer = Convert.FromBase64String(s);
				CipherLicenseProvider.BigNumber b = new CipherLicenseProvider.BigNumber(buffer);
				target = b;
				return true;
			}
			/// <summary>
			/// Types are compared by reference to two types resolved from metadata tokens, so a
			/// subclass of either doesn't match and throws.
			/// </summary>
			private CipherLicenseProvider.RsaProvider.DigestKind GetHashId(HashAlgorithm hashAlgorithm)
			{
				Type type = hashAlgorithm.GetType();
				if (ReferenceEquals(type, Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(16777688))))
				{
					return CipherLicenseProvider.RsaProvider.DigestKind.Md5;
				}
				if (ReferenceEquals(type, Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(16777768))))
				{
					return CipherLicenseProvider.RsaProvider.DigestKind.Sha1;
				}
				throw new ArgumentException(n.ConfigLookup.GetString(6760));
			}
			/// <summary>
			/// The two prefixes are set once per type load. SignDigest and VerifyDigest read 18 and
			/// 15 bytes of them.
			/// </summary>
			static RsaProvider()
			{
				Bootstrap.TypeInitializer.Initialize();
				md5DigestPrefix = new byte[] { 
					0x30, 0x20, 0x30, 12, 6, 8, 0x2a, 0x86, 0x48, 0x86, 
					0xf7, 13, 2, 0, 5, 0, 4, 0x10
				 };
				sha1DigestPrefix = new byte[] { 
					0x30, 0x21, 0x30, 9, 6, 5, 0x2b, 14, 3, 2, 
					0x1a, 5, 0, 4, 20
				 };
			}
		}
		internal partial class BigNumber
		{
			/// <summary>
			/// wordCount is how many low words of words are meaningful, and words[0] is the least
			/// significant 32-bit word. wordCount never exceeds words.Length, and TrimLeadingZeros
			/// keeps it at least 1, so zero is one word holding 0.
			/// </summary>
			private uint wordCount;
			private uint[] words;
			/// <summary>
			/// Allocates length zeroed words and counts them all. Callers such as the multiply
			/// operator and ModularReducer fill them in and trim afterwards.
			/// </summary>
			public BigNumber(CipherLicenseProvider.BigNumber.Ordering sign, uint length)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.words = new uint[length];
				this.wordCount = length;
			}
			public BigNumber(CipherLicenseProvider.BigNumber source)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.words = (uint[])source.words.Clone();
				this.wordCount = source.wordCount;
			}
			/// <summary>
			/// Copies source into a buffer of length words, leaving room to grow. length must be at
			/// least source.wordCount.
			/// </summary>
			public BigNumber(CipherLicenseProvider.BigNumber source, uint length)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.words = new uint[length];
				for (uint i = 0; i < source.wordCount; i++)
				{
					this.words[i] = source.words[i];
				}
				this.wordCount = source.wordCount;
			}
			/// <summary>
			/// Reads big-endian bytes four at a time from the end, and any 1-3 leftover leading
			/// bytes form the top word. For example, 01 02 03 04 05 gives words[0] = 0x02030405 and
			/// words[1] = 0x01.
			/// </summary>
			public BigNumber(byte[] data)
			{
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.wordCount = (uint)data.Length >> 2;
				int num = data.Length & 3;
				if (num != 0)
				{
					this.wordCount += 1;
				}
				this.words = new uint[this.wordCount];
				int index = data.Length - 1;
				uint num3 = 0;
				while (index >= 3)
				{
					this.words[num3] = ((uint)data[index - 3] << 0x18) | ((uint)data[index - 2] << 0x10) | ((uint)data[index - 1] << 8) | data[index];
					index -= 4;
					num3++;
				}
				uint num9 = this.wordCount - 1;
				switch (num)
				{
					case 1:
						{
							this.words[num9] = data[0];
							break;
						}
					case 2:
						{
							this.words[num9] = ((uint)data[0] << 8) | data[1];
							break;
						}
					case 3:
						{
							this.words[num9] = ((uint)data[0] << 0x10) | ((uint)data[1] << 8) | data[2];
							break;
						}
				}
				this.TrimLeadingZeros();
			}
			public BigNumber(uint value)
			{
				uint[] numArray = new uint[1];
				numArray[0] = value;
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.words = numArray;
			}
			/// <summary>
			/// The low half goes in word 0 and the high half in word 1; trimming then makes small
			/// values such as 5 one word long.
			/// </summary>
			public BigNumber(ulong value)
			{
				uint[] numArray = new uint[2];
				numArray[0] = (uint)value;
				numArray[1] = (uint)(value >> 0x20);
				Bootstrap.TypeInitializer.Initialize();
				this.wordCount = 1;
				this.words = numArray;
				this.wordCount = 2;
				this.TrimLeadingZeros();
			}
			public static implicit operator CipherLicenseProvider.BigNumber(uint value)
			{
				return new CipherLicenseProvider.BigNumber(value);
			}
			/// <summary>
			/// Negative ints can't be represented and throw, because the type holds only unsigned
			/// values.
			/// </summary>
			public static implicit operator CipherLicenseProvider.BigNumber(int value)
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException(n.ConfigLookup.GetString(6764));
				}
				return new CipherLicenseProvider.BigNumber((uint)value);
			}
			public static implicit operator CipherLicenseProvider.BigNumber(ulong value)
			{
				return new CipherLicenseProvider.BigNumber(value);
			}
			public static CipherLicenseProvider.BigNumber operator +(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				if (left == 0)
				{
					return new CipherLicenseProvider.BigNumber(right);
				}
				if (right == 0)
				{
					return new CipherLicenseProvider.BigNumber(left);
				}
				return CipherLicenseProvider.BigNumber.BigMath.Add(left, right);
			}
			/// <summary>
			/// Unsigned subtraction: subtracting zero copies the left value, equal values give 0,
			/// and a smaller minuend such as 5 - 7 throws ArithmeticException.
			/// </summary>
			public static CipherLicenseProvider.BigNumber operator -(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				if (right == 0)
				{
					return new CipherLicenseProvider.BigNumber(left);
				}
				if (left == 0)
				{
					throw new ArithmeticException();
				}
				switch (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right))
				{
					case CipherLicenseProvider.BigNumber.Ordering.Equal:
						{
							return 0;
						}
					case CipherLicenseProvider.BigNumber.Ordering.GreaterThan:
						{
							return CipherLicenseProvider.BigNumber.BigMath.Subtract(left, right);
						}
					case CipherLicenseProvider.BigNumber.Ordering.LessThan:
						{
							throw new ArithmeticException();
						}
				}
				throw new Exception();
			}
			/// <summary>
			/// A negative divisor returns the negated remainder by its absolute value. For example,
			/// 7 % -3 gives -(7 mod 3) = -1.
			/// </summary>
			public static int operator %(CipherLicenseProvider.BigNumber left, int divisor)
			{
				if (divisor > 0)
				{
					return (int)CipherLicenseProvider.BigNumber.BigMath.ModuloWord(left, (uint)divisor);
				}
				return -((int)CipherLicenseProvider.BigNumber.BigMath.ModuloWord(left, (uint)-divisor));
			}
			public static uint operator %(CipherLicenseProvider.BigNumber left, uint divisor)
			{
				return CipherLicenseProvider.BigNumber.BigMath.ModuloWord(left, divisor);
			}
			public static CipherLicenseProvider.BigNumber operator %(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return CipherLicenseProvider.BigNumber.BigMath.DivideWithRemainder(left, right)[1];
			}
			public static CipherLicenseProvider.BigNumber operator /(CipherLicenseProvider.BigNumber left, int divisor)
			{
				if (divisor <= 0)
				{
					throw new ArithmeticException();
				}
				return CipherLicenseProvider.BigNumber.BigMath.DivideByWord(left, (uint)divisor);
			}
			public static CipherLicenseProvider.BigNumber operator /(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return CipherLicenseProvider.BigNumber.BigMath.DivideWithRemainder(left, right)[0];
			}
			/// <summary>
			/// Zero factors return 0 at once. Otherwise the product gets left.wordCount +
			/// right.wordCount words, which always holds it, and is then trimmed.
			/// </summary>
			public static CipherLicenseProvider.BigNumber operator *(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				if (left == 0)
				{
					return 0;
				}
				if (right == 0)
				{
					return 0;
				}
				if (((uint)left.words.Length) < left.wordCount)
				{
					throw new IndexOutOfRangeException(n.ConfigLookup.GetString(6768));
				}
				if (((uint)right.words.Length) < right.wordCount)
				{
					throw new IndexOutOfRangeException(n.ConfigLookup.GetString(6772));
				}
				CipherLicenseProvider.BigNumber product = new CipherLicenseProvider.BigNumber(CipherLicenseProvider.BigNumber.Ordering.GreaterThan, left.wordCount + right.wordCount);
				CipherLicenseProvider.BigNumber.BigMath.MultiplyWords(left.words, 0, left.wordCount, right.words, 0, right.wordCount, product.words, 0);
				product.TrimLeadingZeros();
				return product;
			}
			public static CipherLicenseProvider.BigNumber operator *(CipherLicenseProvider.BigNumber left, int factor)
			{
				if (factor < 0)
				{
					throw new ArithmeticException();
				}
				if (factor == 0)
				{
					return 0;
				}
				if (factor == 1)
				{
					return new CipherLicenseProvider.BigNumber(left);
				}
				return CipherLicenseProvider.BigNumber.BigMath.MultiplyByWord(left, (uint)factor);
			}
			public static CipherLicenseProvider.BigNumber operator <<(CipherLicenseProvider.BigNumber value, int shift)
			{
				return CipherLicenseProvider.BigNumber.BigMath.ShiftLeft(value, shift);
			}
			public static CipherLicenseProvider.BigNumber operator >>(CipherLicenseProvider.BigNumber value, int shift)
			{
				return CipherLicenseProvider.BigNumber.BigMath.ShiftRight(value, shift);
			}
			/// <summary>
			/// Trims first, then scans the top word from HighBitMask down while num3 counts down
			/// from 32, and adds 32 for every lower word. A value of zero ends with num3 at 0, so
			/// the result is 0; a two-word value whose scan stops at num3 = 1 gives 33.
			/// </summary>
			public int BitLength()
			{
				this.TrimLeadingZeros();
				uint index = this.words[this.wordCount - 1];
				uint num2 = HighBitMask;
				uint num3 = 0x20;
				for (; num3 > 0; num3--)
				{
					if ((index & num2) != 0)
					{
						break;
					}
					num2 = num2 >> 1;
				}
				num3 += (this.wordCount - 1) << 5;
				return (int)num3;
			}
			/// <summary>
			/// Bit n is in word n &gt;&gt; 5 at position n &amp; 31, so bit 37 is bit 5 of word 1.
			/// The bit is set when OR-ing it in leaves the word unchanged.
			/// </summary>
			public bool TestBit(int bit)
			{
				if (bit < 0)
				{
					throw new IndexOutOfRangeException(n.ConfigLookup.GetString(6776));
				}
				uint index = (uint)(bit >> 5);
				byte num2 = (byte)(bit & 0x1f);
				uint num3 = ((uint)1) << num2;
				return ((this.words[index] | num3) == this.words[index]);
			}
			public byte[] ToByteArray()
			{
				return this.ToMinimalBytes();
			}
			/// <summary>
			/// Zero becomes one 0 byte; any other value becomes ceil(BitLength/8) big-endian bytes.
			/// The top word fills only the leftover 1-3 bytes (or 4), and each lower word fills 4,
			/// so 0x0102030405 becomes 01 02 03 04 05, the reverse of the byte constructor.
			/// </summary>
			public byte[] ToMinimalBytes()
			{
				if (this == 0)
				{
					return new byte[1];
				}
				int num = this.BitLength();
				int num2 = num >> 3;
				if ((num & 7) != 0)
				{
					num2++;
				}
				byte[] buffer = new byte[num2];
				int chunk = num2 & 3;
				if (chunk == 0)
				{
					chunk = 4;
				}
				int index = 0;
				for (int i = ((int)this.wordCount) - 1; i >= 0; i--)
				{
					uint word = this.words[i];
					for (int j = chunk - 1; j >= 0; j--)
					{
						buffer[index + j] = (byte)(word & 0xff);
						word = word >> 8;
					}
					index += chunk;
					chunk = 4;
				}
				return buffer;
			}
			/// <summary>
			/// Comparing with a uint trims the left value as a side effect before checking that it
			/// is the one word equal to value.
			/// </summary>
			public static bool operator ==(CipherLicenseProvider.BigNumber left, uint value)
			{
				if (left.wordCount != 1)
				{
					left.TrimLeadingZeros();
				}
				return ((left.wordCount == 1) && (left.words[0] == value));
			}
			public static bool operator !=(CipherLicenseProvider.BigNumber left, uint value)
			{
				if (left.wordCount != 1)
				{
					left.TrimLeadingZeros();
				}
				return ((left.wordCount != 1) || (left.words[0] != value));
			}
			/// <summary>
			/// Reference equality and null are handled before Compare, so two nulls are equal and
			/// one null is unequal. The ordering operators below call Compare directly.
			/// </summary>
			public static bool operator ==(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				if (object.ReferenceEquals(left, right))
				{
					return true;
				}
				if (((object)left == null) || ((object)right == null))
				{
					return false;
				}
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) == CipherLicenseProvider.BigNumber.Ordering.Equal);
			}
			public static bool operator !=(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				if (object.ReferenceEquals(left, right))
				{
					return false;
				}
				if (((object)left == null) || ((object)right == null))
				{
					return true;
				}
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) != CipherLicenseProvider.BigNumber.Ordering.Equal);
			}
			public static bool operator >(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) == CipherLicenseProvider.BigNumber.Ordering.GreaterThan);
			}
			public static bool operator <(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) == CipherLicenseProvider.BigNumber.Ordering.LessThan);
			}
			public static bool operator >=(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) >= CipherLicenseProvider.BigNumber.Ordering.Equal);
			}
			public static bool operator <=(CipherLicenseProvider.BigNumber left, CipherLicenseProvider.BigNumber right)
			{
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(left, right) <= CipherLicenseProvider.BigNumber.Ordering.Equal);
			}
			public CipherLicenseProvider.BigNumber.Ordering CompareTo(CipherLicenseProvider.BigNumber other)
			{
				return CipherLicenseProvider.BigNumber.BigMath.Compare(this, other);
			}
			/// <summary>
			/// Drops high zero words but always leaves one, so zero is stored as a single 0 word.
			/// </summary>
			private void TrimLeadingZeros()
			{
				while ((this.wordCount > 0) && (this.words[this.wordCount - 1] == 0))
				{
					this.wordCount--;
				}
				if (this.wordCount == 0)
				{
					this.wordCount = 1;
				}
			}
			/// <summary>
			/// XOR of the meaningful words. High zero words don't change the result, so equal
			/// values hash alike whether or not they have been trimmed.
			/// </summary>
			public override int GetHashCode()
			{
				uint num = 0;
				for (uint i = 0; i < this.wordCount; i++)
				{
					num ^= this.words[i];
				}
				return (int)num;
			}
			/// <summary>
			/// A boxed int compares by value, with negatives never equal; any other non-BigNumber
			/// object is unequal.
			/// </summary>
			public override bool Equals(object obj)
			{
				if (obj == null)
				{
					return false;
				}
				if (obj is int)
				{
					if (((int)obj) < 0)
					{
						return false;
					}
					return (this == ((uint)(int)obj));
				}
				CipherLicenseProvider.BigNumber other = obj as CipherLicenseProvider.BigNumber;
				if (other == null)
				{
					return false;
				}
				return (CipherLicenseProvider.BigNumber.BigMath.Compare(this, other) == CipherLicenseProvider.BigNumber.Ordering.Equal);
			}
			public CipherLicenseProvider.BigNumber ModuloOf(CipherLicenseProvider.BigNumber other)
			{
				return CipherLicenseProvider.BigNumber.BigMath.Gcd(this, other);
			}
			/// <summary>
			/// Creates a new reducer for the given modulus on every call, so each call pays for one
			/// long division in the ModularReducer constructor.
			/// </summary>
			public CipherLicenseProvider.BigNumber ModPow(CipherLicenseProvider.BigNumber exponent, CipherLicenseProvider.BigNumber modulus)
			{
				CipherLicenseProvider.BigNumber.ModularReducer reducer = new CipherLicenseProvider.BigNumber.ModularReducer(modulus);
				return reducer.Pow(this, exponent);
			}
			internal sealed partial class ModularReducer
			{
				/// <summary>
				/// Keeps the modulus and the Barrett constant used for reductions modulo it.
				/// </summary>
				private CipherLicenseProvider.BigNumber modulus;
				private CipherLicenseProvider.BigNumber barrettMu;
				public ModularReducer(CipherLicenseProvider.BigNumber modulus)
				{
					Bootstrap.TypeInitializer.Initialize();
					this.modulus = modulus;
					// For a modulus of k words, mu is floor(2^(64k) / modulus). It is built as a
					// (2k+1)-word number whose only set word is words[2k] = 1. For example, a
					// 2-word modulus gives 2^128 divided by the modulus.
					uint num = this.modulus.wordCount << 1;
					this.barrettMu = new CipherLicenseProvider.BigNumber(CipherLicenseProvider.BigNumber.Ordering.GreaterThan, num + 1);
					this.barrettMu.words[num] = 1;
					this.barrettMu /= this.modulus;
				}
			}
		}
	}
}
