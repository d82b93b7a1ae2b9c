using System;
using System.Security.Cryptography;
using System.Text;
using HardwareInfo;
using Xunit;

namespace Undupe.Tests
{
    // The engine's ciphers and digests.
    public class CipherDigestTests
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("the key");

        [Fact]
        public void EncryptedTextDecryptsUnderTheSameKeyOnly()
        {
            string encrypted = Bridge.EncryptStringToBase64("Find the duplicates", Key);

            Assert.Equal("Find the duplicates", Bridge.DecryptString(encrypted, Key));
            string other;
            try
            {
                other = Bridge.DecryptString(encrypted, Encoding.UTF8.GetBytes("another key"));
            }
            catch (CryptographicException)
            {
                other = null;
            }
            Assert.NotEqual("Find the duplicates", other);

            // EncryptStringWithKey gives the digest of that cipher text
            Assert.Equal(Bridge.ComputeHexDigest(encrypted), Bridge.EncryptStringWithKey("Find the duplicates", Key));
        }

        [Fact]
        public void TripleDigitTextReadsBackWhatTheEngineEncoded()
        {
            string encoded = Bridge.ConvertCharsToText("UnDupe 1.0");

            Assert.Matches("^([0-9]{3})+$", encoded);
            Assert.Equal("UnDupe 1.0", Bridge.DecodeTripleDigitText(encoded));
        }

        [Fact]
        public void DigestsAreSha256OfTheUtf16Text()
        {
            byte[] expected = SHA256.HashData(Encoding.Unicode.GetBytes("abc"));

            Assert.Equal(expected, Bridge.ComputeHashBytes("abc"));
            Assert.Equal(Convert.ToBase64String(expected), Bridge.ComputeHexDigest("abc"));
            byte[] reversed = Encoding.Unicode.GetBytes("abc");
            Array.Reverse(reversed);
            Assert.Equal(SHA256.HashData(reversed), Bridge.ComputeSecureHash("abc"));
        }

        [Fact]
        public void Crc32OfTheCheckStringIsCbf43926()
        {
            Bridge.Crc32Engine.ProcessPolynomial();

            Assert.Equal(0xCBF43926u, BitConverter.ToUInt32(Bridge.Crc32Engine.ComputeHash2("123456789"), 0));
            Assert.Equal("2639F4CB", Bridge.Crc32Engine.ComputeHashString("123456789"));
        }
    }
}
