/*
 * Implements a component-model license provider together with its own RSA and arbitrary-precision
 * arithmetic. LicenseWriter advances a usage counter under a shared static lock and persists an
 * encoded form of it in three places: the registry, a file beside the licensed assembly, and a
 * file under the common application data folder. Once the counter reaches the threshold
 * YZBFcqHGi.lh, it marks the current license as expired. CustomRsa performs raw modular
 * exponentiation on big-endian blocks and layers PKCS#1 v1.5 encryption padding and signature
 * padding on top of it. BigNumber holds magnitudes as 32-bit words and supplies the comparisons,
 * conversions and ModPow that CustomRsa relies on.
 */
namespace Cryptography {
	internal partial class RuntimeLicenseProvider : System.ComponentModel.LicenseProvider {
		private partial class LicenseWriter {
			/// <summary>
			/// Both key arrays are kept by reference, not copied. UpdateLicenseState later passes
			/// them together to U5SnRR1iF.sBuVHrlQr to produce the text it persists.
			/// </summary>
			public LicenseWriter(RuntimeLicenseProvider.ai settings, RuntimeLicenseProvider.ah state, System.Type licensedType, byte[] firstKey, byte[] secondKey) {
				this.sBuVHrlQr = new byte[0];
				this.HdvpRt4ZL = new byte[0];
				this.YZBFcqHGi = settings;
				this.U5SnRR1iF = state;
				this.vou1O3gYO = licensedType;
				this.sBuVHrlQr = firstKey;
				this.HdvpRt4ZL = secondKey;
			}
			/// <summary>
			/// The object parameter is ignored, which gives the method the
			/// System.Threading.TimerCallback signature. All work runs under the static lock
			/// RuntimeLicenseProvider.mQljqNhKP3, so concurrent calls cannot interleave the
			/// increment, the three writes and the expiry check. Each write has its own empty
			/// catch, so a failed store never skips the other stores or the expiry check.
			/// </summary>
			internal void UpdateLicenseState(object state) {
				lock (RuntimeLicenseProvider.mQljqNhKP3) {
					// The counter is advanced before anything is written, so a call counts even
					// when every store fails. The current license mirrors the new value.
					U5SnRR1iF.ZIKoxgC6v++;
					Cymevio.Analytics.Framework.LicenseService.CurrentLicense.GlobalTime_Current = U5SnRR1iF.ZIKoxgC6v;
					try {
						string registryRoot = RuntimeLicenseProvider.ag.iJGjEcc1W;
						string subKeyPath = RuntimeLicenseProvider.Fh6jaTpBaJ + n.ConfigLookup.GetString(6644);
						Microsoft.Win32.RegistryKey baseKey = Microsoft.Win32.Registry.CurrentUser;
						// QmJgOTNQR() chooses between the machine-wide and the per-user hive, and
						// the same choice is repeated before each open below.
						if (RuntimeLicenseProvider.QmJgOTNQR()) {
							baseKey = Microsoft.Win32.Registry.LocalMachine;
						}
						// The first open is read-only and only tells whether the key exists. A
						// missing key is created, and the key is then reopened with write access
						// for SetValue.
						Microsoft.Win32.RegistryKey licenseKey = baseKey.OpenSubKey(registryRoot + subKeyPath, false);
						if (licenseKey == null) {
							baseKey = Microsoft.Win32.Registry.CurrentUser;
							if (RuntimeLicenseProvider.QmJgOTNQR()) {
								baseKey = Microsoft.Win32.Registry.LocalMachine;
							}
							licenseKey = baseKey.CreateSubKey(registryRoot + subKeyPath);
						}
						baseKey = Microsoft.Win32.Registry.CurrentUser;
						if (RuntimeLicenseProvider.QmJgOTNQR()) {
							baseKey = Microsoft.Win32.Registry.LocalMachine;
						}
						licenseKey = baseKey.OpenSubKey(registryRoot + subKeyPath, true);
						if (licenseKey != null) {
							// Stores the encoded counter text under a value name taken from the
							// lookup table, then closes the key.
							licenseKey.SetValue(n.ConfigLookup.GetString(6648), U5SnRR1iF.sBuVHrlQr(sBuVHrlQr, HdvpRt4ZL));
							licenseKey.Close();
						}
					}
					catch {
					}
					try {
						// Writes beside the licensed type's assembly only when its location is a
						// non-empty path to a file that exists.
						if (n.ConfigLookup.GetAssemblyLocation(vou1O3gYO.Assembly).ToString().Length > 0 && System.IO.File.Exists(n.ConfigLookup.GetAssemblyLocation(vou1O3gYO.Assembly).ToString())) {
							RuntimeLicenseProvider.QOnYk4YSH(System.IO.Path.GetDirectoryName(n.ConfigLookup.GetAssemblyLocation(vou1O3gYO.Assembly).ToString()), RuntimeLicenseProvider.ISUjiKhopL, U5SnRR1iF.sBuVHrlQr(sBuVHrlQr, HdvpRt4ZL));
						}
					}
					catch {
					}
					try {
						// FileMode.Create creates or truncates the file, so it holds only the
						// latest value. The path is the common application data folder joined to
						// two stored fragments by plain concatenation, so any separators have to
						// come from those fragments.
						System.IO.FileStream fileStream = new System.IO.FileStream(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + RuntimeLicenseProvider.ag.YZBFcqHGi + RuntimeLicenseProvider.ISUjiKhopL, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
						// Encoding.Unicode produces UTF-16 little-endian bytes, two per character,
						// and GetBytes adds no byte order mark.
						byte[] content = System.Text.Encoding.Unicode.GetBytes(U5SnRR1iF.sBuVHrlQr(sBuVHrlQr, HdvpRt4ZL));
						fileStream.Write(content, 0, content.Length);
						fileStream.Close();
					}
					catch {
					}
					// Expiry fires once the counter is at or above YZBFcqHGi.lh; with a threshold
					// of 30, the call that moves the counter from 29 to 30 triggers it. The status
					// is copied into the per-location field that matches LicenseLocation, and
					// refreshTimer is then disposed.
					if (U5SnRR1iF.ZIKoxgC6v >= YZBFcqHGi.lh) {
						Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus = global::LicenseStatus.EvaluationExpired;
						if (Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.HDD) {
							Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_HDD = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
						}
						if (Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.ExternalAssembly) {
							Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_ExternalAssembly = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
						}
						refreshTimer.Dispose();
						if (YZBFcqHGi.TaLwUVtV9) {
							// Inside this branch the counter is at least the threshold, so the
							// difference is zero or negative and the clamp turns it into 0. For
							// example, a threshold of 30 and a counter of 31 give -1, which is
							// shown as 0.
							int remaining = YZBFcqHGi.lh - U5SnRR1iF.ZIKoxgC6v;
							if (remaining < 0) {
								remaining = 0;
							}
							// The message template from YZBFcqHGi.KgcsxKJB0 has three
							// placeholders, each named by a field of ag. They are replaced by the
							// counter, the threshold and the clamped remainder, in that order.
							string message = YZBFcqHGi.KgcsxKJB0;
							message = message.Replace(RuntimeLicenseProvider.ag.NOEcmWeyy, U5SnRR1iF.ZIKoxgC6v.ToString());
							message = message.Replace(RuntimeLicenseProvider.ag.WDjNdg85X, YZBFcqHGi.lh.ToString());
							message = message.Replace(RuntimeLicenseProvider.ag.DyxiKr1A6, remaining.ToString());
							if (YZBFcqHGi.QpAr1BgP5) {
								// When YZBFcqHGi.QpAr1BgP5 is set, a timer is stored in the static
								// field am.ls so it stays referenced; it first fires after 90
								// seconds and then every 30 seconds. DyxiKr1A6 is then called with
								// the process's main window handle and false, and any failure of
								// that call is ignored.
								RuntimeLicenseProvider.am.ls = new System.Threading.Timer(new System.Threading.TimerCallback(new RuntimeLicenseProvider.am().iJGjEcc1W), null, 90000, 30000);
								try {
									RuntimeLicenseProvider.DyxiKr1A6(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
								}
								catch {
								}
							}
							// The message is shown only after the timer and the window call above
							// have been set up.
							RuntimeLicenseProvider.ShowMessage(message);
						}
						// The same flag leads to a call of y41Wpiob9 with ez() and 1, whether or
						// not a message was shown; errors are ignored.
						if (YZBFcqHGi.QpAr1BgP5) {
							try {
								RuntimeLicenseProvider.y41Wpiob9(RuntimeLicenseProvider.ez(), 1);
							}
							catch {
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Pairs an arbitrary object with a native handle. Both conversions to IntPtr return only
		/// the handle and drop the object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(true)]
		internal struct HandleWrapper {
			internal object target;
			internal System.IntPtr handle;

			public HandleWrapper(object target, System.IntPtr handle) {
				this.target = target;
				this.handle = handle;
			}
			public object GetTarget() => this.target;
			public System.IntPtr GetHandle() => this.handle;
			public static explicit operator System.IntPtr(RuntimeLicenseProvider.HandleWrapper wrapper) => wrapper.handle;
			public static System.IntPtr ToIntPtr(RuntimeLicenseProvider.HandleWrapper wrapper) => wrapper.handle;
		}

		/// <summary>
		/// The attribute names RuntimeLicenseProvider as the provider LicenseManager uses for this
		/// class. ValidateLicense gets a type from MetadataResolver by a numeric identifier and
		/// passes it to LicenseManager.Validate, which throws LicenseException when that type's
		/// provider grants no valid license.
		/// </summary>
		[System.ComponentModel.LicenseProvider(typeof(Cryptography.RuntimeLicenseProvider))]
		class LicenseValidationHost {
			private void ValidateLicense() => System.ComponentModel.LicenseManager.Validate(System.Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(33554487)));
			public LicenseValidationHost() {
			}
		}

		/// <summary>
		/// A License whose LicenseKey returns the string given at construction; Dispose releases
		/// nothing.
		/// </summary>
		private class RuntimeLicense : System.ComponentModel.License {
			private object owner;
			private string licenseKey;

			public RuntimeLicense(object owner, string licenseKey) {
				this.owner = owner;
				this.licenseKey = licenseKey;
			}
			public override string LicenseKey {
				get {
					return this.licenseKey;
				}
			}
			public override void Dispose() {
			}
		}

		internal partial class CustomRsa : System.Security.Cryptography.RSA {
			/// <summary>
			/// Block type bytes of PKCS#1 v1.5. Signature blocks start 00 01 and are filled with
			/// 0xFF; encryption blocks start 00 02 and are filled with nonzero random bytes. The
			/// methods below write these values as literals.
			/// </summary>
			private const int SignatureBlockType = 1;
			private const int EncryptionBlockType = 2;

			/// <summary>
			/// Fixed prefixes placed in front of the hash when signing and compared when verifying:
			/// 18 bytes for the MD group and 15 for SHA1. The static constructor fills them.
			/// </summary>
			private static byte[] Md5DigestInfo;
			private static byte[] Sha1DigestInfo;

			/// <summary>
			/// Key length in bytes. Every raw transform requires input of exactly this size and
			/// pads its output to it.
			/// </summary>
			private int keySizeBytes;

			/// <summary>
			/// Key components. Any of them may be null until imported, and Dispose sets all of them
			/// back to null.
			/// </summary>
			private RuntimeLicenseProvider.BigNumber modulus;
			private RuntimeLicenseProvider.BigNumber exponent;
			private RuntimeLicenseProvider.BigNumber primeP;
			private RuntimeLicenseProvider.BigNumber primeQ;
			private RuntimeLicenseProvider.BigNumber exponentP;
			private RuntimeLicenseProvider.BigNumber exponentQ;
			private RuntimeLicenseProvider.BigNumber coefficient;
			private RuntimeLicenseProvider.BigNumber privateExponent;

			/// <summary>
			/// Defaults to 256 bytes, a 2048-bit key, without generating or loading any key
			/// material.
			/// </summary>
			public CustomRsa() {
				this.keySizeBytes = 256;
			}
			/// <summary>
			/// The bit size is divided by 8 with truncation, so 1020 gives 127 bytes.
			/// </summary>
			public CustomRsa(int keySize) {
				this.keySizeBytes = keySize / 8;
			}
			public override void FromXmlString(string xml) {
				System.IO.StringReader stringReader = new System.IO.StringReader(xml);
				System.Xml.XmlTextReader xmlTextReader = new System.Xml.XmlTextReader(stringReader);
				// DTDs are skipped and no external resources are resolved while the key XML is
				// read.
				xmlTextReader.DtdProcessing = System.Xml.DtdProcessing.Ignore;
				xmlTextReader.XmlResolver = null;
				// All components are cleared first, so elements missing from the XML stay null
				// instead of keeping earlier values.
				this.privateExponent = null;
				this.modulus = this.exponent = this.primeP = this.primeQ = this.exponentP = this.exponentQ = this.coefficient = null;
				while (true) {
					// MoveToContent skips whitespace, comments and processing instructions. The
					// loop returns at end of input, reads elements, consumes end tags, and throws
					// ArgumentException on any other content, such as stray text.
					switch (xmlTextReader.MoveToContent()) {
					case System.Xml.XmlNodeType.None:
						return;
					case System.Xml.XmlNodeType.Element: {
							string name = xmlTextReader.Name;
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6652), ref this.modulus)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6656), ref this.exponent)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6660), ref this.primeP)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6664), ref this.primeQ)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6668), ref this.exponentP)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6672), ref this.exponentQ)) {
								continue;
							}
							if (TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6676), ref this.coefficient)) {
								continue;
							}
							// Elements matching none of the eight names, including an enclosing
							// root element, go to ReadString. ReadString consumes only their text
							// and stops at markup, so child elements are still visited on later
							// passes.
							if (!TryReadParameter(xmlTextReader, name, n.ConfigLookup.GetString(6680), ref this.privateExponent)) {
								xmlTextReader.ReadString();
							}
							continue;
						}
					// After an element's text has been read, the reader rests on its end tag,
					// which ReadEndElement consumes before the next pass.
					case System.Xml.XmlNodeType.EndElement:
						break;
					default:
						throw new System.ArgumentException();
					}
					xmlTextReader.ReadEndElement();
				}
			}
			/// <summary>
			/// Modulus and Exponent are converted unconditionally and must be present. Each private
			/// component becomes null when absent, so a public-only key supports only the public
			/// transform.
			/// </summary>
			public override void ImportParameters(System.Security.Cryptography.RSAParameters parameters) {
				this.modulus = new RuntimeLicenseProvider.BigNumber(parameters.Modulus);
				this.exponent = new RuntimeLicenseProvider.BigNumber(parameters.Exponent);
				this.primeP = (!object.ReferenceEquals(parameters.P, null) ? new RuntimeLicenseProvider.BigNumber(parameters.P) : null);
				this.primeQ = (!object.ReferenceEquals(parameters.Q, null) ? new RuntimeLicenseProvider.BigNumber(parameters.Q) : null);
				this.exponentP = (!object.ReferenceEquals(parameters.DP, null) ? new RuntimeLicenseProvider.BigNumber(parameters.DP) : null);
				this.exponentQ = (!object.ReferenceEquals(parameters.DQ, null) ? new RuntimeLicenseProvider.BigNumber(parameters.DQ) : null);
				this.coefficient = (!object.ReferenceEquals(parameters.InverseQ, null) ? new RuntimeLicenseProvider.BigNumber(parameters.InverseQ) : null);
				this.privateExponent = (!object.ReferenceEquals(parameters.D, null) ? new RuntimeLicenseProvider.BigNumber(parameters.D) : null);
			}
			/// <summary>
			/// With includePrivateParameters, each private field is dereferenced, so all of them
			/// must have been imported. ToByteArray yields minimal big-endian bytes, so exported
			/// arrays drop leading zeros and can be shorter than the key.
			/// </summary>
			public override System.Security.Cryptography.RSAParameters ExportParameters(bool includePrivateParameters) {
				System.Security.Cryptography.RSAParameters result = default(System.Security.Cryptography.RSAParameters);
				result.Modulus = this.modulus.ToByteArray();
				result.Exponent = this.exponent.ToByteArray();
				if (includePrivateParameters) {
					result.P = this.primeP.ToByteArray();
					result.Q = this.primeQ.ToByteArray();
					result.DP = this.exponentP.ToByteArray();
					result.DQ = this.exponentQ.ToByteArray();
					result.InverseQ = this.coefficient.ToByteArray();
					result.D = this.privateExponent.ToByteArray();
				}
				return result;
			}
			/// <summary>
			/// Raw RSA with no padding. The input must be exactly keySizeBytes long and, read
			/// big-endian, below the modulus; the method then computes value^exponent mod modulus.
			/// PadLeft restores the leading zeros that ToByteArray drops, so for a 256-byte key a
			/// 255-byte result gains one zero at the front.
			/// </summary>
			public byte[] RawPublicTransform(byte[] data) {
				if (data.Length != this.keySizeBytes) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6684));
				}
				if (object.ReferenceEquals(this.modulus, null)) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6688));
				}
				RuntimeLicenseProvider.BigNumber value = new RuntimeLicenseProvider.BigNumber(data);
				if (value >= this.modulus) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6692));
				}
				value = value.ModPow(this.exponent, this.modulus);
				byte[] result = value.ToByteArray();
				return this.PadLeft(result, this.keySizeBytes);
			}
			/// <summary>
			/// Same steps as the public transform but with the private exponent alone; the primes
			/// and their derived components are not used.
			/// </summary>
			public byte[] RawPrivateTransform(byte[] data) {
				if (data.Length != this.keySizeBytes) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6696));
				}
				if (object.ReferenceEquals(this.privateExponent, null)) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6700));
				}
				RuntimeLicenseProvider.BigNumber value = new RuntimeLicenseProvider.BigNumber(data);
				if (value >= this.modulus) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6704));
				}
				value = value.ModPow(this.privateExponent, this.modulus);
				byte[] result = value.ToByteArray();
				return this.PadLeft(result, this.keySizeBytes);
			}
			/// <summary>
			/// Returns true only when primeP times primeQ equals the modulus and the public
			/// exponent leaves remainder 1 on division by (p-1)(q-1). For example, p=5 and q=11
			/// need a modulus of 55 and give a divisor of 40, so an exponent of 41 passes and 3
			/// does not. Both primes must be set.
			/// </summary>
			public bool IsKeyConsistent() {
				RuntimeLicenseProvider.BigNumber product = this.primeP * this.primeQ;
				if (product != this.modulus) {
					return false;
				}
				RuntimeLicenseProvider.BigNumber pMinusOne = this.primeP - 1;
				RuntimeLicenseProvider.BigNumber qMinusOne = this.primeQ - 1;
				RuntimeLicenseProvider.BigNumber phi = pMinusOne * qMinusOne;
				RuntimeLicenseProvider.BigNumber remainder = this.exponent.Remainder(phi);
				return remainder == 1u;
			}
			/// <summary>
			/// Builds the type 2 block 00 02 PS 00 data and applies the public transform; OAEP is
			/// rejected. PS must be at least 8 bytes, so data can be at most keySizeBytes minus 11,
			/// which is 245 bytes for a 256-byte key.
			/// </summary>
			public byte[] PadAndEncrypt(byte[] data, bool useOaep) {
				if (useOaep) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6708));
				}
				int dataLength = data.Length;
				int paddingLength = this.keySizeBytes - 3 - dataLength;
				if (paddingLength < 8) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6712));
				}
				byte[] block = new byte[this.keySizeBytes];
				block[0] = 0;
				block[1] = 2;
				byte[] padding = new byte[paddingLength];
				System.Security.Cryptography.RNGCryptoServiceProvider random = new System.Security.Cryptography.RNGCryptoServiceProvider();
				random.GetBytes(padding);
				// Makes every padding byte nonzero so that the first zero after the header marks
				// the end of the padding. A zero at index i becomes i as a byte, and any index
				// that is a multiple of 256, including 0, is forced to 1; the first padding byte
				// is therefore always 1.
				for (int i = 0; i < paddingLength; i++) {
					if (padding[i] == 0) {
						padding[i] = (byte)i;
					}
					if ((byte)i == 0) {
						padding[i] = 1;
					}
				}
				System.Array.Copy(padding, 0, block, 2, paddingLength);
				// The single zero separator sits at index paddingLength + 2, and the data fills
				// the block from there to the end.
				block[paddingLength + 2] = 0;
				System.Array.Copy(data, 0, block, paddingLength + 3, dataLength);
				return this.RawPublicTransform(block);
			}
			/// <summary>
			/// Applies the private transform and strips type 2 padding: the block must start 00 02,
			/// and everything after the first zero from index 2 onward is returned.
			/// RawPrivateTransform pads to keySizeBytes, so the leading zero is present for the
			/// header check.
			/// </summary>
			public byte[] UnpadAndDecrypt(byte[] data, bool useOaep) {
				if (useOaep) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6716));
				}
				byte[] block = this.RawPrivateTransform(data);
				if (block[0] != 0 || block[1] != 2) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6720));
				}
				int blockLength = block.Length;
				// The scan stops before the last byte. A block whose only separator is its last
				// byte therefore throws, while a separator at the next-to-last position yields one
				// data byte.
				for (int i = 2; i < blockLength - 1; i++) {
					if (block[i] == 0) {
						i++;
						int resultLength = blockLength - i;
						byte[] result = new byte[resultLength];
						System.Array.Copy(block, i, result, 0, resultLength);
						return result;
					}
				}
				throw new System.ArgumentException(n.ConfigLookup.GetString(6724));
			}
			/// <summary>
			/// Compares the OID case-insensitively with the OIDs CryptoConfig maps two stored names
			/// to, returning ay.MD5 or ay.SHA1. Any other OID throws ArgumentException.
			/// </summary>
			public ay GetHashAlgorithmType(string oid) {
				if (string.Compare(oid, System.Security.Cryptography.CryptoConfig.MapNameToOID(n.ConfigLookup.GetString(6728)), true) == 0) {
					return ay.MD5;
				}
				if (string.Compare(oid, System.Security.Cryptography.CryptoConfig.MapNameToOID(n.ConfigLookup.GetString(6732)), true) == 0) {
					return ay.SHA1;
				}
				throw new System.ArgumentException(n.ConfigLookup.GetString(6736));
			}
			public byte[] SignHashByName(byte[] hash, string oid) {
				ay hashType = this.GetHashAlgorithmType(oid);
				return this.SignHash(hash, hashType);
			}
			/// <summary>
			/// Builds the type 1 block 00 01 FF..FF 00, then the prefix and hash, and applies the
			/// private transform. The tail after the separator is 35 bytes for SHA1 (15+20) and 34
			/// for the MD group (18+16). For a 256-byte key with SHA1, the padding is 256-3-35=218
			/// bytes, the zero sits at index 220, the prefix fills 221 to 235 and the hash 236 to
			/// 255.
			/// </summary>
			public byte[] SignHash(byte[] hash, ay hashType) {
				int hashLength = hash.Length;
				int paddingLength = 0;
				switch (hashType) {
				case ay.None:
					paddingLength = this.keySizeBytes - 3 - hashLength;
					break;
				case ay.SHA1:
					if (hashLength != 20) {
						throw new System.ArgumentException(n.ConfigLookup.GetString(6744));
					}
					paddingLength = this.keySizeBytes - 3 - 35;
					break;
				case ay.MD2:
				case ay.MD4:
				case ay.MD5:
					if (hashLength != 16) {
						throw new System.ArgumentException(n.ConfigLookup.GetString(6740));
					}
					paddingLength = this.keySizeBytes - 3 - 34;
					break;
				}
				// An ay value outside the listed cases leaves paddingLength at 0, so it is
				// rejected here, along with keys too short for 8 padding bytes.
				if (paddingLength < 8) {
					throw new System.ArgumentException(n.ConfigLookup.GetString(6748));
				}
				byte[] block = new byte[this.keySizeBytes];
				block[0] = 0;
				block[1] = 1;
				for (int i = 0; i < paddingLength; i++) {
					block[i + 2] = 255;
				}
				block[paddingLength + 2] = 0;
				switch (hashType) {
				case ay.None:
					System.Array.Copy(hash, 0, block, paddingLength + 3, hashLength);
					break;
				case ay.SHA1:
					System.Array.Copy(CustomRsa.Sha1DigestInfo, 0, block, paddingLength + 3, 15);
					System.Array.Copy(hash, 0, block, paddingLength + 3 + 15, hashLength);
					break;
				case ay.MD2:
				case ay.MD4:
				case ay.MD5:
					System.Array.Copy(CustomRsa.Md5DigestInfo, 0, block, paddingLength + 3, 18);
					// Byte 13 of the copied MD prefix is overwritten with the numeric value of
					// hashType, so one table serves MD2, MD4 and MD5; VerifyHash checks that byte
					// against hashType.
					block[paddingLength + 3 + 13] = (byte)hashType;
					System.Array.Copy(hash, 0, block, paddingLength + 3 + 18, hashLength);
					break;
				}
				return this.RawPrivateTransform(block);
			}
			public bool VerifyHashByName(byte[] hash, string oid, byte[] signature) {
				ay hashType = this.GetHashAlgorithmType(oid);
				return this.VerifyHash(hash, signature, hashType);
			}
			/// <summary>
			/// Recovers the block with the public transform and accepts only 00 01, a run of 0xFF
			/// bytes, a zero, and then a tail of the expected shape. A signature of the wrong
			/// length returns false, but one whose value is not below the modulus makes
			/// RawPublicTransform throw.
			/// </summary>
			public bool VerifyHash(byte[] hash, byte[] signature, ay hashType) {
				int signatureLength = signature.Length;
				if (signatureLength != this.keySizeBytes) {
					return false;
				}
				byte[] block = this.RawPublicTransform(signature);
				if (block[0] != 0 || block[1] != 1) {
					return false;
				}
				int blockLength = block.Length;
				for (int i = 2; i < blockLength - 1; i++) {
					byte current = block[i];
					if (current == 0) {
						i++;
						int remaining = blockLength - i;
						// A 34-byte tail is treated as the MD form whatever hashType says. Its
						// byte 13 must equal hashType and is zeroed in the local block before the
						// 18-byte prefix and the 16-byte hash are compared.
						if (remaining == 34) {
							if (block[i + 13] != (byte)hashType) {
								return false;
							}
							block[i + 13] = 0;
							return this.CompareBytes(block, i, CustomRsa.Md5DigestInfo, 0, 18) && this.CompareBytes(block, i + 18, hash, 0, 16);
						}
						else if (remaining == 35 && hashType == ay.SHA1) {
							return this.CompareBytes(block, i, CustomRsa.Sha1DigestInfo, 0, 15) && this.CompareBytes(block, i + 15, hash, 0, 20);
						}
						return remaining == hash.Length && hashType == ay.None && this.CompareBytes(block, i, hash, 0, remaining);
					}
					else if (current != 255) {
						break;
					}
				}
				return false;
			}
			/// <summary>
			/// Hashes with the given algorithm and signs the result. Only two exact algorithm types
			/// are accepted; any other throws before hashing.
			/// </summary>
			public byte[] SignData(byte[] data, System.Security.Cryptography.HashAlgorithm hashAlgorithm) {
				ay hashType = this.GetHashTypeOf(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return this.SignHash(hash, hashType);
			}
			public bool VerifyData(byte[] data, System.Security.Cryptography.HashAlgorithm hashAlgorithm, byte[] signature) {
				ay hashType = this.GetHashTypeOf(hashAlgorithm);
				byte[] hash = hashAlgorithm.ComputeHash(data);
				return this.VerifyHash(hash, signature, hashType);
			}
			/// <summary>
			/// Raw transforms without padding, keeping the exact-length and below-modulus checks.
			/// </summary>
			public override byte[] EncryptValue(byte[] data) => this.RawPublicTransform(data);
			public override byte[] DecryptValue(byte[] data) => this.RawPrivateTransform(data);
			public override string KeyExchangeAlgorithm => n.ConfigLookup.GetString(6752);
			public override string SignatureAlgorithm => n.ConfigLookup.GetString(6756);
			/// <summary>
			/// The size is fixed at construction; the setter always throws ArgumentException.
			/// </summary>
			public override int KeySize {
				get {
					return this.keySizeBytes * 8;
				}
				set {
					throw new System.ArgumentException();
				}
			}
			protected override void Dispose(bool disposing) {
				this.privateExponent = null;
				this.modulus = this.exponent = this.primeP = this.primeQ = this.exponentP = this.exponentQ = this.coefficient = null;
			}
			/// <summary>
			/// Compares count bytes starting at the two offsets and returns false at the first
			/// mismatch. Ranges beyond either array throw IndexOutOfRangeException.
			/// </summary>
			private bool CompareBytes(byte[] first, int firstOffset, byte[] second, int secondOffset, int count) {
				for (int i = 0; i < count; i++) {
					if (first[i + firstOffset] != second[i + secondOffset]) {
						return false;
					}
				}
				return true;
			}
			/// <summary>
			/// Left-pads with zeros to the given length. An array that is already that long or
			/// longer comes back as the same instance, neither trimmed nor copied.
			/// </summary>
			private byte[] PadLeft(byte[] data, int length) {
				int dataLength = data.Length;
				if (dataLength >= length) {
					return data;
				}
				byte[] result = new byte[length];
				int padding = length - dataLength;
				for (int i = 0; i < padding; i++) {
					result[i] = 0;
				}
				System.Array.Copy(data, 0, result, padding, dataLength);
				return result;
			}
			private string ToBase64(RuntimeLicenseProvider.BigNumber value) {
				byte[] inArray = value.ToByteArray();
				return System.Convert.ToBase64String(inArray);
			}
			/// <summary>
			/// Matches the element name case-insensitively. On a match, the element text is
			/// Base64-decoded, read as a big-endian number and stored through the ref parameter;
			/// invalid Base64 throws FormatException.
			/// </summary>
			private bool TryReadParameter(System.Xml.XmlReader reader, string elementName, string expectedName, ref RuntimeLicenseProvider.BigNumber target) {
				if (string.Compare(elementName, expectedName, true) != 0) {
					return false;
				}
				string s = reader.ReadString();
				byte[] data = System.Convert.FromBase64String(s);
				RuntimeLicenseProvider.BigNumber value = new RuntimeLicenseProvider.BigNumber(data);
				target = value;
				return true;
			}
			/// <summary>
			/// Matches the algorithm's exact runtime type by reference, so even a subclass of a
			/// matched type throws ArgumentException.
			/// </summary>
			private ay GetHashTypeOf(System.Security.Cryptography.HashAlgorithm hashAlgorithm) {
				System.Type type = hashAlgorithm.GetType();
				if (object.ReferenceEquals(type, System.Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(16777608)))) {
					return ay.MD5;
				}
				if (object.ReferenceEquals(type, System.Type.GetTypeFromHandle(MetadataAccess.MetadataResolver.GetRuntimeTypeHandle(16777690)))) {
					return ay.SHA1;
				}
				throw new System.ArgumentException(n.ConfigLookup.GetString(6760));
			}
			/// <summary>
			/// Fills the two prefix tables. Their lengths, 18 and 15, match the counts copied in
			/// SignHash and compared in VerifyHash.
			/// </summary>
			static CustomRsa() {
				CustomRsa.Md5DigestInfo = new byte[]{
					48,
					32,
					48,
					12,
					6,
					8,
					42,
					134,
					72,
					134,
					247,
					13,
					2,
					0,
					5,
					0,
					4,
					16
				};
				CustomRsa.Sha1DigestInfo = new byte[]{
					48,
					33,
					48,
					9,
					6,
					5,
					43,
					14,
					3,
					2,
					26,
					5,
					0,
					4,
					20
				};
			}
		}

		private partial class BigNumber {
			/// <summary>
			/// Number of words in use. Normalization keeps it at least 1 and trims zero high words,
			/// while the array itself may be longer.
			/// </summary>
			private uint jgNGwqYuB;
			/// <summary>
			/// Magnitude as 32-bit words, least significant word first; only the first jgNGwqYuB
			/// entries count.
			/// </summary>
			private uint[] JOSSyGySO;
			/// <summary>
			/// Allocates length zeroed words and counts all of them, so callers normalize after
			/// filling, as multiplication does.
			/// </summary>
			public BigNumber(BigNumber.ba sign, uint length) {
				this.jgNGwqYuB = 1u;
				this.JOSSyGySO = new uint[(long)((ulong)length)];
				this.jgNGwqYuB = length;
			}
			public BigNumber(BigNumber other) {
				this.jgNGwqYuB = 1u;
				this.JOSSyGySO = (uint[])other.JOSSyGySO.Clone();
				this.jgNGwqYuB = other.jgNGwqYuB;
			}
			/// <summary>
			/// Copies other's used words into a new array of length words. That length must be at
			/// least other's word count, and the extra words stay zero.
			/// </summary>
			public BigNumber(BigNumber other, uint length) {
				this.jgNGwqYuB = 1u;
				this.JOSSyGySO = new uint[(long)((ulong)length)];
				for (uint i = 0u; i < other.jgNGwqYuB; i += 1u) {
					this.JOSSyGySO[(int)i] = other.JOSSyGySO[(int)i];
				}
				this.jgNGwqYuB = other.jgNGwqYuB;
			}
			/// <summary>
			/// Reads the bytes as big-endian, taking four at a time from the end. For example,
			/// {01,02,03,04,05} gives two words: word 0 is 0x02030405, and the leftover leading
			/// byte gives word 1 = 0x01. Normalization then drops zero high words produced by
			/// leading zero bytes.
			/// </summary>
			public BigNumber(byte[] data) {
				this.jgNGwqYuB = 1u;
				this.jgNGwqYuB = (uint)(data.Length >> 2);
				int leftover = data.Length & 3;
				if (leftover != 0) {
					this.jgNGwqYuB += 1u;
				}
				this.JOSSyGySO = new uint[(long)((ulong)this.jgNGwqYuB)];
				int i = data.Length - 1;
				int word = 0;
				while (i >= 3) {
					this.JOSSyGySO[word] = ((uint)data[i - 3] << 24 | (uint)data[i - 2] << 16 | (uint)data[i - 1] << 8 | (uint)data[i]);
					i -= 4;
					word++;
				}
				switch (leftover) {
				case 1:
					this.JOSSyGySO[(int)(this.jgNGwqYuB - 1u)] = (uint)data[0];
					break;
				case 2:
					this.JOSSyGySO[(int)(this.jgNGwqYuB - 1u)] = ((uint)data[0] << 8 | (uint)data[1]);
					break;
				case 3:
					this.JOSSyGySO[(int)(this.jgNGwqYuB - 1u)] = ((uint)data[0] << 16 | (uint)data[1] << 8 | (uint)data[2]);
					break;
				}
				this.sBuVHrlQr();
			}
			public BigNumber(uint value) {
				this.jgNGwqYuB = 1u;
				this.JOSSyGySO = new uint[]{
					value
				};
			}
			/// <summary>
			/// Low word first; normalization drops a zero high word, so 5 ends up as a one-word
			/// value.
			/// </summary>
			public BigNumber(ulong value) {
				this.jgNGwqYuB = 1u;
				this.JOSSyGySO = new uint[]{
					(uint)value,
					(uint)(value >> 32)
				};
				this.jgNGwqYuB = 2u;
				this.sBuVHrlQr();
			}
			public static implicit operator BigNumber(uint value) => new BigNumber(value);
			/// <summary>
			/// Negative values throw, because BigNumber holds only magnitudes.
			/// </summary>
			public static implicit operator BigNumber(int value) {
				if (value < 0) {
					throw new System.ArgumentOutOfRangeException(n.ConfigLookup.GetString(6764));
				}
				return new BigNumber((uint)value);
			}
			public static implicit operator BigNumber(ulong value) => new BigNumber(value);
			/// <summary>
			/// Adding zero returns a copy of the other operand rather than the same instance; all
			/// other sums are delegated to bc.
			/// </summary>
			public static BigNumber operator +(BigNumber left, BigNumber right) {
				if (left == 0u) {
					return new BigNumber(right);
				}
				if (right == 0u) {
					return new BigNumber(left);
				}
				return BigNumber.bc.iJGjEcc1W(left, right);
			}
			/// <summary>
			/// Subtracting zero returns a copy, and subtracting a nonzero value from zero throws
			/// ArithmeticException. Otherwise the three named outcomes of CompareTo lead to a zero
			/// result, to delegation, or to ArithmeticException; any other value throws a plain
			/// Exception.
			/// </summary>
			public static BigNumber operator -(BigNumber left, BigNumber right) {
				if (right == 0u) {
					return new BigNumber(left);
				}
				if (left == 0u) {
					throw new System.ArithmeticException();
				}
				switch (left.CompareTo(right)) {
				case BigNumber.ba.Zero:
					return 0;
				case BigNumber.ba.Positive:
					return BigNumber.bc.mh(left, right);
				case BigNumber.ba.Negative:
					throw new System.ArithmeticException();
				default:
					throw new System.Exception();
				}
			}
			/// <summary>
			/// A negative divisor uses its absolute value and negates the result, so x % -7 returns
			/// -(x % 7).
			/// </summary>
			public static int operator %(BigNumber left, int right) {
				if (right > 0) {
					return (int)BigNumber.bc.HdvpRt4ZL(left, (uint)right);
				}
				return -(int)BigNumber.bc.HdvpRt4ZL(left, (uint)(-right));
			}
			public static uint operator %(BigNumber left, uint right) => BigNumber.bc.HdvpRt4ZL(left, right);
			/// <summary>
			/// BigNumber / and % both read the two-element result of bc.JOSSyGySO: index 0 for /
			/// and index 1 for %.
			/// </summary>
			public static BigNumber operator %(BigNumber left, BigNumber right) => BigNumber.bc.JOSSyGySO(left, right)[1];
			/// <summary>
			/// Only positive int divisors are allowed; zero or a negative divisor throws
			/// ArithmeticException.
			/// </summary>
			public static BigNumber operator /(BigNumber left, int right) {
				if (right > 0) {
					return BigNumber.bc.sWMRiPSFJ(left, (uint)right);
				}
				throw new System.ArithmeticException();
			}
			public static BigNumber operator /(BigNumber left, BigNumber right) => BigNumber.bc.JOSSyGySO(left, right)[0];
			/// <summary>
			/// A product of an a-word and a b-word number fits in a+b words, so that many are
			/// allocated, filled by bc and then trimmed; 2 words times 3 words reserves 5. Either
			/// operand being zero short-circuits to 0.
			/// </summary>
			public static BigNumber operator *(BigNumber left, BigNumber right) {
				if (left == 0u || right == 0u) {
					return 0;
				}
				if (left.JOSSyGySO.Length < (long)((ulong)left.jgNGwqYuB)) {
					throw new System.IndexOutOfRangeException(n.ConfigLookup.GetString(6768));
				}
				if (right.JOSSyGySO.Length < (long)((ulong)right.jgNGwqYuB)) {
					throw new System.IndexOutOfRangeException(n.ConfigLookup.GetString(6772));
				}
				BigNumber product = new BigNumber(BigNumber.ba.Positive, left.jgNGwqYuB + right.jgNGwqYuB);
				BigNumber.bc.QmJgOTNQR(left.JOSSyGySO, 0u, left.jgNGwqYuB, right.JOSSyGySO, 0u, right.jgNGwqYuB, product.JOSSyGySO, 0u);
				product.sBuVHrlQr();
				return product;
			}
			/// <summary>
			/// Negative factors throw, and 0 and 1 short-circuit before delegating.
			/// </summary>
			public static BigNumber operator *(BigNumber left, int right) {
				if (right < 0) {
					throw new System.ArithmeticException();
				}
				if (right == 0) {
					return 0;
				}
				if (right == 1) {
					return new BigNumber(left);
				}
				return BigNumber.bc.tmAX9mk0Y(left, (uint)right);
			}
			public static BigNumber operator <<(BigNumber value, int shift) => BigNumber.bc.mi(value, shift);
			public static BigNumber operator >>(BigNumber value, int shift) => BigNumber.bc.ZIKoxgC6v(value, shift);
			/// <summary>
			/// Normalizes first so the top word is nonzero unless the value is zero. Starting from
			/// mask wdw86F3fP, the mask shifts right once per step while it finds no set bit, each
			/// step taking one from 32.
			/// </summary>
			public int GetBitLength() {
				this.sBuVHrlQr();
				uint topWord = this.JOSSyGySO[(int)(this.jgNGwqYuB - 1u)];
				uint mask = wdw86F3fP;
				uint bits = 32u;
				while (bits > 0u && (topWord & mask) == 0u) {
					bits -= 1u;
					mask >>= 1;
				}
				// Subtraction binds tighter than the shift, so this adds 32 times (word count
				// minus 1). For example, 5 bits left in the top word with 3 words gives 5+64=69.
				bits += this.jgNGwqYuB - 1u << 5;
				return (int)bits;
			}
			/// <summary>
			/// The bit index selects word index &gt;&gt; 5 and bit index &amp; 31, so 37 means bit
			/// 5 of word 1. The bit is set when OR-ing the mask leaves the word unchanged. An index
			/// past the array throws IndexOutOfRangeException.
			/// </summary>
			public bool TestBit(int bitIndex) {
				if (bitIndex < 0) {
					throw new System.IndexOutOfRangeException(n.ConfigLookup.GetString(6776));
				}
				uint wordIndex = (uint)(bitIndex >> 5);
				byte bitOffset = (byte)(bitIndex & 31);
				uint mask = 1u << (int)bitOffset;
				return (this.JOSSyGySO[(int)wordIndex] | mask) == this.JOSSyGySO[(int)wordIndex];
			}
			public byte[] ToByteArray() => this.ToByteArrayCore();
			/// <summary>
			/// Zero yields a single zero byte; any other value yields minimal big-endian bytes.
			/// With 65 bits, the result has 9 bytes: the top word contributes 9 &amp; 3 = 1 byte
			/// and each lower word contributes 4.
			/// </summary>
			public byte[] ToByteArrayCore() {
				if (this == 0u) {
					return new byte[1];
				}
				int bitLength = this.GetBitLength();
				int byteCount = bitLength >> 3;
				if ((bitLength & 7) != 0) {
					byteCount++;
				}
				byte[] result = new byte[byteCount];
				int bytesInWord = byteCount & 3;
				if (bytesInWord == 0) {
					bytesInWord = 4;
				}
				int position = 0;
				for (int i = (int)(this.jgNGwqYuB - 1u); i >= 0; i--) {
					uint word = this.JOSSyGySO[i];
					for (int j = bytesInWord - 1; j >= 0; j--) {
						result[position + j] = (byte)(word & 255u);
						word >>= 8;
					}
					position += bytesInWord;
					bytesInWord = 4;
				}
				return result;
			}
			/// <summary>
			/// May normalize left in place before comparing, so a value with untrimmed zero words
			/// still equals its single word. left must not be null.
			/// </summary>
			public static bool operator ==(BigNumber left, uint right) {
				if (left.jgNGwqYuB != 1u) {
					left.sBuVHrlQr();
				}
				return left.jgNGwqYuB == 1u && left.JOSSyGySO[0] == right;
			}
			public static bool operator !=(BigNumber left, uint right) {
				if (left.jgNGwqYuB != 1u) {
					left.sBuVHrlQr();
				}
				return left.jgNGwqYuB != 1u || !(left.JOSSyGySO[0] == right);
			}
			/// <summary>
			/// Reference equality and null checks come first, so two nulls are equal and null never
			/// equals a value; otherwise the result of bc.vou1O3gYO decides.
			/// </summary>
			public static bool operator ==(BigNumber left, BigNumber right) {
				if ((object)left == (object)right) {
					return true;
				}
				if ((object)left == null || (object)right == null) {
					return false;
				}
				return BigNumber.bc.vou1O3gYO(left, right) == BigNumber.ba.Zero;
			}
			public static bool operator !=(BigNumber left, BigNumber right) {
				if ((object)left == (object)right) {
					return false;
				}
				if ((object)left == null || (object)right == null) {
					return true;
				}
				return BigNumber.bc.vou1O3gYO(left, right) != BigNumber.ba.Zero;
			}
			/// <summary>
			/// The comparison result is cast to int and compared with 0.
			/// </summary>
			public static bool operator >(BigNumber left, BigNumber right) => (int)BigNumber.bc.vou1O3gYO(left, right) > 0;
			public static bool operator <(BigNumber left, BigNumber right) => (int)BigNumber.bc.vou1O3gYO(left, right) < 0;
			public static bool operator >=(BigNumber left, BigNumber right) => (int)BigNumber.bc.vou1O3gYO(left, right) >= 0;
			public static bool operator <=(BigNumber left, BigNumber right) => (int)BigNumber.bc.vou1O3gYO(left, right) <= 0;
			public BigNumber.ba CompareTo(BigNumber other) => BigNumber.bc.vou1O3gYO(this, other);
			/// <summary>
			/// Trims zero high words but always leaves at least one word, so zero is one word
			/// holding 0.
			/// </summary>
			private void sBuVHrlQr() {
				while (this.jgNGwqYuB > 0u && this.JOSSyGySO[(int)(this.jgNGwqYuB - 1u)] == 0u) {
					this.jgNGwqYuB -= 1u;
				}
				if (this.jgNGwqYuB == 0u) {
					this.jgNGwqYuB += 1u;
				}
			}
			/// <summary>
			/// XOR of the used words. Zero words do not change the XOR, so an untrimmed copy hashes
			/// the same as its normalized value.
			/// </summary>
			public override int GetHashCode() {
				uint hash = 0u;
				for (uint i = 0u; i < this.jgNGwqYuB; i += 1u) {
					hash ^= this.JOSSyGySO[(int)i];
				}
				return (int)hash;
			}
			/// <summary>
			/// A non-negative int is compared as a uint, and a negative int is never equal. Any
			/// other object that is not a BigNumber becomes null through as and returns false.
			/// </summary>
			public override bool Equals(object obj) {
				if (obj == null) {
					return false;
				}
				if (obj is int) {
					int value = (int)obj;
					if (value >= 0) {
						return this == (uint)value;
					}
					return false;
				}
				else {
					BigNumber other = obj as BigNumber;
					return !(other == (BigNumber)null) && BigNumber.bc.vou1O3gYO(this, other) == BigNumber.ba.Zero;
				}
			}
			public BigNumber Remainder(BigNumber divisor) => BigNumber.bc.TBw6BteE1(this, divisor);
			/// <summary>
			/// Builds a new ModularReducer for the modulus on every call and lets it perform the
			/// exponentiation.
			/// </summary>
			public BigNumber ModPow(BigNumber exponent, BigNumber modulus) {
				BigNumber.ModularReducer reducer = new BigNumber.ModularReducer(modulus);
				return reducer.U5SnRR1iF(this, exponent);
			}
			internal sealed partial class ModularReducer {
				private BigNumber sBuVHrlQr;
				private BigNumber HdvpRt4ZL;
			}
		}
	}
}
