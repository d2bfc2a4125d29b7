/*
 * Checks that the licence gate refuses a type needing a CipherLicenseProvider licence when none is
 * found, and that the cipher rejects malformed input.
 */
using System;
using System.ComponentModel;
using Cymevio.Analytics.Framework;
using Licensing;
using Xunit;

namespace Cymevio.Tests
{
    public class LicenceTests
    {
        [LicenseProvider(typeof(CipherLicenseProvider))]
        private class Gated
        {
        }

        [Fact]
        public void TheGateRefusesWhenNoLicenceIsFound()
        {
            Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(Gated)));
            Assert.False(LicenseManager.IsValid(typeof(Gated)));
            Assert.Equal(global::LicenseStatus.LicenseFileNotFound, LicenseService.CurrentLicense.LicenseStatus);
        }

        [Fact]
        public void SignedDataIsNeitherVerifiedNorDecrypted()
        {
            byte[] signed = { 4, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8 };
            // Each input, from twelve bytes down to empty and null, fails verification and
            // decrypts to a non-null empty result, which Assert.Empty requires.
            foreach (byte[] data in new[] { signed, new byte[] { 255, 255, 255, 127 }, new byte[0], null })
            {
                Assert.False(LicenseCipher.VerifySignature(data));
                Assert.Empty(LicenseCipher.DecryptData(data));
            }
        }
    }
}
