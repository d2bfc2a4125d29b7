using System;
using System.ComponentModel;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Licensing
{
    internal delegate void ActivateCompletedEventHandler(object sender, CipherLicenseProvider.ActivateCompletedEventArgs e);

    /// <summary>
    /// The provider's entry points, its shared state and the native calls that the other parts use.
    /// </summary>
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        internal static readonly object StateObject = new object();

        // Machine code and hardware values, filled once each by the getters in the first part.
        internal static string VersionLabel = "";
        internal static string ErrorMessage = "";
        internal static string Description = "";
        internal static string SerialNumber = "";
        internal static string ContactEmail = "";
        internal static string Comment = "";
        internal static string StatusText = "";
        internal static string Footer = "";
        internal static string LicenseOwner = "";
        internal static bool IsDisposed;
        internal static bool IsInitialized;
        internal static bool IsValid;
        internal static bool IsLocked;
        internal static bool IsLoaded;
        internal static bool IsActive;

        private const uint GenericRead = 0x80000000;
        private const uint GenericWrite = 0x40000000;

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            License license = ey(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
            if (license == null && allowExceptions)
                throw new LicenseException(type);
            return license;
        }

        /// <summary>
        /// Checks the licence of a type and publishes the result in LicenseService.CurrentLicense;
        /// with verify or decrypt it checks the signed data handed in instead (a length, the
        /// signature, the payload) and leaves the payload in LicenseCipher.decrypted. Where the
        /// licence lies, its signing key and its fields are hidden strings that these sources do
        /// not carry, so no licence is found and no signature verifies.
        /// </summary>
        internal License ey(LicenseContext context, Type type, object instance, bool allowExceptions, bool flag4, bool flag5, bool flag6,
            string text7, string text8, byte[] data, bool flag10, bool verify, bool decrypt)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(StateObject, ref lockTaken);
                if (!verify && !decrypt)
                {
                    SetLicenseStatus(GetCurrentLicense(), global::LicenseStatus.LicenseFileNotFound);
                    return null;
                }
                LicenseData2 signed = new LicenseData2();
                if (data == null || !signed.ValidateSignature(data))
                    return null;
                if (decrypt)
                {
                    int signatureLength = BitConverter.ToInt32(data, 0);
                    LicenseCipher.decrypted = new byte[data.Length - 4 - signatureLength];
                    Array.Copy(data, 4 + signatureLength, LicenseCipher.decrypted, 0, LicenseCipher.decrypted.Length);
                }
                return new TrialLicense(instance, "");
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(StateObject);
            }
        }

        internal static bool IsLicenseFlagSet()
        {
            return GetLicenseStatus(GetCurrentLicense()) == global::LicenseStatus.Licensed;
        }

        /// <summary>
        /// The licence key stored by an activation; where it is stored is hidden.
        /// </summary>
        internal static object ReadLicenseKeyFromStore()
        {
            throw new NotSupportedException("The licence store is not available.");
        }

        /// <summary>
        /// The key material of the trial store; it is hidden.
        /// </summary>
        internal static object BuildCipherStream(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
        {
            throw new NotSupportedException("The trial key material is not available.");
        }

        /// <summary>
        /// The one-way transform of the licence vendor's key generator, which these sources do not
        /// carry.
        /// </summary>
        internal static string DecryptString(string text)
        {
            throw new NotSupportedException("The machine code transform is not available.");
        }

        internal static void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        /// <summary>
        /// Trial state goes to the machine's registry hive where this process may write it, else
        /// to the user's.
        /// </summary>
        internal static bool UseMachineRegistry()
        {
            try
            {
                using (RegistryKey software = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE", true))
                    return software != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern uint CreateFile(string fileName, uint access, uint share, IntPtr security, uint disposition, uint flags, IntPtr template);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint GetFileSize(uint file, IntPtr fileSizeHigh);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool ReadFile(uint file, byte[] buffer, uint count, ref uint read, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool WriteFile(uint file, byte[] buffer, uint count, ref uint written, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(uint handle);

        [DllImport("user32.dll")]
        internal static extern bool EnableWindow(IntPtr window, bool enable);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool TerminateProcess(IntPtr process, uint exitCode);

        [DllImport("kernel32.dll", EntryPoint = "GetCurrentProcess")]
        internal static extern IntPtr GetCurrentProcessHandle();

        /// <summary>
        /// The network adapters' table; 111 asks for a larger buffer, whose size comes back.
        /// </summary>
        [DllImport("iphlpapi.dll", EntryPoint = "GetAdaptersInfo")]
        private static extern int QueryFirmwareTable(IntPtr buffer, ref long size);

        /// <summary>
        /// The head of the first adapter's entry, up to its physical address.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct FirmwareTableData
        {
            internal IntPtr Next;
            internal int ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            internal string Description;
            internal uint TableLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            internal byte[] TableBytes;
        }

        internal partial class LicenseData2
        {
            internal bool DaysLimitEnabled
            {
                get { return ExpirationDaysFlag; }
                set { ExpirationDaysFlag = value; }
            }

            internal int DaysLimit
            {
                get { return ExpirationDays; }
                set { ExpirationDays = value; }
            }
        }

        internal partial class RsaProvider
        {
            /// <summary>
            /// The digest of a signature. The values of Md2, Md4 and Md5 are written into the
            /// DigestInfo prefix, so they are the last arcs of the algorithms' identifiers.
            /// </summary>
            internal enum DigestKind
            {
                None = 0,
                Sha1 = 1,
                Md2 = 2,
                Md4 = 4,
                Md5 = 5
            }
        }

        internal partial class BigNumber
        {
            private const uint HighBitMask = 0x80000000;

            internal enum Ordering
            {
                LessThan = -1,
                Equal = 0,
                GreaterThan = 1
            }

            /// <summary>
            /// The arithmetic on the words, handed on to System.Numerics.BigInteger.
            /// </summary>
            internal static class BigMath
            {
                internal static BigInteger ToInteger(BigNumber value)
                {
                    byte[] bytes = new byte[value.wordCount * 4 + 1];
                    for (uint i = 0; i < value.wordCount; i++)
                        BitConverter.GetBytes(value.words[i]).CopyTo(bytes, i * 4);
                    return new BigInteger(bytes);
                }

                internal static BigNumber FromInteger(BigInteger value)
                {
                    if (value.Sign < 0)
                        throw new ArithmeticException();
                    byte[] bytes = value.ToByteArray();
                    BigNumber result = new BigNumber(Ordering.GreaterThan, (uint)(bytes.Length + 3) / 4);
                    for (int i = 0; i < bytes.Length; i++)
                        result.words[i / 4] |= (uint)bytes[i] << (8 * (i % 4));
                    result.TrimLeadingZeros();
                    return result;
                }

                internal static BigNumber Add(BigNumber left, BigNumber right)
                {
                    return FromInteger(ToInteger(left) + ToInteger(right));
                }

                internal static BigNumber Subtract(BigNumber left, BigNumber right)
                {
                    return FromInteger(ToInteger(left) - ToInteger(right));
                }

                internal static Ordering Compare(BigNumber left, BigNumber right)
                {
                    return (Ordering)Math.Sign(ToInteger(left).CompareTo(ToInteger(right)));
                }

                internal static uint ModuloWord(BigNumber value, uint divisor)
                {
                    return (uint)(ToInteger(value) % divisor);
                }

                /// <summary>
                /// The quotient, then the remainder.
                /// </summary>
                internal static BigNumber[] DivideWithRemainder(BigNumber dividend, BigNumber divisor)
                {
                    BigInteger remainder;
                    BigInteger quotient = BigInteger.DivRem(ToInteger(dividend), ToInteger(divisor), out remainder);
                    return new BigNumber[] { FromInteger(quotient), FromInteger(remainder) };
                }

                internal static BigNumber DivideByWord(BigNumber dividend, uint divisor)
                {
                    return FromInteger(ToInteger(dividend) / divisor);
                }

                /// <summary>
                /// Adds the product of the two word runs into dest, which starts zeroed.
                /// </summary>
                internal static void MultiplyWords(uint[] x, uint xOffset, uint xLength, uint[] y, uint yOffset, uint yLength, uint[] dest, uint destOffset)
                {
                    for (uint i = 0; i < xLength; i++)
                    {
                        ulong carry = 0;
                        for (uint j = 0; j < yLength; j++)
                        {
                            carry += (ulong)x[xOffset + i] * y[yOffset + j] + dest[destOffset + i + j];
                            dest[destOffset + i + j] = (uint)carry;
                            carry >>= 32;
                        }
                        dest[destOffset + i + yLength] = (uint)carry;
                    }
                }

                internal static BigNumber MultiplyByWord(BigNumber value, uint factor)
                {
                    return FromInteger(ToInteger(value) * factor);
                }

                internal static BigNumber ShiftLeft(BigNumber value, int shift)
                {
                    return FromInteger(ToInteger(value) << shift);
                }

                internal static BigNumber ShiftRight(BigNumber value, int shift)
                {
                    return FromInteger(ToInteger(value) >> shift);
                }

                internal static BigNumber Gcd(BigNumber left, BigNumber right)
                {
                    return FromInteger(BigInteger.GreatestCommonDivisor(ToInteger(left), ToInteger(right)));
                }
            }

            internal sealed partial class ModularReducer
            {
                internal BigNumber Pow(BigNumber value, BigNumber exponent)
                {
                    return BigMath.FromInteger(BigInteger.ModPow(BigMath.ToInteger(value), BigMath.ToInteger(exponent), BigMath.ToInteger(modulus)));
                }
            }
        }
    }
}
