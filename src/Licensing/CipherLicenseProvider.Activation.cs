/*
 * Parses a license blob into typed settings and enforces trial expiry from timer callbacks.
 * TryLoadLicense splits a length-prefixed signature from a UTF-16 payload of '|'-separated
 * key/value pairs and routes each pair through a lazily built key table to one of 57 setters. A
 * SOAP client exposes an Activate call in blocking, Begin/End and event-based forms.
 * LaunchCountTracker and DayCountTracker run under the shared StateObject lock, persist runtime
 * state to the registry and two files, and raise each other's counters. On expiry the trackers and
 * ExpiryHandler mark the current license EvaluationExpired and may show a message, disable the
 * main window or end the process.
 */
using System;
namespace Licensing {
	internal partial class CipherLicenseProvider: System.ComponentModel.LicenseProvider {
		/// <summary>
		/// Holds the license content for the current execution.
		/// </summary>
		internal partial class LicenseData2 {
			/// <summary>
			/// Maps each field key string to its index 0..56; stays null until the first
			/// GetFieldKeyIndexes call fills it.
			/// </summary>
			private static System.Collections.Generic.Dictionary<string, int> fieldKeyIndexes;

			/// <summary>
			/// Builds the table once and reuses it. Key k comes from lookup id 6384 + k*4, so k=0
			/// reads 6384 and k=56 reads 6608. There is no lock, so two threads arriving together
			/// may each build a table and either may end up published. A repeated key string makes
			/// Add throw, which inside TryLoadLicense turns into a false result.
			/// </summary>
			private static System.Collections.Generic.Dictionary<string, int> GetFieldKeyIndexes(){
				if (fieldKeyIndexes == null){
					// Capacity 57 matches the loop count, so the dictionary never resizes while it
					// is filled.
					System.Collections.Generic.Dictionary<string, int> indexes = new System.Collections.Generic.Dictionary<string, int>(57);
					for (int k = 0; k < 57; k++) indexes.Add(n.ConfigLookup.GetString(6384 + k * 4), k);
					// Published only after all 57 entries are added, so the field never holds a
					// half-filled table.
					fieldKeyIndexes = indexes;
				}
				return fieldKeyIndexes;
			}

