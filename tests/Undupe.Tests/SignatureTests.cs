using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using HardwareInfo;
using Xunit;

namespace Undupe.Tests
{
    // PKCS#1 v1.5 signatures of Signer and RsaAlgorithm over BigNumber arithmetic.
    public class SignatureTests
    {
        private static readonly byte[] Data = Encoding.UTF8.GetBytes("UnDupe licence data");

        [Theory]
        [InlineData("MD5")]
        [InlineData("SHA1")]
        public void SignedDataVerifiesAndAChangedByteFails(string hashName)
        {
            Bridge.RsaAlgorithm key = new Bridge.Signer().GetAlgorithm();
            byte[] signature = (byte[])Bridge.Signer.SignData(key, Data, HashAlgorithm.Create(hashName));

            Assert.True(Bridge.Signer.VerifyHash(key, Data, HashAlgorithm.Create(hashName), signature));

            byte[] changedData = (byte[])Data.Clone();
            changedData[3] ^= 1;
            Assert.False(Bridge.Signer.VerifyHash(key, changedData, HashAlgorithm.Create(hashName), signature));

            byte[] changedSignature = (byte[])signature.Clone();
            changedSignature[10] ^= 1;
            Assert.False(Bridge.Signer.VerifyHash(key, Data, HashAlgorithm.Create(hashName), changedSignature));
        }

        [Fact]
        public void HashOfTheWrongLengthOrAKeyTooShortForThePaddingIsRefused()
        {
            Bridge.RsaAlgorithm key = new Bridge.RsaAlgorithm();
            Assert.Throws<ArgumentException>(() => key.EncodeSignatureBlock(new byte[15], Bridge.HashIdentifier.Md5));
            Assert.Throws<ArgumentException>(() => key.EncodeSignatureBlock(new byte[16], Bridge.HashIdentifier.Sha1));

            byte[] modulus = new byte[40];
            modulus[0] = 0xC1;
            modulus[39] = 0x1D;
            RSAParameters small = new RSAParameters { Modulus = modulus, Exponent = new byte[] { 1, 0, 1 } };
            key.ImportParameters(small);
            ArgumentException error = Assert.Throws<ArgumentException>(() => key.EncodeSignatureBlock(new byte[16], Bridge.HashIdentifier.Md5));
            Assert.Equal("Key too short.", error.Message);
        }

        [Fact]
        public void BlockWithBadPaddingDoesNotVerify()
        {
            Bridge.RsaAlgorithm key = new Bridge.RsaAlgorithm();
            byte[] hash = MD5.HashData(Data);
            byte[] block = new byte[key.KeySize / 8];
            block[1] = 1;
            for (int i = 2; i < block.Length - 35; i++)
            {
                block[i] = 0xff;
            }
            block[block.Length - 35] = 0;
            Array.Copy(new byte[] { 0x30, 0x20, 0x30, 0x0c, 0x06, 0x08, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x02, 0x05, 0x05, 0x00, 0x04, 0x10 }, 0, block, block.Length - 34, 18);
            Array.Copy(hash, 0, block, block.Length - 16, 16);
            Assert.True(key.VerifySignatureBlock(hash, key.DecryptValue(block), Bridge.HashIdentifier.Md5));

            byte[] blockType2 = (byte[])block.Clone();
            blockType2[1] = 2;
            Assert.False(key.VerifySignatureBlock(hash, key.DecryptValue(blockType2), Bridge.HashIdentifier.Md5));

            byte[] brokenPadding = (byte[])block.Clone();
            brokenPadding[20] = 0x7f;
            Assert.False(key.VerifySignatureBlock(hash, key.DecryptValue(brokenPadding), Bridge.HashIdentifier.Md5));

            Assert.False(key.VerifySignatureBlock(hash, key.DecryptValue(block), Bridge.HashIdentifier.Md2));
        }

        [Fact]
        public void ModularMathGivesTheInverse()
        {
            Type math = typeof(Bridge).GetNestedType("ModularMath", BindingFlags.NonPublic);
            MethodInfo modInverse = math.GetMethod("ModInverse");
            MethodInfo extendedEuclid = math.GetMethod("ExtendedEuclid");

            Assert.Equal(5u, (uint)modInverse.Invoke(null, new object[] { (Bridge.BigNumber)3, 7u }));
            Assert.Equal(0u, (uint)modInverse.Invoke(null, new object[] { (Bridge.BigNumber)6, 9u }));

            Bridge.BigNumber modulus = new Bridge.BigNumber(new byte[] { 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0d });
            Bridge.BigNumber value = 123456789;
            Bridge.BigNumber inverse = (Bridge.BigNumber)extendedEuclid.Invoke(null, new object[] { value, modulus });
            Assert.True((value * inverse) % modulus == 1u);
            Assert.True((Bridge.BigNumber)extendedEuclid.Invoke(null, new object[] { (Bridge.BigNumber)3, (Bridge.BigNumber)7 }) == 5u);

            Bridge.BigNumber shared = new Bridge.BigNumber(new byte[] { 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => extendedEuclid.Invoke(null, new object[] { (Bridge.BigNumber)6, shared }));
            Assert.IsType<ArithmeticException>(error.InnerException);
        }
    }
}
