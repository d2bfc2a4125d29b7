/*
 * A LicenseProvider whose members forward to CipherLicenseProvider. GetLicense passes each request
 * to a new CipherLicenseProvider. The static helpers and nested types wrap that class's state
 * object, key names, licence data, reminder timer and big-number arithmetic. Apart from the
 * LicenseWriter fields and the modulus that ModularReducer stores, nothing here keeps state of its
 * own. Every behaviour is decided inside CipherLicenseProvider, so a change there changes this
 * provider too.
 */
using System;
using System.ComponentModel;
using System.Threading;
using Licensing;

namespace Cryptography
{
    /// <summary>
    /// This provider is another build of CipherLicenseProvider; what it lacks is taken from there.
    /// </summary>
    internal partial class RuntimeLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Reads CipherLicenseProvider.StateObject on each access; nothing is cached here.
        /// </summary>
        private static object mQljqNhKP3
        {
            get { return CipherLicenseProvider.StateObject; }
        }

        private static string Fh6jaTpBaJ
        {
            get { return CipherLicenseProvider.VersionLabel; }
        }

        private static string ISUjiKhopL
        {
            get { return CipherLicenseProvider.ErrorMessage; }
        }

        /// <summary>
        /// Each call builds a new CipherLicenseProvider and returns its licence. allowExceptions is
        /// passed through, so that provider decides whether a missing licence throws or yields
        /// null.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            return new CipherLicenseProvider().GetLicense(context, type, instance, allowExceptions);
        }

        private static bool QmJgOTNQR()
        {
            return CipherLicenseProvider.UseMachineRegistry();
        }

        /// <summary>
        /// The folder, file name and content go through unchanged, and the 32-bit result comes back
        /// exactly as CipherLicenseProvider computes it.
        /// </summary>
        private static uint QOnYk4YSH(string folder, string fileName, string content)
        {
            return CipherLicenseProvider.ComputeHashOrZero(folder, fileName, content);
        }

        private static void ShowMessage(string message)
        {
            CipherLicenseProvider.ShowMessage(message);
        }

        /// <summary>
        /// Hands the window handle and the enable flag to CipherLicenseProvider.EnableWindow and
        /// returns its result as is.
        /// </summary>
        private static bool DyxiKr1A6(IntPtr window, bool enable)
        {
            return CipherLicenseProvider.EnableWindow(window, enable);
        }

        /// <summary>
        /// Together with ez, which yields the handle from GetCurrentProcessHandle, this passes a
        /// process handle and an exit code to CipherLicenseProvider.TerminateProcess.
        /// </summary>
        private static bool y41Wpiob9(IntPtr process, uint exitCode)
        {
            return CipherLicenseProvider.TerminateProcess(process, exitCode);
        }

        private static IntPtr ez()
        {
            return CipherLicenseProvider.GetCurrentProcessHandle();
        }

        /// <summary>
        /// The digest kinds, with CipherLicenseProvider.RsaProvider.DigestKind's values.
        /// </summary>
        internal enum ay
        {
            /// <summary>
            /// The numbers carry the meaning, not the order: a cast to or from DigestKind keeps
            /// each kind. No member is numbered 3, so casting 3 gives an unnamed value instead of
            /// an error.
            /// </summary>
            None = 0,
            SHA1 = 1,
            MD2 = 2,
            MD4 = 4,
            MD5 = 5
        }

        /// <summary>
        /// The key names of the trial store.
        /// </summary>
        private static class ag
        {
            /// <summary>
            /// Each key name is read from CipherLicenseProvider.LicenseKeyNames on every access, so
            /// both providers use identical names in the trial store.
            /// </summary>
            internal static string iJGjEcc1W { get { return CipherLicenseProvider.LicenseKeyNames.ProductCodeKey; } }
            internal static string YZBFcqHGi { get { return CipherLicenseProvider.LicenseKeyNames.UserNameKey; } }
            internal static string NOEcmWeyy { get { return CipherLicenseProvider.LicenseKeyNames.TimeZoneKey; } }
            internal static string WDjNdg85X { get { return CipherLicenseProvider.LicenseKeyNames.ExtraKey; } }
            internal static string DyxiKr1A6 { get { return CipherLicenseProvider.LicenseKeyNames.RevisionKey; } }
        }

        /// <summary>
        /// The licence's trial settings.
        /// </summary>
        private class ai : CipherLicenseProvider.LicenseData2
        {
            /// <summary>
            /// Read-only views of values inherited from LicenseData2, under the names this provider
            /// uses; no value is copied into a field.
            /// </summary>
            internal int lh { get { return ServerTimeoutSeconds; } }
            internal bool TaLwUVtV9 { get { return BiosCheck; } }
            internal string KgcsxKJB0 { get { return HardwareText; } }
            internal bool QpAr1BgP5 { get { return InstancesLimited; } }
        }

        /// <summary>
        /// The trial state that is stored.
        /// </summary>
        private class ah : CipherLicenseProvider.LicenseData
        {
            /// <summary>
            /// Reads and writes the inherited MajorVersion, so setting it changes the state object
            /// itself.
            /// </summary>
            internal int ZIKoxgC6v
            {
                get { return MajorVersion; }
                set { MajorVersion = value; }
            }

            /// <summary>
            /// The inherited EncryptPayload does the work with the given key and IV, and its string
            /// is returned unchanged.
            /// </summary>
            internal string sBuVHrlQr(byte[] key, byte[] iv)
            {
                return EncryptPayload(key, iv);
            }
        }

        /// <summary>
        /// The reminder that ends the process once the trial is over.
        /// </summary>
        private class am
        {
            /// <summary>
            /// ls is backed by the static ReminderTimerCallback.ReminderTimer, so setting it from
            /// either provider replaces the single timer that both of them read.
            /// </summary>
            internal static Timer ls
            {
                get { return CipherLicenseProvider.ReminderTimerCallback.ReminderTimer; }
                set { CipherLicenseProvider.ReminderTimerCallback.ReminderTimer = value; }
            }

            /// <summary>
            /// Has the shape of a TimerCallback; each call creates a new ReminderTimerCallback and
            /// passes it the state.
            /// </summary>
            internal void iJGjEcc1W(object state)
            {
                new CipherLicenseProvider.ReminderTimerCallback().Remind(state);
            }
        }

        private partial class LicenseWriter
        {
            private byte[] sBuVHrlQr;
            private byte[] HdvpRt4ZL;
            private ai YZBFcqHGi;
            private ah U5SnRR1iF;
            private Type vou1O3gYO;
            internal Timer refreshTimer;
        }

        private partial class BigNumber
        {
            private const uint wdw86F3fP = 0x80000000;

            internal enum ba
            {
                /// <summary>
                /// The values -1, 0 and 1 let a Compare result of -1, 0 or 1 cast straight onto a
                /// name: left smaller, equal, or left larger.
                /// </summary>
                Negative = -1,
                Zero = 0,
                Positive = 1
            }

            /// <summary>
            /// The arithmetic, done by CipherLicenseProvider's.
            /// </summary>
            private static class bc
            {
                /// <summary>
                /// To and From rebuild a number in the other type through its byte array, so each
                /// operation below creates new numbers on the way in and on the way out.
                /// </summary>
                internal static CipherLicenseProvider.BigNumber To(BigNumber value)
                {
                    return new CipherLicenseProvider.BigNumber(value.ToByteArray());
                }

                internal static BigNumber From(CipherLicenseProvider.BigNumber value)
                {
                    return new BigNumber(value.ToByteArray());
                }

                internal static BigNumber iJGjEcc1W(BigNumber left, BigNumber right)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.Add(To(left), To(right)));
                }

                internal static BigNumber mh(BigNumber left, BigNumber right)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.Subtract(To(left), To(right)));
                }

                internal static uint HdvpRt4ZL(BigNumber value, uint divisor)
                {
                    return CipherLicenseProvider.BigNumber.BigMath.ModuloWord(To(value), divisor);
                }

                /// <summary>
                /// Element 0 of CipherLicenseProvider's result becomes element 0 here and element 1
                /// stays element 1; DivideWithRemainder decides which one is the quotient and which
                /// the remainder.
                /// </summary>
                internal static BigNumber[] JOSSyGySO(BigNumber dividend, BigNumber divisor)
                {
                    CipherLicenseProvider.BigNumber[] result = CipherLicenseProvider.BigNumber.BigMath.DivideWithRemainder(To(dividend), To(divisor));
                    return new BigNumber[] { From(result[0]), From(result[1]) };
                }

                internal static BigNumber sWMRiPSFJ(BigNumber dividend, uint divisor)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.DivideByWord(To(dividend), divisor));
                }

                /// <summary>
                /// Unlike the other operations, this works on raw word arrays without converting
                /// them, and writes the product into dest starting at destOffset.
                /// </summary>
                internal static void QmJgOTNQR(uint[] x, uint xOffset, uint xLength, uint[] y, uint yOffset, uint yLength, uint[] dest, uint destOffset)
                {
                    CipherLicenseProvider.BigNumber.BigMath.MultiplyWords(x, xOffset, xLength, y, yOffset, yLength, dest, destOffset);
                }

                internal static BigNumber tmAX9mk0Y(BigNumber value, uint factor)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.MultiplyByWord(To(value), factor));
                }

                internal static BigNumber mi(BigNumber value, int shift)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.ShiftLeft(To(value), shift));
                }

                internal static BigNumber ZIKoxgC6v(BigNumber value, int shift)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.ShiftRight(To(value), shift));
                }

                internal static ba vou1O3gYO(BigNumber left, BigNumber right)
                {
                    return (ba)CipherLicenseProvider.BigNumber.BigMath.Compare(To(left), To(right));
                }

                internal static BigNumber TBw6BteE1(BigNumber left, BigNumber right)
                {
                    return From(CipherLicenseProvider.BigNumber.BigMath.Gcd(To(left), To(right)));
                }
            }

            internal sealed partial class ModularReducer
            {
                /// <summary>
                /// Only the modulus is kept; U5SnRR1iF builds a new
                /// CipherLicenseProvider.ModularReducer from it on every call.
                /// </summary>
                public ModularReducer(BigNumber modulus)
                {
                    sBuVHrlQr = modulus;
                }

                /// <summary>
                /// Converts value, exponent and the stored modulus across, takes Pow from a reducer
                /// over that modulus, and converts the result back.
                /// </summary>
                internal BigNumber U5SnRR1iF(BigNumber value, BigNumber exponent)
                {
                    return bc.From(new CipherLicenseProvider.BigNumber.ModularReducer(bc.To(sBuVHrlQr)).Pow(bc.To(value), bc.To(exponent)));
                }
            }
        }
    }
}
