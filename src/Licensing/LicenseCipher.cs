/*
 * Passes license bytes to a new CipherLicenseProvider while holding the monitor on
 * CipherLicenseProvider.StateObject, so calls from both methods run one at a time. VerifySignature
 * reduces the call's result to a boolean, while DecryptData ignores the return value and hands
 * back the shared decrypted field instead.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using MetadataAccess;

namespace Licensing
{
    [Obfuscation(Exclude = true, ApplyToMembers = true, StripAfterObfuscation = true)]
    internal class LicenseCipher
    {
        /// <summary>
        /// DecryptData empties this before each call and returns what it holds afterward.
        /// </summary>
        internal static byte[] decrypted = new byte[0];

        /// <summary>
        /// Verifies the signature.
        /// </summary>
        /// <param name="signedData">The signed data.</param>
        /// <returns>
        /// 	<c>true</c> if the specified signature is verified; otherwise, <c>false</c>.
        /// </returns>
        public static bool VerifySignature(byte[] signedData)
        {
            bool lockTaken = false;
            object lockObject = null;
            try
            {
                // Passing lockTaken by ref lets the finally block release the monitor only if it
                // was acquired.
                Monitor.Enter(lockObject = CipherLicenseProvider.StateObject, ref lockTaken);
                // The flags end false, true, false here but false, false, true in DecryptData.
                if (new CipherLicenseProvider().ey(null, Type.GetTypeFromHandle(MetadataResolver.GetRuntimeTypeHandle(33554520)), null, true, false, false, false, "", "", signedData, false, true, false) != null)
                    return true;
                return false;
            }
            finally
            {
                if (lockTaken) Monitor.Exit(lockObject);
            }
        }

        /// <summary>
        /// Decrypts the data.
        /// </summary>
        /// <param name="encryptedData">The encrypted data.</param>
        /// <returns></returns>
        public static byte[] DecryptData(byte[] encryptedData)
        {
            // Emptied first so a call that leaves it unassigned returns an empty array, not the
            // previous result.
            decrypted = new byte[0];
            bool lockTaken = false;
            object lockObject = null;
            try
            {
                Monitor.Enter(lockObject = CipherLicenseProvider.StateObject, ref lockTaken);
                new CipherLicenseProvider().ey(null, Type.GetTypeFromHandle(MetadataResolver.GetRuntimeTypeHandle(33554520)), null, true, false, false, false, "", "", encryptedData, false, false, true);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(lockObject);
            }

            return decrypted;
        }
    }
}
