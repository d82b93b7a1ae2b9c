using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		// The RSA of the signatures: PKCS#1 v1.5 blocks over BigNumber arithmetic.
		internal partial class RsaAlgorithm
		{
			private int keyByteLength;

			private BigNumber modulus;

			private BigNumber publicExponent;

			private BigNumber privateExponent;

			private BigNumber primeP;

			private BigNumber primeQ;

			// D mod (P - 1)
			private BigNumber exponentP;

			// D mod (Q - 1)
			private BigNumber exponentQ;

			// inverse of Q mod P
			private BigNumber coefficient;

			// the SHA1 DigestInfo prefix
			private object signatureHeaderShort = new byte[] { 0x30, 0x21, 0x30, 0x09, 0x06, 0x05, 0x2b, 0x0e, 0x03, 0x02, 0x1a, 0x05, 0x00, 0x04, 0x14 };

			// the MD2/MD4/MD5 DigestInfo prefix; byte 13 names the algorithm
			private object signatureHeaderLong = new byte[] { 0x30, 0x20, 0x30, 0x0c, 0x06, 0x08, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };

			// A new key pair, its numbers asked of RSA.Create.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RsaAlgorithm()
			{
				InitializeRuntimeSupport();
				using (RSA rsa = RSA.Create(1024))
				{
					ImportParameters(rsa.ExportParameters(true));
				}
			}

			// The public operation: data ^ e mod n.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] ApplyPublicKey(byte[] a)
			{
				return ApplyExponent(a, publicExponent);
			}

			// The private operation: data ^ d mod n.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private byte[] ApplyPrivateKey(byte[] a)
			{
				if ((object)privateExponent == null)
				{
					throw new CryptographicException(Resources2.StringTable.GetString(11838));
				}
				return ApplyExponent(a, privateExponent);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private byte[] ApplyExponent(byte[] a, BigNumber exponent)
			{
				BigNumber input = new BigNumber(a);
				if (IsGreaterOrEqual(input, modulus))
				{
					throw new CryptographicException(Resources2.StringTable.GetString(11872));
				}
				return ResizeWithZeroPadding((byte[])BigNumberToBytes(ModularPower(input, exponent, modulus)), keyByteLength);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = new RSAParameters();
				result.Modulus = (byte[])BigNumberToBytes(modulus);
				result.Exponent = (byte[])BigNumberToBytes(publicExponent);
				if (includePrivateParameters)
				{
					if ((object)privateExponent == null)
					{
						throw new CryptographicException(Resources2.StringTable.GetString(11838));
					}
					int half = (keyByteLength + 1) / 2;
					result.D = ResizeWithZeroPadding((byte[])BigNumberToBytes(privateExponent), keyByteLength);
					result.P = ResizeWithZeroPadding((byte[])BigNumberToBytes(primeP), half);
					result.Q = ResizeWithZeroPadding((byte[])BigNumberToBytes(primeQ), half);
					result.DP = ResizeWithZeroPadding((byte[])BigNumberToBytes(exponentP), half);
					result.DQ = ResizeWithZeroPadding((byte[])BigNumberToBytes(exponentQ), half);
					result.InverseQ = ResizeWithZeroPadding((byte[])BigNumberToBytes(coefficient), half);
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void ImportParameters(RSAParameters parameters)
			{
				modulus = new BigNumber(parameters.Modulus);
				publicExponent = new BigNumber(parameters.Exponent);
				keyByteLength = ((byte[])BigNumberToBytes(modulus)).Length;
				privateExponent = ToBigNumber(parameters.D);
				primeP = ToBigNumber(parameters.P);
				primeQ = ToBigNumber(parameters.Q);
				exponentP = ToBigNumber(parameters.DP);
				exponentQ = ToBigNumber(parameters.DQ);
				coefficient = ToBigNumber(parameters.InverseQ);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private static BigNumber ToBigNumber(byte[] a)
			{
				if (a == null)
				{
					return null;
				}
				return new BigNumber(a);
			}

			// hash name -> HashIdentifier
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static HashIdentifier HashIdentifierFromName(string a)
			{
				if (a == null)
				{
					return HashIdentifier.None;
				}
				string name = a.ToUpperInvariant();
				if (name == Resources2.StringTable.GetString(11796))
				{
					return HashIdentifier.Md5;
				}
				if (name == Resources2.StringTable.GetString(11806))
				{
					return HashIdentifier.Sha1;
				}
				if (name == Resources2.StringTable.GetString(11818))
				{
					return HashIdentifier.Md2;
				}
				if (name == Resources2.StringTable.GetString(11828))
				{
					return HashIdentifier.Md4;
				}
				throw new ArgumentException(Resources2.StringTable.GetString(11740));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int CompareText(object a, object b, bool c)
			{
				return string.Compare((string)a, (string)b, c);
			}

			// metadata token -> the hash type HashAlgorithm.Create returns
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static RuntimeTypeHandle TypeHandleFromToken(int a)
			{
				if (a == 16777475)
				{
					return typeof(MD5CryptoServiceProvider).TypeHandle;
				}
				return typeof(SHA1CryptoServiceProvider).TypeHandle;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object TypeFromHandle(RuntimeTypeHandle a)
			{
				return Type.GetTypeFromHandle(a);
			}
		}

		internal sealed partial class Signer
		{
			private object algorithm;

			// the key pair's bytes (its XML form)
			private object buffer;

			private object keyLabel;

			private bool isValid;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Signer()
			{
				EnsureRuntimeReady();
				this.buffer = new byte[0];
				this.keyLabel = "";
				this.isValid = false;
			}

			// A new key pair as bytes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] GetKeyBytes()
			{
				this.SetAlgorithm(new Bridge.RsaAlgorithm());
				this.buffer = Encoding.UTF8.GetBytes((string)ExportXmlKey(this.GetAlgorithm(), true));
				this.isValid = true;
				return (byte[])this.buffer;
			}

			// The key bytes it holds: none, or what GetKeyBytes or SetKeyBytes gave it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] GetBuffer()
			{
				return (byte[])this.buffer;
			}

			// Takes a key pair's bytes, as GetKeyBytes hands them over.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetKeyBytes(byte[] a)
			{
				Bridge.RsaAlgorithm key = new Bridge.RsaAlgorithm();
				ImportXmlKey(key, Encoding.UTF8.GetString(a));
				this.SetAlgorithm(key);
				this.buffer = a;
				this.isValid = true;
			}
		}
	}
}