			/// <summary>
			/// Returns false if any step throws and true otherwise. Entries and Cache are cleared
			/// before parsing, so a failure partway leaves them emptied and some properties already
			/// overwritten. Properties whose keys are absent keep their earlier values.
			/// </summary>
			internal bool TryLoadLicense(byte[] license){
				// Parse and Load Licenses
				try{
				System.IO.MemoryStream strm = new System.IO.MemoryStream(license);
				System.IO.BinaryReader rdr = new System.IO.BinaryReader(strm);
				
				strm.Position = 0;
				
				// Layout is a 4-byte little-endian length N, then N signature bytes, then the
				// payload. A 100-byte blob with N = 20 yields a 76-byte payload (100 - 4 - 20). A
				// negative N makes ReadBytes throw, and the load returns false.
				byte[] sig = rdr.ReadBytes(rdr.ReadInt32());
				// Uses sig.Length, the count actually read, so a short blob gives a payload length
				// computed from what was really consumed.
				byte[] payload = rdr.ReadBytes((int)(strm.Length - 4 - sig.Length));
				rdr.Close();

				// The payload is decoded as UTF-16 little-endian text.
				string contents = System.Text.Encoding.Unicode.GetString(payload, 0, payload.Length);

				Entries.Clear();
				Cache.Clear();

				// Even elements are keys and odd elements are values: "a|1|b|2|c" splits into 5
				// parts and gives 2 pairs, and the unpaired trailing "c" is ignored.
				string[] contSplit = contents.Split('|');
				for (int i = 0; i < contSplit.Length / 2; i++) {
					int index;
					// Keys missing from the table are skipped. A key that appears again overwrites
					// the earlier value in its setter.
					if (!GetFieldKeyIndexes().TryGetValue(contSplit[i * 2], out index)) continue;
					// Flags go through ParseFlag, counts through ParseInt, text through DecodeText
					// and the date through ParseDate. A malformed number, Base64 string or date
					// throws, and the whole load returns false.
					switch (index) {
						case 0:
							GlobalTimeEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 1:
							InstancesEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 2:
							ExecutionsEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 3:
							ExpirationDateEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 4:
							RuntimeEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 5:
							CustomEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 6:
							HardwareLockEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 7:
							HardwareLockMac = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 8:
							HardwareLockHdd = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 9:
							HardwareLockMainboard = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 10:
							ProductName = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 11:
							HardwareLockCpu = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 12:
							ExpirationDaysEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 13:
							HardwareLockOs = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 14:
							HardwareLockBios = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 15:
							LicenseMessage = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 16:
							LicenseTypeValue = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 17:
							ExecutionsLimit = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 18:
							ExecutionsCurrent = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 19:
							RequireServerValidation = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 20:
							DaysLimitEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 21:
							DaysLimit = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 22:
							TrialRestricted = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 23:
							ExpirationDate = ParseDate(contSplit[i * 2 + 1]);
							break;
						case 24:
							RuntimeLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 25:
							RuntimeLimit = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 26:
							HardwareToleranceEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 27:
							HardwareToleranceLevel = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 28:
							ServerValidation = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 29:
							ServerTimeoutSeconds = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 30:
							ServerRequired = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 31:
							ServerRetries = ParseInt(contSplit[i * 2 + 1]);
							break;
						case 32:
							ProxyEnabled = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 33:
							ExecutionsLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 34:
							ExpirationLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 35:
							GlobalTimeLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 36:
							InstancesLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 37:
							CustomLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 38:
							HardwareLimited = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 39:
							CpuCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 40:
							MacCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 41:
							MainboardCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 42:
							OsCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 43:
							BiosCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 44:
							DebugMode = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 45:
							HddCheck = ParseFlag(contSplit[i * 2 + 1]);
							break;
						case 46:
							ExecutionsText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 47:
							ExpirationText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 48:
							GlobalTimeText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 49:
							InstancesText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 50:
							RuntimeText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 51:
							HardwareText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 52:
							ContactText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 53:
							ProductText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 54:
							ServerAddress = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 55:
							ValidationText = DecodeText(contSplit[i * 2 + 1]);
							break;
						case 56:
							// The value is Base64, and the Base64 alphabet has no '|', so the
							// nested list survives the outer split intact. Once decoded, it is
							// split again into key/value pairs for Cache.
							string cacheText = DecodeText(contSplit[i * 2 + 1]);
							string[] cacheSplit = cacheText.Split('|');
							// Pairs are added in order, and an odd trailing element is dropped.
							for (int z = 0; z < cacheSplit.Length / 2; z++) Cache.Add(cacheSplit[z * 2], cacheSplit[z * 2 + 1]);
							break;

					}
				}
				}
				catch { return false; }
				return true;
			}

			/// <summary>
			/// True only when the value equals the lookup string 6612 exactly; the comparison is
			/// ordinal and case-sensitive. Any other value, including null, gives false.
			/// </summary>
			internal bool ParseFlag(string par){
				if (par == n.ConfigLookup.GetString(6612)) return true;
				else return false;
			}

