using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		// The unsigned big integer of the signature code; its arithmetic is handed to BigInteger.
		internal sealed class BigNumber
		{
			private BigInteger value;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public BigNumber(byte[] a)
			{
				value = new BigInteger(a, true, true);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private BigNumber(BigInteger a)
			{
				value = a;
			}

			public static implicit operator BigNumber(int a)
			{
				return new BigNumber(new BigInteger(a));
			}

			public static implicit operator BigNumber(uint a)
			{
				return new BigNumber(new BigInteger(a));
			}

			// Its 32-bit words, the lowest first.
			public object Data
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					byte[] bytes = value.ToByteArray(true, false);
					uint[] words = new uint[(bytes.Length + 3) / 4];
					for (int i = 0; i < bytes.Length; i++)
					{
						words[i / 4] |= (uint)bytes[i] << (8 * (i % 4));
					}
					return words;
				}
			}

			// The words in use, at least one.
			public uint Length
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return (uint)Math.Max(1, ((uint[])Data).Length);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Clear()
			{
				value = BigInteger.Zero;
			}

			// Its big-endian bytes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public byte[] ToByteArray()
			{
				return value.ToByteArray(true, true);
			}

			// this ^ exponent mod modulus
			[MethodImpl(MethodImplOptions.NoInlining)]
			public BigNumber ModPow(BigNumber exponent, BigNumber modulus)
			{
				return new BigNumber(BigInteger.ModPow(value, exponent.value, modulus.value));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public BigNumber Remainder(BigNumber a)
			{
				return this % a;
			}

			public static BigNumber operator *(BigNumber a, BigNumber b)
			{
				return new BigNumber(a.value * b.value);
			}

			public static BigNumber operator -(BigNumber a, BigNumber b)
			{
				return new BigNumber(a.value - b.value);
			}

			public static BigNumber operator /(BigNumber a, BigNumber b)
			{
				return new BigNumber(a.value / b.value);
			}

			public static BigNumber operator &(BigNumber a, uint b)
			{
				return new BigNumber(a.value & b);
			}

			public static BigNumber operator %(BigNumber a, BigNumber b)
			{
				return new BigNumber(a.value % b.value);
			}

			public static uint operator %(BigNumber a, uint b)
			{
				return (uint)(a.value % b);
			}

			public static BigNumber operator <<(BigNumber a, int b)
			{
				return new BigNumber(a.value << b);
			}

			public static BigNumber operator >>(BigNumber a, int b)
			{
				return new BigNumber(a.value >> b);
			}

			public static bool operator ==(BigNumber a, BigNumber b)
			{
				return a.value == b.value;
			}

			public static bool operator !=(BigNumber a, BigNumber b)
			{
				return a.value != b.value;
			}

			public static bool operator ==(BigNumber a, uint b)
			{
				return a.value == b;
			}

			public static bool operator !=(BigNumber a, uint b)
			{
				return a.value != b;
			}

			public static bool operator >=(BigNumber a, BigNumber b)
			{
				return a.value >= b.value;
			}

			public static bool operator <=(BigNumber a, BigNumber b)
			{
				return a.value <= b.value;
			}

			public override bool Equals(object obj)
			{
				BigNumber other = obj as BigNumber;
				return (object)other != null && value == other.value;
			}

			public override int GetHashCode()
			{
				return value.GetHashCode();
			}
		}

		// Subtraction modulo its modulus.
		internal sealed class ModularRing
		{
			private BigNumber modulus;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ModularRing(BigNumber a)
			{
				modulus = a;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public BigNumber Subtract(BigNumber a, BigNumber b)
			{
				BigNumber left = a % modulus;
				BigNumber right = b % modulus;
				if (left >= right)
				{
					return left - right;
				}
				return modulus - (right - left);
			}
		}

		// A quotient and its remainder.
		internal sealed class OperationResult
		{
			public BigNumber Quotient;

			public BigNumber Remainder;
		}

		private sealed partial class ModularMath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static OperationResult Combine(object a, object b)
			{
				OperationResult result = new OperationResult();
				result.Quotient = (BigNumber)a / (BigNumber)b;
				result.Remainder = (BigNumber)Modulo(a, b);
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object DivideWithRemainder(object a, object b)
			{
				OperationResult result = CombineValues(a, b);
				return new BigNumber[] { result.Quotient, result.Remainder };
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object BitOperation(object a, uint b)
			{
				return (BigNumber)a & b;
			}
		}
	}
}
