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
		internal partial class Crc32Algorithm
		{
			private int keyByteLength;

			// modulus
			private BigNumber scratchSlot0;

			// public exponent
			private BigNumber scratchSlot1;

			// private exponent
			private BigNumber scratchSlot2;

			// prime P
			private BigNumber eSRIUsefN;

			// prime Q
			private BigNumber scratchSlot4;

			// D mod (P - 1)
			private BigNumber scratchSlot5;

			// D mod (Q - 1)
			private BigNumber scratchSlot6;

			// inverse of Q mod P
			private BigNumber scratchSlot7;

			// the SHA1 DigestInfo prefix
			private object signatureHeaderShort = new byte[] { 0x30, 0x21, 0x30, 0x09, 0x06, 0x05, 0x2b, 0x0e, 0x03, 0x02, 0x1a, 0x05, 0x00, 0x04, 0x14 };

			// the MD2/MD4/MD5 DigestInfo prefix; byte 13 names the algorithm
			private object signatureHeaderLong = new byte[] { 0x30, 0x20, 0x30, 0x0c, 0x06, 0x08, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x02, 0x00, 0x05, 0x00, 0x04, 0x10 };

			// A new key pair, its numbers asked of RSA.Create.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Crc32Algorithm()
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
				return ApplyExponent(a, scratchSlot1);
			}

			// The private operation: data ^ d mod n.
			[MethodImpl(MethodImplOptions.NoInlining)]
			private byte[] ApplyPrivateKey(byte[] a)
			{
				if ((object)scratchSlot2 == null)
				{
					throw new CryptographicException(Resources2.StringTable.GetString(11838));
				}
				return ApplyExponent(a, scratchSlot2);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private byte[] ApplyExponent(byte[] a, BigNumber exponent)
			{
				BigNumber input = new BigNumber(a);
				if (IsGreaterOrEqual(input, scratchSlot0))
				{
					throw new CryptographicException(Resources2.StringTable.GetString(11872));
				}
				return ResizeWithZeroPadding((byte[])BigNumberToBytes(ModularPower(input, exponent, scratchSlot0)), keyByteLength);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override RSAParameters ExportParameters(bool includePrivateParameters)
			{
				RSAParameters result = new RSAParameters();
				result.Modulus = (byte[])BigNumberToBytes(scratchSlot0);
				result.Exponent = (byte[])BigNumberToBytes(scratchSlot1);
				if (includePrivateParameters)
				{
					if ((object)scratchSlot2 == null)
					{
						throw new CryptographicException(Resources2.StringTable.GetString(11838));
					}
					int half = (keyByteLength + 1) / 2;
					result.D = ResizeWithZeroPadding((byte[])BigNumberToBytes(scratchSlot2), keyByteLength);
					result.P = ResizeWithZeroPadding((byte[])BigNumberToBytes(eSRIUsefN), half);
					result.Q = ResizeWithZeroPadding((byte[])BigNumberToBytes(scratchSlot4), half);
					result.DP = ResizeWithZeroPadding((byte[])BigNumberToBytes(scratchSlot5), half);
					result.DQ = ResizeWithZeroPadding((byte[])BigNumberToBytes(scratchSlot6), half);
					result.InverseQ = ResizeWithZeroPadding((byte[])BigNumberToBytes(scratchSlot7), half);
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void ImportParameters(RSAParameters parameters)
			{
				scratchSlot0 = new BigNumber(parameters.Modulus);
				scratchSlot1 = new BigNumber(parameters.Exponent);
				keyByteLength = ((byte[])BigNumberToBytes(scratchSlot0)).Length;
				scratchSlot2 = ToBigNumber(parameters.D);
				eSRIUsefN = ToBigNumber(parameters.P);
				scratchSlot4 = ToBigNumber(parameters.Q);
				scratchSlot5 = ToBigNumber(parameters.DP);
				scratchSlot6 = ToBigNumber(parameters.DQ);
				scratchSlot7 = ToBigNumber(parameters.InverseQ);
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
			internal static HashIdentifier eoiKHTrLT(string a)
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
			internal static object P2wlIrTUoVITQ7PPuk9(object a, object b)
			{
				return ComputeHashBytes(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int hjwI1yTgLDgO5os85st(object a, object b, bool c)
			{
				return string.Compare((string)a, (string)b, c);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object aK8jVST7O8uuMbp4K1g(object a)
			{
				return ChecksumProcessor.DecodeBase64(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object gXRgRvTLgHVKNqATrvM(object a)
			{
				return ChecksumProcessor.EncodeBase64(a);
			}

			// metadata token -> the hash type HashAlgorithm.Create returns
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static RuntimeTypeHandle pmCnnGTFvciyub3OPtg(int a)
			{
				if (a == 16777475)
				{
					return typeof(MD5CryptoServiceProvider).TypeHandle;
				}
				return typeof(SHA1CryptoServiceProvider).TypeHandle;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object OH57iYTyoiK2qmUhVgj(RuntimeTypeHandle a)
			{
				return Type.GetTypeFromHandle(a);
			}
		}

		internal sealed partial class ChecksumProcessor
		{
			private object algorithm;

			// the key pair's bytes (its XML form)
			private object buffer;

			private object keyLabel;

			private bool isValid;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ChecksumProcessor()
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
				this.SetAlgorithm(new Bridge.Crc32Algorithm());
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
				Bridge.Crc32Algorithm key = new Bridge.Crc32Algorithm();
				ImportXmlKey(key, Encoding.UTF8.GetString(a));
				this.SetAlgorithm(key);
				this.buffer = a;
				this.isValid = true;
			}
		}
	}
}
