/*
 * Provides RSA signing and verification helpers and a table-driven CRC-32 checksum, both nested in
 * Bridge. Signer holds an RsaAlgorithm, creating one on demand if none was stored. Its static
 * helpers sign or verify byte arrays with a hash algorithm named by a Resources2.StringTable
 * entry, and return an empty array or false instead of throwing. Most other Signer members cast
 * object arguments to a library type and make one call on it. Crc32Engine keeps a shared 256-entry
 * lookup table that BuildTable fills once. ComputeCrc and the text helpers depend on that table
 * and throw unless it is built or flag 272 is set.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal sealed partial class Signer
		{
			/// <summary>
			/// Runs the shared runtime check first, then starts with an empty buffer and label. A
			/// null argument raises ArgumentNullException, but the surrounding catch absorbs it, so
			/// the object is still created with no algorithm stored; GetAlgorithm later supplies a
			/// fresh one.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Signer(Bridge.RsaAlgorithm a)
			{
				EnsureRuntimeReady();
				this.buffer = new byte[0];
				this.keyLabel = "";
				try
				{
					if (a == null)
					{
						throw new ArgumentNullException(Resources2.StringTable.GetString(12082));
					}
					this.SetAlgorithm(a);
					this.isValid = false;
				}
				catch
				{
				}
			}

			/// <summary>
			/// Lazily creates an RsaAlgorithm when none is stored, so a Signer built with null
			/// still yields one; an exception during creation is absorbed and the stored value,
			/// possibly null, is returned.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public Bridge.RsaAlgorithm GetAlgorithm()
			{
				try
				{
					if (this.algorithm == null)
					{
						this.algorithm = new Bridge.RsaAlgorithm();
					}
				}
				catch
				{
				}
				return (Bridge.RsaAlgorithm)this.algorithm;
			}

			/// <summary>
			/// Stores the value without checks; null is accepted and makes the next GetAlgorithm
			/// call create a new instance.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetAlgorithm(Bridge.RsaAlgorithm a)
			{
				this.algorithm = a;
			}

			/// <summary>
			/// Signs data b with RsaAlgorithm a, hashing with the algorithm named by table entry
			/// 12092. Any failure, including a wrong argument type, yields an empty array, so
			/// callers must treat a zero-length result as failure.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte[] HashDataWithAlgorithm(object a, object b)
			{
				try
				{
					return (byte[])Bridge.Signer.SignData(a, b, Bridge.Signer.CreateHashAlgorithm(Resources2.StringTable.GetString(12092)));
				}
				catch
				{
					return new byte[0];
				}
			}

			/// <summary>
			/// Checks signature e over data b with key a, using the hash algorithm named by table
			/// entry 12102. Any exception yields false, so a malformed signature and a failed check
			/// look the same to the caller.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool VerifyHashWithAlgorithm(object a, object b, object e)
			{
				try
				{
					return Bridge.Signer.VerifyHash(a, b, Bridge.Signer.CreateHashAlgorithm(Resources2.StringTable.GetString(12102)), e);
				}
				catch
				{
					return false;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void EnsureRuntimeReady()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			/// <summary>
			/// Overwrites every byte of array b with output from generator a.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void FillRandomBytes(object a, object b)
			{
				((RandomNumberGenerator)a).GetBytes((byte[])b);
			}

			/// <summary>
			/// Constant result with no side effects; ConditionFalse below is its counterpart.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ConditionTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool ConditionFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetReaderBaseStream(object a)
			{
				return ((BinaryReader)a).BaseStream;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static long GetStreamLength(object a)
			{
				return ((Stream)a).Length;
			}

			/// <summary>
			/// ReadBytes may return fewer than b bytes when the stream ends first, so the result's
			/// length must be checked.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadBytesFrom(object a, int b)
			{
				return ((BinaryReader)a).ReadBytes(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseReader(object a)
			{
				((BinaryReader)a).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseStream(object a)
			{
				((Stream)a).Close();
			}

			/// <summary>
			/// Returns null once the reader has no more lines.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadTextLine(object a)
			{
				return ((TextReader)a).ReadLine();
			}

			/// <summary>
			/// Splits on each character in b; adjacent separators produce empty entries.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SplitString(object a, object b)
			{
				return ((string)a).Split((char[])b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object DecodeBase64(object a)
			{
				return Convert.FromBase64String((string)a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ImportXmlKey(object a, object b)
			{
				((AsymmetricAlgorithm)a).FromXmlString((string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetStringLength(object a)
			{
				return ((string)a).Length;
			}

			/// <summary>
			/// Reverse of ImportXmlKey; private key parameters are included only when b is true.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ExportXmlKey(object a, bool b)
			{
				return ((AsymmetricAlgorithm)a).ToXmlString(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeObject(object a)
			{
				((IDisposable)a).Dispose();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object TrimString(object a)
			{
				return ((string)a).Trim();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AreStringsEqual(object a, object b)
			{
				return (string)a == (string)b;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object StringToChars(object a)
			{
				return ((string)a).ToCharArray();
			}

			/// <summary>
			/// b is the start index and e the length, not an end index; for example ("abcdef", 1,
			/// 3) gives "bcd".
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SubstringOf(object a, int b, int e)
			{
				return ((string)a).Substring(b, e);
			}

			/// <summary>
			/// Parses decimal text; values above 255 or non-numeric text throw instead of wrapping.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte ParseByte(object a)
			{
				return Convert.ToByte((string)a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object EncodeBase64(object a)
			{
				return Convert.ToBase64String((byte[])a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThreeStrings(object a, object b, object e)
			{
				return string.Concat((string)a, (string)b, (string)e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteText(object a, object b)
			{
				((TextWriter)a).Write((string)b);
			}

			/// <summary>
			/// Mode, access and sharing pass straight to File.Open; the caller owns the returned
			/// stream and must close it.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object OpenFile(object a, FileMode b, FileAccess e, FileShare i)
			{
				return File.Open((string)a, b, e, i);
			}

			/// <summary>
			/// Returns how many bytes were actually placed in b from offset e, which can be less
			/// than i, and 0 at end of stream.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ReadStream(object a, object b, int e, int i)
			{
				return ((Stream)a).Read((byte[])b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CreateHashAlgorithm(object a)
			{
				return HashAlgorithm.Create((string)a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SignData(object a, object b, object e)
			{
				return ((Bridge.RsaAlgorithm)a).SignDataWithHashAlgorithm((byte[])b, (HashAlgorithm)e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool VerifyHash(object a, object b, object e, object i)
			{
				return ((Bridge.RsaAlgorithm)a).VerifyDataWithHashAlgorithm((byte[])b, (HashAlgorithm)e, (byte[])i);
			}
		}

		internal sealed partial class Crc32Engine
		{
			/// <summary>
			/// One entry per possible byte value.
			/// </summary>
			public const int TableSize = 256;

			/// <summary>
			/// In hex this is 0xEDB88320, the reflected form of the common CRC-32 polynomial.
			/// </summary>
			[CLSCompliant(false)]
			public const uint ReversedPolynomial = 3988292384U;

			/// <summary>
			/// Typed as object but holds a uint[] of TableSize entries, allocated in the static
			/// constructor and filled by BuildTable.
			/// </summary>
			private static object crcTable;

			private static uint currentPolynomial;

			/// <summary>
			/// Set once BuildTable fills the table; nothing here resets it, so the table and
			/// polynomial stay fixed after the first build.
			/// </summary>
			private static bool isInitialized;

			/// <summary>
			/// Blocks outside instantiation; all state is static.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			private Crc32Engine()
			{
				InitializeRuntime();
			}

			/// <summary>
			/// The table starts as all zeros and the polynomial at its default, but isInitialized
			/// stays false until BuildTable runs.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			static Crc32Engine()
			{
				Bridge.Crc32Engine.InitializeRuntime();
				Bridge.Crc32Engine.crcTable = new uint[TableSize];
				Bridge.Crc32Engine.currentPolynomial = ReversedPolynomial;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static bool GetIsInitialized()
			{
				return Bridge.Crc32Engine.isInitialized;
			}

			[CLSCompliant(false)]
			public static uint Polynomial
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return Bridge.Crc32Engine.currentPolynomial;
				}
			}

			/// <summary>
			/// Returns at once when flag 268 is set or a table exists, so only the first effective
			/// call's polynomial counts. Each entry is the CRC of one byte: eight right shifts,
			/// XORing in the polynomial whenever the bit shifted out is 1. For example, entry 0
			/// stays 0, and entry 128 shifts out a zero bit seven times to reach 1, whose last
			/// shift gives exactly the polynomial.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[CLSCompliant(false)]
			public static void BuildTable(uint a)
			{
				if (Resources2.StringTable.IsFlagSet(268))
				{
					return;
				}
				if (Bridge.Crc32Engine.isInitialized)
				{
					return;
				}
				Bridge.Crc32Engine.currentPolynomial = a;
				for (uint b = 0U; b < TableSize; b++)
				{
					uint i = b;
					for (uint e = 8U; e > 0U; e--)
					{
						if ((i & 1U) == 0U)
						{
							i >>= 1;
						}
						else
						{
							i = i >> 1 ^ Bridge.Crc32Engine.currentPolynomial;
						}
					}
					((uint[])Bridge.Crc32Engine.crcTable)[b] = i;
				}
				Bridge.Crc32Engine.isInitialized = true;
			}

			/// <summary>
			/// Reinterprets the int's bits as a uint by a round trip through bytes, so -1 becomes
			/// 0xFFFFFFFF, then passes it to BuildTable as the polynomial.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void ProcessInt32(int a)
			{
				byte[] array = (byte[])Bridge.Crc32Engine.GetInt32Bytes(a);
				uint num = Bridge.Crc32Engine.ToUInt32At(array, 0);
				Bridge.Crc32Engine.ProcessUInt32(num);
			}

			/// <summary>
			/// Keeps only the low 32 bits; for example 0x100000005 becomes 5.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void ProcessInt64(long a)
			{
				uint num = (uint)(a & 4294967295L);
				Bridge.Crc32Engine.ProcessUInt32(num);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void ProcessPolynomial()
			{
				Bridge.Crc32Engine.ProcessUInt32(ReversedPolynomial);
			}

			/// <summary>
			/// Reflected CRC-32: start at 0xFFFFFFFF; for each byte, shift right 8 and XOR the
			/// table entry indexed by the low byte of crc XOR the data byte; then invert. An empty
			/// array gives 0, and with the default polynomial the ASCII bytes of "123456789" give
			/// 0xCBF43926. When flag 272 is set, the check and the input are skipped, length stays
			/// 0, and the result is 0xFFFFFFFF.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static byte[] ComputeCrc(object a)
			{
				uint crc = 0U;
				uint index = 0U;
				uint length = 0U;
				if (!Resources2.StringTable.IsFlagSet(272))
				{
					if (!Bridge.Crc32Engine.isInitialized)
					{
						throw new InvalidOperationException(Resources2.StringTable.GetString(12112));
					}
					length = (uint)((Array)a).Length;
					crc = uint.MaxValue;
				}
				for (; index < length; index++)
				{
					crc = crc >> 8 ^ ((uint[])Bridge.Crc32Engine.crcTable)[((byte[])a)[index] ^ crc & 255U];
				}
				return (byte[])Bridge.Crc32Engine.GetUInt32Bytes(crc ^ uint.MaxValue);
			}

			/// <summary>
			/// Encodes the text as ASCII, so characters outside that range become '?' before the
			/// checksum is taken.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static byte[] ComputeHash2(object a)
			{
				return (byte[])Bridge.Crc32Engine.ComputeTextCrcBytes(a, Bridge.Crc32Engine.GetAsciiEncoding());
			}

			/// <summary>
			/// Appends each of the four CRC bytes in the order GetUInt32Bytes produced them, each
			/// formatted with the format string from table entry 12282.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static string ComputeHashString(object a)
			{
				string text = "";
				byte[] array = (byte[])Bridge.Crc32Engine.ComputeTextCrcBytes(a, Bridge.Crc32Engine.GetAsciiEncoding());
				for (int i = 0; i < array.Length; i++)
				{
					text = (string)Bridge.Crc32Engine.ConcatStrings(text, array[i].ToString(Resources2.StringTable.GetString(12282)));
				}
				return text;
			}

			/// <summary>
			/// a is the text and b the Encoding; GetEncodedBytes takes them in the opposite order.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static byte[] ComputeTextCrc(object a, object b)
			{
				byte[] array = (byte[])Bridge.Crc32Engine.GetEncodedBytes(b, a);
				return (byte[])Bridge.Crc32Engine.ComputeCrcObject(array);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeRuntime()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool AlwaysFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetInt32Bytes(int a)
			{
				return BitConverter.GetBytes(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static uint ToUInt32At(object a, int b)
			{
				return BitConverter.ToUInt32((byte[])a, b);
			}

			/// <summary>
			/// Every Process method ends here, so after the first effective BuildTable call the
			/// argument has no effect.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ProcessUInt32(uint a)
			{
				Bridge.Crc32Engine.BuildTable(a);
			}

			/// <summary>
			/// Byte order follows BitConverter.IsLittleEndian, so the same CRC yields different
			/// byte arrays on little- and big-endian machines.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetUInt32Bytes(uint a)
			{
				return BitConverter.GetBytes(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetAsciiEncoding()
			{
				return Encoding.ASCII;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ComputeTextCrcBytes(object a, object b)
			{
				return Bridge.Crc32Engine.ComputeTextCrc(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatStrings(object a, object b)
			{
				return string.Concat((string)a, (string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEncodedBytes(object a, object b)
			{
				return ((Encoding)a).GetBytes((string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ComputeCrcObject(object a)
			{
				return Bridge.Crc32Engine.ComputeCrc(a);
			}
		}
	}
}
