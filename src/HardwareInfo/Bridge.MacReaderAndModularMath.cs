/*
 * Reads a MAC address through the Windows IP helper API, computes modular inverses for single-word
 * and multi-word values, and declares kernel32 entry points and constants for opening devices and
 * sending them control requests. The MAC path allocates native memory, lets GetAdaptersInfo report
 * the size it needs, retries once, and formats the first returned entry's address bytes.
 * ExtendedEuclid hands a one-word modulus to ModInverse and otherwise runs the extended Euclidean
 * algorithm over BigNumber values. Most other members are thin NoInlining wrappers over Marshal,
 * string or BigNumber operators.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace HardwareInfo;

internal sealed partial class Bridge
{
	internal class AdapterMacReader
	{
		/// <summary>
		/// The size argument is in and out: when the buffer is too small, the call writes back the
		/// length it needs.
		/// </summary>
		[DllImport("iphlpapi.dll", CharSet = CharSet.Ansi, EntryPoint = "GetAdaptersInfo")]
		public static extern int GetAdaptersInfo(IntPtr adapterInfo, ref long bufferSize);

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetMacAddress()
		{
			// Stays empty if any step throws or neither call succeeds.
			string result = string.Empty;
			try
			{
				// The first call offers room for exactly one entry, so the API can report a larger
				// size if more is needed.
				long size = SizeOf(typeof(AdapterInfoTable));
				IntPtr buffer = AllocateNative(new IntPtr(size));
				int status = GetAdaptersInfo(buffer, ref size);
				// 111 is the Win32 buffer-overflow code, and size now holds the required length,
				// so the buffer is grown and the call is repeated once.
				if (status == 111)
				{
					// ReAllocHGlobal may move the block, so the returned pointer must replace the
					// old one before it is used or freed.
					buffer = ReallocateNative(buffer, new IntPtr(size));
					status = GetAdaptersInfo(buffer, ref size);
				}
				if (status == 0)
				{
					// Only the entry at the start of the buffer is copied out, and any later
					// entries are not read.
					AdapterInfoTable info = (AdapterInfoTable)PointerToStructure(buffer, typeof(AdapterInfoTable));
					// AddressLength bounds the loop, so only the valid bytes of the Address array
					// are formatted. Each byte uses a format string from the resource table and is
					// appended with no separator added here.
					for (int i = 0; i < (long)(ulong)info.AddressLength; i++)
					{
						result = (string)ConcatStrings(result, info.Address[i].ToString(Resources2.StringTable.GetString(11972)));
					}
				}
				// Runs whether or not the calls succeeded, releasing whichever block the last
				// allocation returned.
				FreeNative(buffer);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// This and the helpers after it each forward to one framework call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle a)
		{
			return Type.GetTypeFromHandle(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int SizeOf(Type a)
		{
			return Marshal.SizeOf(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr AllocateNative(IntPtr a)
		{
			return Marshal.AllocHGlobal(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr ReallocateNative(IntPtr a, IntPtr b)
		{
			return Marshal.ReAllocHGlobal(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object PointerToStructure(IntPtr a, Type b)
		{
			return Marshal.PtrToStructure(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FreeNative(IntPtr a)
		{
			Marshal.FreeHGlobal(a);
		}

		/// <summary>
		/// Compares text, not references, because both arguments are cast to string before ==.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			return (string)a == (string)b;
		}
	}

	private sealed partial class ModularMath
	{
		/// <summary>
		/// Returns the inverse of a modulo b, or 0 when none exists. Example a=3, b=7: remainder is
		/// 3, previous becomes 7/3*1=2, dividend becomes 1, so it returns 7-2=5, and 3*5=15 leaves
		/// 1 modulo 7.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static uint ModInverse(object a, uint b)
		{
			uint dividend = b;
			// Reducing a first lets it exceed b. A multiple of b, or b equal to 1, gives remainder
			// 0 and returns 0 at once.
			uint remainder = ModuloUInt(a, b);
			uint previous = 0u;
			uint current = 1u;
			while (true)
			{
				if (remainder == 0u)
				{
					// A zero remainder means a and b share a factor above 1. Since 0 is never an
					// inverse for b above 1, 0 marks failure.
					return 0u;
				}
				if (remainder == 1u)
				{
					return current;
				}
				previous += dividend / remainder * current;
				dividend %= remainder;
				if (dividend == 0u)
				{
					return 0u;
				}
				if (dividend == 1u)
				{
					// previous accumulates the coefficient with the opposite sign, so subtracting
					// it from b gives the positive inverse.
					return b - previous;
				}
				current += remainder / dividend * previous;
				remainder %= dividend;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BigNumber ExtendedEuclid(object a, object b)
		{
			BigNumber modulus = (BigNumber)b;
			// A one-word modulus takes the uint path instead of BigNumber arithmetic.
			if (modulus.Length == 1u)
			{
				return (BigNumber)BoxUInt(InverseOf(a, ((uint[])modulus.Data)[0]));
			}
			// Each two-slot array keeps its older value at index 0.
			BigNumber[] coefficients = new BigNumber[2];
			coefficients[0] = (BigNumber)BoxInt(0);
			coefficients[1] = (BigNumber)BoxInt(1);
			BigNumber[] quotients = new BigNumber[2];
			BigNumber[] remainders = new BigNumber[2];
			remainders[0] = (BigNumber)BoxInt(0);
			remainders[1] = (BigNumber)BoxInt(0);
			int step = 0;
			BigNumber dividend = modulus;
			BigNumber divisor = (BigNumber)a;
			ModularRing ring = new ModularRing(modulus);
			while (IsNotEqualTo(divisor, 0u))
			{
				// At the start of step s, quotients[0] is the quotient from step s-2. The new
				// coefficient is therefore coefficients[0] minus coefficients[1] times that
				// quotient, taken through ring.Subtract. Steps 0 and 1 keep the seeds 0 and 1.
				if (step > 1)
				{
					BigNumber next = (BigNumber)InvokeStep(ring, coefficients[0], Multiply(coefficients[1], quotients[0]));
					coefficients[0] = coefficients[1];
					coefficients[1] = next;
				}
				// Index 0 holds the quotient and index 1 the remainder.
				BigNumber[] quotientAndRemainder = (BigNumber[])IndexInto(dividend, divisor);
				quotients[0] = quotients[1];
				quotients[1] = quotientAndRemainder[0];
				remainders[0] = remainders[1];
				remainders[1] = quotientAndRemainder[1];
				dividend = divisor;
				divisor = quotientAndRemainder[1];
				step++;
			}
			// remainders[0] is the last non-zero remainder, the gcd of a and the modulus. Any
			// value but 1 means no inverse exists.
			if (IsNotEqualTo(remainders[0], 1u))
			{
				throw new ArithmeticException(Resources2.StringTable.GetString(11946));
			}
			// The loop exits before producing the coefficient for its final step, so the update is
			// applied once more to give the inverse.
			return (BigNumber)InvokeStep(ring, coefficients[0], Multiply(coefficients[1], quotients[0]));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeItem(object a)
		{
			((BigNumber)a).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoxUInt(uint a)
		{
			return (BigNumber)a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static OperationResult CombineValues(object a, object b)
		{
			return Combine(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BoxInt(int a)
		{
			return (BigNumber)a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ApplyBitOp(object a, uint b)
		{
			return BitOperation(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ShiftLeft(object a, int b)
		{
			return (BigNumber)a << b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ShiftRight(object a, int b)
		{
			return (BigNumber)a >> b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Modulo(object a, object b)
		{
			return (BigNumber)a % (BigNumber)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEqualTo(object a, uint b)
		{
			return (BigNumber)a == b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint ModuloUInt(object a, uint b)
		{
			return (BigNumber)a % b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint InverseOf(object a, uint b)
		{
			return ModInverse(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Multiply(object a, object b)
		{
			return (BigNumber)a * (BigNumber)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeStep(object a, object b, object e)
		{
			return ((ModularRing)a).Subtract((BigNumber)b, (BigNumber)e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object IndexInto(object a, object b)
		{
			return DivideWithRemainder(a, b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNotEqualTo(object a, uint b)
		{
			return (BigNumber)a != b;
		}
	}

	internal partial class DiskIoNative
	{
		/// <summary>
		/// GenericReadAccess and GenericWriteAccess can be ORed together. ShareReadWrite equals
		/// ShareRead | ShareWrite, since 1 | 2 = 3.
		/// </summary>
		private const int StorageQueryPropertyCode = 2954240;

		private const int DeviceControlCodeA = 2952208;

		private const uint GenericReadAccess = 2147483648u;

		private const uint GenericWriteAccess = 1073741824u;

		private const int ShareRead = 1;

		private const int ShareWrite = 2;

		private const int ShareReadWrite = 3;

		/// <summary>
		/// CreateFile signals failure with a handle of -1, not zero.
		/// </summary>
		private const int InvalidHandleValue = -1;

		private const int OpenExisting = 1;

		/// <summary>
		/// Each handle this opens must later be released with CloseHandle.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "CreateFile")]
		private static extern IntPtr CreateFile(string p0, uint p1, int p2, IntPtr p3, int p4, int p5, IntPtr p6);

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
		private static extern bool CloseHandle(IntPtr p0);

		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report the cause of a failure. p6 receives
		/// the byte count written to p4.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "DeviceIoControl", SetLastError = true)]
		internal static extern bool DeviceIoControl(IntPtr p0, uint p1, IntPtr p2, uint p3, [Out] IntPtr p4, uint p5, ref uint p6, IntPtr p7);
	}
}