			/// <summary>
			/// Convert.ToInt32 returns 0 for null. It throws FormatException for non-numeric text
			/// and OverflowException outside the int range.
			/// </summary>
			internal int ParseInt(string par){
				return Convert.ToInt32(par);
			}
			/// <summary>
			/// Empty input returns "". Otherwise the text is Base64-decoded, read as UTF-16 and
			/// trimmed of surrounding whitespace.
			/// </summary>
			internal string DecodeText(string par){
				if (par.Length != 0){
					byte[] decBuf = Convert.FromBase64String(par);
					return System.Text.Encoding.Unicode.GetString(decBuf, 0, decBuf.Length).Trim();
				}
				return "";
			}
			/// <summary>
			/// Expects the form yyyyMMdd and reads only the first eight characters. Shorter input
			/// throws in Substring, and an out-of-range month or day throws in the DateTime
			/// constructor.
			/// </summary>
			internal DateTime ParseDate(string par){
				string strDate_year = par.Substring(0,4);
				string strDate_month = par.Substring(4,2);
				string strDate_day = par.Substring(6,2);
				return new DateTime(Convert.ToInt32(strDate_year), Convert.ToInt32(strDate_month), Convert.ToInt32(strDate_day));
			}
		}
		/// <summary>
		/// SOAP proxy for the activation service; the endpoint comes only from the URL passed to
		/// the constructor.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		[global::System.Web.Services.WebServiceBindingAttribute(Name="ActivationServiceSoap", Namespace="http://tempuri.org/")]
		[global::System.ComponentModel.DesignerCategoryAttribute("code")]
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal class ActivationServiceSoapClient: System.Web.Services.Protocols.SoapHttpClientProtocol {
			/// <summary>
			/// Created on the first event-based call and reused for every later one.
			/// </summary>
			private System.Threading.SendOrPostCallback invokeCompletedCallback;
			public ActivationServiceSoapClient(string URL): base() {
				this.Url=URL;
			}
			public event ActivateCompletedEventHandler ActivateCompleted;
			/// <summary>
			/// Both the request license and the returned value travel as base64Binary in the XML
			/// body.
			/// </summary>
			[global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Activate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
			[return: global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
			public byte[] Activate([global::System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] license) {
				// The operation name is read from lookup id 6616. The first result element is the
				// response byte array.
				object[] results = this.Invoke(n.ConfigLookup.GetString(6616), new object[] {
							license});
				return ((byte[])(results[0]));
			}
			public System.IAsyncResult BeginActivate(byte[] license, System.AsyncCallback callback, object asyncState) {
				// Begin/End pair: EndActivate must receive the IAsyncResult returned here to get
				// the response bytes.
				return this.BeginInvoke(n.ConfigLookup.GetString(6620), new object[] {
							license}, callback, asyncState);
			}
			public byte[] EndActivate(System.IAsyncResult asyncResult) {
				object[] results = this.EndInvoke(asyncResult);
				return ((byte[])(results[0]));
			}
			public void ActivateAsync(byte[] license) {
				this.ActivateAsyncWithState(license, null);
			}
			/// <summary>
			/// Completion is delivered through OnActivateCompleted. userState tells overlapping
			/// calls apart and is the handle CancelActivate uses.
			/// </summary>
			public void ActivateAsyncWithState(byte[] license, object userState) {
				if ((this.invokeCompletedCallback == null)) {
					this.invokeCompletedCallback = new System.Threading.SendOrPostCallback(this.OnActivateCompleted);
				}
				this.InvokeAsync(n.ConfigLookup.GetString(6624), new object[] {
							license}, this.invokeCompletedCallback, userState);
			}
			/// <summary>
			/// Raises ActivateCompleted only when a handler is attached. The argument is the
			/// InvokeCompletedEventArgs produced by InvokeAsync.
			/// </summary>
			private void OnActivateCompleted(object arg) {
				if ((this.ActivateCompleted != null)) {
					System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
					this.ActivateCompleted(this, new ActivateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
				}
			}
			/// <summary>
			/// Cancels the pending event-based call whose userState matches.
			/// </summary>
			public void CancelActivate(object userState) {
				base.CancelAsync(userState);
			}
		}

		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
		[global::System.ComponentModel.DesignerCategoryAttribute("code")]
		[global::System.Diagnostics.DebuggerStepThroughAttribute()]
		internal class ActivateCompletedEventArgs: System.ComponentModel.AsyncCompletedEventArgs {
			private object[] results;
			internal ActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState): base(exception, cancelled, userState) {
				this.results = results;
			}
			public byte[] License {
				get {
					// Throws instead of returning when the call failed or was cancelled, so
					// handlers should check Error and Cancelled first.
					this.RaiseExceptionIfNecessary();
					return ((byte[])(this.results[0]));
				}
			}
		}
		/// <summary>
		/// Class used for processing Timer callbacks for trial periods.
		/// </summary>
		private class ExpiryHandler {
			/// <summary>
			/// Assigned by whoever schedules the callback. OnExpired disposes it so the callback
			/// does not repeat.
			/// </summary>
			internal System.Threading.Timer ExpiryTimer;
			private LicenseData2 licenseData;
			private System.Reflection.Assembly licenseAssembly;
			public ExpiryHandler(LicenseData2 evalinfo, System.Reflection.Assembly asm){
				licenseAssembly = asm;
				licenseData = evalinfo;
			}
			/// <summary>
			/// Runs on a timer thread. Every step is wrapped in its own try, so no exception leaves
			/// the callback. The status is copied to the HDD or external-assembly slot that matches
			/// the license location.
			/// </summary>
			internal void OnExpired(object a){
				try{
					ExpiryTimer.Dispose();
				}
					catch{}
				try{
				// trial period has ended
					Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus = global::LicenseStatus.EvaluationExpired;
					if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.HDD) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_HDD = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
					if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.ExternalAssembly) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_ExternalAssembly = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
					if(licenseData.HddCheck){
						// Started before ShowMessage, so the process still ends 90 seconds later
						// however long the message stays up.
						ReminderTimerCallback.ReminderTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new ReminderTimerCallback().Remind), null, 90000, 30000);
						if(licenseData.InstancesLimited){
							try{
								EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
							}
							catch{}
						}
						string msg = licenseData.ProductText;
						ShowMessage(msg);
					}
					// Ends the process immediately with exit code 1 when InstancesLimited is set;
					// the reminder timer is then irrelevant.
					if(licenseData.InstancesLimited){
						try{
							TerminateProcess(GetCurrentProcessHandle(), 1);
						}
						catch{}
					}
				}catch{}
			}
		}
		/// <summary>
		/// Class used to process the reminder timer callback.
		/// </summary>
		internal class ReminderTimerCallback {
			/// <summary>
			/// Static, so every assignment replaces the single shared reminder timer.
			/// </summary>
			internal static System.Threading.Timer ReminderTimer;
			public ReminderTimerCallback(){}
			/// <summary>
			/// First fires after 90000 ms. Disposing it stops the 30000 ms repeats, and the process
			/// is then ended with exit code 1.
			/// </summary>
			internal void Remind(object a){
				ReminderTimer.Dispose();
				try{
					TerminateProcess(GetCurrentProcessHandle(), 1);
				}
				catch{}
			}
		}

		/// <summary>
		/// Class used for processing Timer callbacks for date based trial period
		/// </summary>
		private class LaunchCountTracker {
			internal System.Threading.Timer CheckTimer;
			/// <summary>
			/// LaunchCount is the expiry threshold; ExpiredLaunchCount is raised both here and by
			/// DayCountTracker.CheckDays.
			/// </summary>
			internal int LaunchCount, ExpiredLaunchCount;
			internal DayCountTracker DaysTracker;
			private LicenseData2 licenseData;
			private LicenseData store;
			private System.Type assemblyType;
			/// <summary>
			/// Key and IV handed to EncryptPayload every time the state is persisted.
			/// </summary>
			private byte[] key = new byte[0], iv2 = new byte[0];
			public LaunchCountTracker(LicenseData2 evalinfo, LicenseData rtEvalInfo, System.Type lic, byte[] buf3, byte[] buf2) {
				licenseData = evalinfo;
				store = rtEvalInfo;
				assemblyType = lic;
				key = buf3;
				iv2 = buf2;
			}
			/// <summary>
			/// Holds StateObject, the same lock CheckDays takes, so the two trackers never update
			/// store or each other's counters at once.
			/// </summary>
			internal void CheckLaunch(object a) {
				bool lockTaken = false;
				try {
					System.Threading.Monitor.Enter(StateObject, ref lockTaken);
					// When the clock has reached the stored InstallDate, records the current time
					// and persists it. A clock set back leaves the stored date and the saved
					// copies untouched. Each of the three writes has its own try, so one failure
					// does not stop the others.
					if(System.DateTime.Compare(System.DateTime.Now, store.InstallDate) >= 0){
						store.InstallDate = System.DateTime.Now;
						try{
							string a_str1 = LicenseKeyNames.ProductCodeKey;
							string a_str2 = VersionLabel + n.ConfigLookup.GetString(6628);
							Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
							if(UseMachineRegistry()){ rk = Microsoft.Win32.Registry.LocalMachine; }
							// Opens the key read-only to test whether it exists and creates it if
							// missing. It then reopens the key writable. LocalMachine replaces
							// CurrentUser when UseMachineRegistry is true.
							Microsoft.Win32.RegistryKey rk_sub = rk.OpenSubKey(a_str1 + a_str2, false);
							if(rk_sub == null){
								rk = Microsoft.Win32.Registry.CurrentUser;
								if(UseMachineRegistry()){ rk = Microsoft.Win32.Registry.LocalMachine; }
								rk_sub = rk.CreateSubKey(a_str1 + a_str2);
							}
							rk = Microsoft.Win32.Registry.CurrentUser;
							if(UseMachineRegistry()){ rk = Microsoft.Win32.Registry.LocalMachine; }
							rk_sub = rk.OpenSubKey(a_str1 + a_str2, true);
							if(rk_sub != null) {
								// The value name comes from lookup id 6632; the encrypted state is
								// recomputed for each write.
								rk_sub.SetValue(n.ConfigLookup.GetString(6632), store.EncryptPayload(key, iv2));
								rk_sub.Close();
							}
						}
						catch {}

						try {
							// Runs only when the assembly has a non-empty location that exists on
							// disk, and passes that file's directory.
							if(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString().Length > 0 && System.IO.File.Exists(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString())) ComputeHashOrZero(System.IO.Path.GetDirectoryName(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString()), ErrorMessage, store.EncryptPayload(key, iv2));
						}
						catch {}

						try {
							// The path is built by plain concatenation, so any separator must come
							// from the key strings. FileMode.Create truncates an existing file.
							System.IO.FileStream fs = new System.IO.FileStream(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LicenseKeyNames.UserNameKey + ErrorMessage, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
							byte[] data = System.Text.Encoding.Unicode.GetBytes(store.EncryptPayload(key, iv2));
							fs.Write(data, 0, data.Length);
							fs.Close();
						}
						catch {}
					}

					// Counts expired ticks once the stored date reaches ExpirationDate, and also
					// raises the day tracker's DayCount.
					if(store.InstallDate >= licenseData.ExpirationDate) {
						DaysTracker.DayCount++;
						ExpiredLaunchCount++;

						// && binds tighter than ||. With ExecutionsLimited set, expiry fires only
						// when ExpiredLaunchCount equals LaunchCount exactly: with LaunchCount 3
						// it fires at the third increment, counting the increments from CheckDays.
						// Without the flag, it fires on the first expired tick.
						if(licenseData.ExecutionsLimited && LaunchCount == ExpiredLaunchCount || !licenseData.ExecutionsLimited && ExpiredLaunchCount > 0){
							try {
								Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus = global::LicenseStatus.EvaluationExpired;
								if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.HDD) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_HDD = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
								if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.ExternalAssembly) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_ExternalAssembly = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
								// Stops further ticks of this tracker.
								CheckTimer.Dispose();
								if(licenseData.CpuCheck){
									string message = licenseData.ExpirationText;
									// Fills the placeholders in the expiry text with the
									// expiration date and the current time.
									message = message.Replace(LicenseKeyNames.ChecksumKey, licenseData.ExpirationDate.ToString());
									message = message.Replace(LicenseKeyNames.CurrentDateKey, System.DateTime.Now.ToString());
									if(licenseData.InstancesLimited){
										ReminderTimerCallback.ReminderTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new ReminderTimerCallback().Remind), null, 90000, 30000);
										try{
											EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch{}
									}
									ShowMessage(message);
								}
								if(licenseData.InstancesLimited){
									try{
										TerminateProcess(GetCurrentProcessHandle(), 1);
									}
									catch{}
									// The finally block below still releases the lock on this
									// return.
									return;
								}
							}
							catch{}
						}
					}
				}
				finally {
					if (lockTaken) System.Threading.Monitor.Exit(StateObject);
				}
			}
		}
		/// <summary>
		/// Days-based counterpart of LaunchCountTracker: same lock, same persistence steps and
		/// cross-linked counters.
		/// </summary>
		private class DayCountTracker {
			internal System.Threading.Timer DaysTimer;
			private LicenseData2 licenseData;
			private LicenseData store;
			/// <summary>
			/// Threshold plays the role LaunchCount plays in the launch tracker; DayCount is also
			/// raised by CheckLaunch.
			/// </summary>
			internal int Threshold, DayCount;
			internal LaunchCountTracker LaunchTracker;
			private System.Type assemblyType;
			private byte[] key = new byte[0], iv3 = new byte[0];
			public DayCountTracker(LicenseData2 evalinfo, LicenseData rtEvalInfo, System.Type lic, byte[] buf3, byte[] buf2){
				licenseData = evalinfo;
				store = rtEvalInfo;
				assemblyType = lic;
				key = buf3;
				iv3 = buf2;
			}
			internal void CheckDays(object a){
				bool lockTaken = false;
				try {
					System.Threading.Monitor.Enter(StateObject, ref lockTaken);
					int previousDays = store.Quantity;
					// previousDays equals Quantity, so the test holds whenever whole days since
					// ExpiryDate is nonzero. TimeSpan.Days truncates, so under 24 hours gives 0
					// and changes nothing. With 2 days and some hours elapsed, Quantity grows by
					// 2. Abs means a clock moved back also adds days.
					if(previousDays != store.Quantity + System.Math.Abs(System.DateTime.Now.Subtract(store.ExpiryDate).Days)){
						store.Quantity += System.Math.Abs(System.DateTime.Now.Subtract(store.ExpiryDate).Days);
						// Resets the reference point to midnight today, so the next count starts
						// from whole days.
						DateTime today = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
						store.ExpiryDate = today;
						// Publishes the updated day count on the current license.
						Cymevio.Analytics.Framework.LicenseService.CurrentLicense.ExpirationDays_Current = store.Quantity;
						try{
							string a_str1 = LicenseKeyNames.ProductCodeKey;
							string a_str2 = VersionLabel + n.ConfigLookup.GetString(6636);
							Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
							if(UseMachineRegistry()) rk = Microsoft.Win32.Registry.LocalMachine;
							Microsoft.Win32.RegistryKey rk_sub = rk.OpenSubKey(a_str1 + a_str2, false);
							if(rk_sub == null){
								rk = Microsoft.Win32.Registry.CurrentUser;
								if(UseMachineRegistry()) rk = Microsoft.Win32.Registry.LocalMachine;
								rk_sub = rk.CreateSubKey(a_str1 + a_str2);
							}
							rk = Microsoft.Win32.Registry.CurrentUser;
							if(UseMachineRegistry()) rk = Microsoft.Win32.Registry.LocalMachine;
							rk_sub = rk.OpenSubKey(a_str1 + a_str2, true);
							if(rk_sub != null) {
								// The value name comes from lookup id 6640; otherwise this mirrors
								// the registry write in CheckLaunch.
								rk_sub.SetValue(n.ConfigLookup.GetString(6640), store.EncryptPayload(key, iv3));
								rk_sub.Close();
							}
						}
						catch {}

						try {
							if(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString().Length > 0 && System.IO.File.Exists(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString())) ComputeHashOrZero(System.IO.Path.GetDirectoryName(n.ConfigLookup.GetAssemblyLocation(assemblyType.Assembly).ToString()), ErrorMessage, store.EncryptPayload(key, iv3));
						}
						catch {}

						try {
							System.IO.FileStream fs = new System.IO.FileStream(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + LicenseKeyNames.UserNameKey + ErrorMessage, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
							byte[] data = System.Text.Encoding.Unicode.GetBytes(store.EncryptPayload(key, iv3));
							fs.Write(data, 0, data.Length);
							fs.Close();
						}
						catch {}
					}
					// Strictly greater: with DaysLimit 30, expiry handling starts when Quantity
					// reaches 31.
					if(store.Quantity > licenseData.DaysLimit){
						LaunchTracker.ExpiredLaunchCount++;
						DayCount++;

						// Same precedence rule as CheckLaunch: an exact match with Threshold when
						// ExecutionsLimited is set, otherwise the first increment.
						if(licenseData.ExecutionsLimited && Threshold == DayCount || !licenseData.ExecutionsLimited && DayCount > 0){
							try{
								Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus = global::LicenseStatus.EvaluationExpired;
								if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.HDD) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_HDD = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
								if(Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseLocation == global::LicenseLocation.ExternalAssembly) Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus_ExternalAssembly = Cymevio.Analytics.Framework.LicenseService.CurrentLicense.LicenseStatus;
								DaysTimer.Dispose();
								if(licenseData.HardwareLimited){
									// Inside this branch Quantity already exceeds DaysLimit, so
									// the clamp always leaves remaining at 0.
									int remaining = licenseData.DaysLimit - store.Quantity;
									if(remaining < 0) remaining = 0;
									string message = licenseData.ExecutionsText;
									// Substitutes the used days, the limit and the remaining days
									// into the message text.
									message = message.Replace(LicenseKeyNames.ProductCounterKey, store.Quantity.ToString());
									message = message.Replace(LicenseKeyNames.NotesKey, licenseData.DaysLimit.ToString());
									message = message.Replace(LicenseKeyNames.BuildKey, remaining.ToString());
									if(licenseData.InstancesLimited){
										ReminderTimerCallback.ReminderTimer = new System.Threading.Timer(new System.Threading.TimerCallback(new ReminderTimerCallback().Remind), null, 90000, 30000);
										try{
											EnableWindow(System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle, false);
										}
										catch{}
									}
									ShowMessage(message);
								}
								if(licenseData.InstancesLimited){
									try{
										TerminateProcess(GetCurrentProcessHandle(), 1);
									}
									catch{}
									// Lock release still happens in the finally block.
									return;
								}
							}
							catch{}
						}
					}
				}
				finally {
					if (lockTaken) System.Threading.Monitor.Exit(StateObject);
				}
			}
		}
		private partial class LicenseRecord {
			internal System.Threading.Timer ExpiryTimer;
			private LicenseData2 licenseData;
			private LicenseData clock;
			private System.Type assemblyType;
			private byte[] key = new byte[0], iv4 = new byte[0];
			/// <summary>
			/// Only stores the license settings, runtime state, type and key material for later
			/// use.
			/// </summary>
			public LicenseRecord(LicenseData2 evalinfo, LicenseData rtEvalInfo, System.Type a, byte[] buf3, byte[] buf2){
				licenseData = evalinfo;
				clock = rtEvalInfo;
				assemblyType = a;
				key = buf3;
				iv4 = buf2;
			}
		}
	}
}
