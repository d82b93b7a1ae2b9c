using System;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] CollectHardwareReport()
		{
			IniDocument callSites = new IniDocument();
			ManagementClass managementClass = new ManagementClass(Resources2.StringTable.GetString(6132));
			ManagementObjectCollection managementObjectCollection = managementClass.GetInstances();
			foreach (ManagementObject managementObject in managementObjectCollection)
			{
				IniSection record = new IniSection(Resources2.StringTable.GetString(6156));
				// A missing property is still written, with an empty value, so the section does
				// not silently lose an entry.
				if (managementObject.Properties[Resources2.StringTable.GetString(6168)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6196), managementObject.Properties[Resources2.StringTable.GetString(6224)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6252), "", "");
				}
				if (managementObject.Properties[Resources2.StringTable.GetString(6280)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6298), managementObject.Properties[Resources2.StringTable.GetString(6316)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6334), "", "");
				}
				if (managementObject.Properties[Resources2.StringTable.GetString(6352)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6390), managementObject.Properties[Resources2.StringTable.GetString(6428)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6466), "", "");
				}
				InvokeWithNestedArgument(InvokeNoArgFunction(callSites), record);
				// Only the first instance of this class is recorded; if the query returns none, no
				// section is added.
				break;
			}
			managementClass = new ManagementClass(Resources2.StringTable.GetString(6504));
			managementObjectCollection = managementClass.GetInstances();
			foreach (ManagementObject managementObject in managementObjectCollection)
			{
				IniSection record = new IniSection(Resources2.StringTable.GetString(6538));
				if (managementObject.Properties[Resources2.StringTable.GetString(6552)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6580), managementObject.Properties[Resources2.StringTable.GetString(6608)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6636), "", "");
				}
				InvokeWithNestedArgument(InvokeNoArgFunction(callSites), record);
				// Only the first instance is taken, as above.
				break;
			}
			managementClass = new ManagementClass(Resources2.StringTable.GetString(6664));
			managementObjectCollection = managementClass.GetInstances();
			foreach (ManagementObject managementObject in managementObjectCollection)
			{
				IniSection record = new IniSection(Resources2.StringTable.GetString(6698));
				if (managementObject.Properties[Resources2.StringTable.GetString(6720)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6748), managementObject.Properties[Resources2.StringTable.GetString(6776)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6804), "", "");
				}
				if (managementObject.Properties[Resources2.StringTable.GetString(6832)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6844), managementObject.Properties[Resources2.StringTable.GetString(6856)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6868), "", "");
				}
				if (managementObject.Properties[Resources2.StringTable.GetString(6880)].Value != null)
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6906), managementObject.Properties[Resources2.StringTable.GetString(6932)].Value.ToString(), "");
				}
				else
				{
					InvokeTripleStringAction(record, Resources2.StringTable.GetString(6958), "", "");
				}
				InvokeWithNestedArgument(InvokeNoArgFunction(callSites), record);
				// Only the first instance is taken here too. The document ends up with at most
				// three sections, in query order.
				break;
			}
			MemoryStream memoryStream = new MemoryStream();
			StreamWriter streamWriter = new StreamWriter(memoryStream);
			WriteToTextWriter(callSites, streamWriter);
			// The buffer holds whatever the writer has emitted by this point.
			return memoryStream.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputeHashString(object input)
		{
			byte[] array = (byte[])GetEncodedBytes(GetUnicodeEncoding(), input);
			HashAlgorithm hashAlgorithm = (HashAlgorithm)CreateSha256Hasher();
			byte[] value = hashAlgorithm.ComputeHash(array);
			return (string)ExtractBytesAsText(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ComputeHashBytes(object input)
		{
			byte[] array = (byte[])GetEncodedBytes(GetUnicodeEncoding(), input);
			HashAlgorithm hashAlgorithm = (HashAlgorithm)CreateSha256Hasher();
			return hashAlgorithm.ComputeHash(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ComputeSecureHash(object input)
		{
			byte[] array = (byte[])GetEncodedBytes(GetUnicodeEncoding(), input);
			Array.Reverse(array);
			HashAlgorithm hashAlgorithm = (HashAlgorithm)CreateSha256Hasher();
			return hashAlgorithm.ComputeHash(array);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ComputeHexDigest(object input)
		{
			byte[] buffer = (byte[])GetEncodedBytes(GetUnicodeEncoding(), input);
			HashAlgorithm hashAlgorithm = (HashAlgorithm)CreateSha256Hasher();
			byte[] inArray = hashAlgorithm.ComputeHash(buffer);
			// The result is Base64 text of the digest, not hexadecimal.
			return Convert.ToBase64String(inArray);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SaveReportToFile(object path)
		{
			IniDocument callSites = (IniDocument)GetSharedValueA();
			byte[] array = (byte[])ForwardToNestedLookup(callSites);
			// FileMode.Create truncates an existing file, so the report replaces any earlier one
			// at this path.
			FileStream fileStream = new FileStream((string)path, FileMode.Create, FileAccess.ReadWrite);
			fileStream.Write(array, 0, array.Length);
			fileStream.Close();
		}

		/// <summary>
		/// Joins up to four optional parts in a fixed order. A separator goes in only when text is
		/// already non-empty, so there is no leading separator when earlier parts are off or empty.
		/// With every flag false the result is "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildStatusLine(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = (string)GetSharedValueB();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(6984);
				}
				text += GetSharedValueC();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(6990);
				}
				text += GetSharedValueD();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(6996);
				}
				text += GetSharedValueE();
			}
			return text;
		}

		/// <summary>
		/// Same rules as BuildStatusLine, but it starts from a different first value and uses its
		/// own separators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildStatusDetail(bool includeFirst, bool includeSecond, bool includeThird, bool includeFourth)
		{
			string text = "";
			if (includeFirst)
			{
				text = (string)GetSharedValueF();
			}
			if (includeSecond)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(7002);
				}
				text += GetSharedValueC();
			}
			if (includeThird)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(7008);
				}
				text += GetSharedValueD();
			}
			if (includeFourth)
			{
				if (text.Length > 0)
				{
					text += Resources2.StringTable.GetString(7014);
				}
				text += GetSharedValueE();
			}
			return text;
		}
	}
}
