using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		// Key texts the static constructor sets; ScratchTextA is the default key.
		internal static string ScratchTextA;
		internal static bool ScratchFlagA;
		internal static string ScratchTextB;
		internal static bool ScratchFlagB;
		internal static string ScratchTextC;
		internal static bool ScratchFlagC;
		internal static string ScratchTextD;
		internal static bool ScratchFlagD;
		internal static string ScratchTextE;
		internal static bool ScratchFlagE;
		internal static string ScratchTextF;
		internal static bool ScratchFlagF;
		internal static string ScratchTextG;
		internal static bool ScratchFlagG;
		internal static string ScratchTextH;
		internal static bool ScratchFlagH;
		internal static string ScratchTextI;
		internal static bool ScratchFlagI;
		internal static string ScratchTextJ;
		internal static bool ScratchFlagJ;
		internal static string ScratchTextK;
		internal static bool ScratchFlagK;
		internal static string ScratchTextL;
		internal static bool ScratchFlagL;
		internal static string ScratchTextM;
		internal static bool ScratchFlagM;

		// Encrypts (or decrypts) a stream's bytes with AES under a key; compressed before
		// encrypting and expanded after decrypting when compress is set.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal byte[] EncodeStream(MemoryStream a, byte[] key, bool encrypt, bool compress)
		{
			using SymmetricAlgorithm algorithm = Aes.Create();
			SetCipherMode(algorithm, CipherMode.CBC);
			byte[] secret = (byte[])ComputeHashBytes(CreateSha256Hasher(), key);
			byte[] iv = (byte[])ComputeHashBytes(MD5.Create(), key);
			byte[] data = (byte[])ToByteArray(a);
			MemoryStream output = new MemoryStream();
			if (encrypt)
			{
				if (compress)
				{
					data = Deflate(data, CompressionMode.Compress);
				}
				using ICryptoTransform encryptor = (ICryptoTransform)CreateEncryptor2(algorithm, secret, iv);
				using CryptoStream crypto = new CryptoStream(output, encryptor, CryptoStreamMode.Write);
				WriteStreamBytes(crypto, data, 0, data.Length);
				FlushCryptoStream(crypto);
				return (byte[])ToByteArray(output);
			}
			using ICryptoTransform decryptor = (ICryptoTransform)CreateDecryptor2(algorithm, secret, iv);
			using CryptoStream plain = new CryptoStream(new MemoryStream(data), decryptor, CryptoStreamMode.Read);
			plain.CopyTo(output);
			data = (byte[])ToByteArray(output);
			if (compress)
			{
				data = Deflate(data, CompressionMode.Decompress);
			}
			return data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] Deflate(byte[] a, CompressionMode mode)
		{
			MemoryStream output = new MemoryStream();
			if (mode == CompressionMode.Compress)
			{
				using (DeflateStream deflate = new DeflateStream(output, mode))
				{
					WriteStreamBytes(deflate, a, 0, a.Length);
				}
			}
			else
			{
				using (DeflateStream deflate = new DeflateStream(new MemoryStream(a), mode))
				{
					deflate.CopyTo(output);
				}
			}
			return (byte[])ToByteArray(output);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] DefaultKey()
		{
			return (byte[])GetEncodedBytes(GetUnicodeEncoding(), ScratchTextA);
		}

		// Encrypts with the default key.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] EncryptStream(MemoryStream a, bool compress)
		{
			return EncodeStream(a, DefaultKey(), true, compress);
		}

		// Reads back what EncryptStream wrote.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] DecryptSettingsStream(MemoryStream a, bool compress)
		{
			return EncodeStream(a, DefaultKey(), false, compress);
		}

		// Encrypts with a key.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] EncryptStreamWithKey(MemoryStream a, byte[] key, bool compress)
		{
			return EncodeStream(a, key, true, compress);
		}

		// Reads back what EncryptStreamWithKey wrote; with no key, what EncryptStream wrote.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] DecryptWithKeyFallback(MemoryStream a, byte[] key, bool compress)
		{
			return EncodeStream(a, key ?? DefaultKey(), false, compress);
		}

		// Bytes encrypted with the default key, as three digits a byte (DecodeTripleDigitText reads it).
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CompressToString(object a)
		{
			MemoryStream memoryStream = new MemoryStream();
			WriteStreamBytes(memoryStream, a, 0, ((byte[])a).Length);
			return BytesToText(new Bridge().EncryptStream(memoryStream, true));
		}

		// Three digits a byte.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BytesToText(object a)
		{
			string text = "";
			foreach (byte value in (byte[])a)
			{
				text = (string)ConcatStrings(text, value.ToString(Resources2.StringTable.GetString(22274)));
			}
			return text;
		}
	}
}
