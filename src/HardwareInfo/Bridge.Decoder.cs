using System;
using System.Collections;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToUpperText(object text)
		{
			return ((string)text).ToUpper();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RunManagementQuery(object searcher)
		{
			return ((ManagementObjectSearcher)searcher).Get();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetManagementValue(object managementObject, object propertyName)
		{
			return ((ManagementBaseObject)managementObject)[(string)propertyName];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreDifferent(object left, object right)
		{
			return (string)left != (string)right;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimText(object text)
		{
			return ((string)text).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char ToCharFromInt(int value)
		{
			return Convert.ToChar(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddToList(object list, object item)
		{
			return ((ArrayList)list).Add(item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetListEnumerator(object list)
		{
			return ((ArrayList)list).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveEnumerator(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordA()
		{
			return DiskIoNative.QueryDeviceInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordB()
		{
			return AdapterMacReader.GetMacAddress();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordC()
		{
			return GetSeventhValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordD()
		{
			return GetNinthValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordE()
		{
			return GetCachedHardwareId();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object parts)
		{
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordF()
		{
			return GetEighthWmiValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordG()
		{
			return GetTenthWmiValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRecordH()
		{
			return QueryFirstPropertyValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Substring2(object text, int startIndex, int length)
		{
			return ((string)text).Substring(startIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte ToByteFromText(object text)
		{
			return Convert.ToByte((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static byte ToByteFromInt(int value)
		{
			return Convert.ToByte(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStreamPosition(object stream, long position)
		{
			((Stream)stream).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecryptStream(object instance, object stream, bool flag)
		{
			return ((Bridge)instance).DecryptSettingsStream((MemoryStream)stream, flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToIntFromText(object text)
		{
			return Convert.ToInt32((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptStream(object instance, object stream, bool flag)
		{
			return ((Bridge)instance).EncryptStream((MemoryStream)stream, flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveRecord(object data)
		{
			return BytesToText(data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ApplyCipher(object instance, object stream, object key, bool flag)
		{
			return ((Bridge)instance).EncryptStreamWithKey((MemoryStream)stream, (byte[])key, flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveRecordAlt(object data)
		{
			return ComputeHexDigest(data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FromBase64Text(object text)
		{
			return Convert.FromBase64String((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveCipher(object instance, object stream, object key, bool flag)
		{
			return ((Bridge)instance).DecryptWithKeyFallback((MemoryStream)stream, (byte[])key, flag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object first, object second)
		{
			return string.Concat(first, second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static char ByteToChar(byte value)
		{
			return Convert.ToChar(value);
		}

		internal partial class Decoder
		{
			internal static object CachedKey;
			internal static bool InitDone;
			internal static bool ConfigLoaded;
			internal static bool HasFailed;
			internal static bool IsReady;
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string CheckFlag(bool flagA, bool flagB, bool flagC, bool flagD)
			{
				string result = null;
				if (!Resources2.StringTable.IsFlagSet(124))
				{
					result = (string)ResolveKeyMaterial(flagA, flagB, flagC, flagD);
					byte[] textBytes = (byte[])EncodeText(result);
					PrepareDigest();
					byte[] digestBytes = (byte[])EncodeTextAlt(result);
					result = "";
					for (int index = 0; index < digestBytes.Length; index++)
					{
						result = (string)AppendText(result, digestBytes[index].ToString(Resources2.StringTable.GetString(10322)));
					}
					for (int index = 0; index < textBytes.Length; index++)
					{
						result = (string)AppendText(result, textBytes[index].ToString(Resources2.StringTable.GetString(10330)));
					}
				}
				result = (string)SubstringOf(result, 0, 20);
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(result, 0, 4);
				parts[1] = Resources2.StringTable.GetString(10338);
				parts[2] = (string)SubstringOf(result, 4, 4);
				parts[3] = Resources2.StringTable.GetString(10344);
				parts[4] = (string)SubstringOf(result, 8, 4);
				parts[5] = Resources2.StringTable.GetString(10350);
				parts[6] = (string)SubstringOf(result, 12, 4);
				parts[7] = Resources2.StringTable.GetString(10356);
				parts[8] = (string)SubstringOf(result, 16, 4);
				result = (string)JoinParts(parts);
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string DecodeBlockA(bool flagA, bool flagB, bool flagC, bool flagD)
			{
				string result = null;
				if (!Resources2.StringTable.IsFlagSet(128))
				{
					result = (string)ResolveKeyMaterialB(flagA, flagB, flagC, flagD);
					byte[] textBytes = (byte[])EncodeText(result);
					PrepareDigest();
					byte[] digestBytes = (byte[])EncodeTextAlt(result);
					result = "";
					for (int index = 0; index < digestBytes.Length; index++)
					{
						result = (string)AppendText(result, digestBytes[index].ToString(Resources2.StringTable.GetString(10362)));
					}
					for (int index = 0; index < textBytes.Length; index++)
					{
						result = (string)AppendText(result, textBytes[index].ToString(Resources2.StringTable.GetString(10370)));
					}
				}
				result = (string)SubstringOf(result, 0, 20);
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(result, 0, 4);
				parts[1] = Resources2.StringTable.GetString(10378);
				parts[2] = (string)SubstringOf(result, 4, 4);
				parts[3] = Resources2.StringTable.GetString(10384);
				parts[4] = (string)SubstringOf(result, 8, 4);
				parts[5] = Resources2.StringTable.GetString(10390);
				parts[6] = (string)SubstringOf(result, 12, 4);
				parts[7] = Resources2.StringTable.GetString(10396);
				parts[8] = (string)SubstringOf(result, 16, 4);
				result = (string)JoinParts(parts);
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string DecodeBlockB(bool flagA, bool flagB, bool flagC, bool flagD)
			{
				string result = null;
				if (!Resources2.StringTable.IsFlagSet(132))
				{
					result = (string)ResolveKeyMaterialC(flagA, flagB, flagC, flagD);
					byte[] textBytes = (byte[])EncodeText(result);
					PrepareDigest();
					byte[] digestBytes = (byte[])EncodeTextAlt(result);
					result = "";
					for (int index = 0; index < digestBytes.Length; index++)
					{
						result = (string)AppendText(result, digestBytes[index].ToString(Resources2.StringTable.GetString(10402)));
					}
					for (int index = 0; index < textBytes.Length; index++)
					{
						result = (string)AppendText(result, textBytes[index].ToString(Resources2.StringTable.GetString(10410)));
					}
				}
				result = (string)SubstringOf(result, 0, 20);
				string[] parts = new string[9];
				parts[0] = (string)SubstringOf(result, 0, 4);
				parts[1] = Resources2.StringTable.GetString(10418);
				parts[2] = (string)SubstringOf(result, 4, 4);
				parts[3] = Resources2.StringTable.GetString(10424);
				parts[4] = (string)SubstringOf(result, 8, 4);
				parts[5] = Resources2.StringTable.GetString(10430);
				parts[6] = (string)SubstringOf(result, 12, 4);
				parts[7] = Resources2.StringTable.GetString(10436);
				parts[8] = (string)SubstringOf(result, 16, 4);
				result = (string)JoinParts(parts);
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string DecodeTextA(bool flagA, bool flagB, bool flagC, bool flagD)
			{
				return (string)DecodeTextCoreA(flagA, flagB, flagC, flagD);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string DecodeTextB(bool flagA, bool flagB, bool flagC, bool flagD)
			{
				return (string)DecodeTextCoreB(flagA, flagB, flagC, flagD);
			}
		}
	}
}
