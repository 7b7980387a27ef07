/*
 * Tests the GUI's RSA class with the 1024-bit key of security index 0, and the table of key
 * lengths per index.
 */
using System;
using System.Linq;
using NTRU.GUI.RSA;
using Xunit;

namespace Tests
{
    public class RsaTests
    {
        [Fact]
        public void DecryptGivesBackWhatEncryptHidForTheLevelsKeyLength()
        {
            var rsa = new RSA(RSABitSecurity.GetKeyLengthByIndex(0), 12);
            BigInteger x = new BigInteger(new byte[] { 0x4e, 0x54, 0x52, 0x55, 0x00, 0xff, 0x01, 0x80 });

            BigInteger encrypted = rsa.Encrypt(x);

            // bitCount of a difference is 0 only when the numbers are equal, so this checks that
            // encryption changed x and decryption restored it.
            Assert.NotEqual(0, (encrypted - x).bitCount());
            Assert.Equal(0, (rsa.Decrypt(encrypted) - x).bitCount());
            Assert.InRange(rsa.n.bitCount(), 1023, 1024);
        }

        [Fact]
        public void KeyLengthsFollowTheSecurityLevelsAndAnotherIndexThrows()
        {
            Assert.Equal(new[] { 1024, 2048, 3072 }, new[] { 0, 1, 2 }.Select(RSABitSecurity.GetKeyLengthByIndex));
            Assert.Throws<NotImplementedException>(() => RSABitSecurity.GetKeyLengthByIndex(3));
        }
    }
}
