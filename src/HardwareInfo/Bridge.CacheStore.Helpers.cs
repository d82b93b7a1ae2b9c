using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal sealed partial class CacheStore
		{
			// The licence report, with the paths section unless leavePathsOut and the
			// messages section when withMessages.
			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniDocument BuildReport(bool leavePathsOut, bool withMessages)
			{
				IniDocument res = BuildReport();
				if (!leavePathsOut)
				{
					IniSection paths = new IniSection(Resources2.StringTable.GetString(22920));
					AddRecordEntry(paths, Resources2.StringTable.GetString(22964), CurrentValue, "");
					AddRecordEntry(paths, Resources2.StringTable.GetString(22998), PrimaryValue, "");
					AddRecordEntry(paths, Resources2.StringTable.GetString(23032), SecondaryValue, "");
					AddRecordEntry(paths, Resources2.StringTable.GetString(23070), BackupValue, "");
					AddRecordEntry(paths, Resources2.StringTable.GetString(23102), ExtraValue, "");
					AddRecordEntry(paths, Resources2.StringTable.GetString(23132), Description, "");
					AddRecord(GetRecords(res), paths);
				}
				if (withMessages)
				{
					IniSection messages = new IniSection(Resources2.StringTable.GetString(23174));
					AddRecordEntry(messages, Resources2.StringTable.GetString(23224), Owner, "");
					AddRecordEntry(messages, Resources2.StringTable.GetString(23252), Parent, "");
					AddRecordEntry(messages, Resources2.StringTable.GetString(23282), Alias, "");
					AddRecordEntry(messages, Resources2.StringTable.GetString(23310), Reason, "");
					AddRecordEntry(messages, Resources2.StringTable.GetString(23340), Format, "");
					AddRecordEntry(messages, Resources2.StringTable.GetString(23370), Locale, "");
					AddRecord(GetRecords(res), messages);
				}
				return res;
			}

			// SaveToFile writes the envelope of the plain bytes.
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal byte[] ProcessBytes(byte[] a)
			{
				return BuildEncryptedEnvelope(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void SetBuffer(object a)
			{
				Buffer = a;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Color ColorFromRgb(int a, int b, int e)
			{
				return Color.FromArgb(a, b, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static Color GetDefaultColor()
			{
				return Color.FromArgb(114, 112, 111);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static DateTime GetCurrentTime()
			{
				return DateTime.Now;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InitializeEnvironment()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CleanValue(object a)
			{
				return ((string)a).Trim();
			}

			// the signing key's bytes
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetItemBytes(object a)
			{
				return ((Signer)a).GetBuffer();
			}

			// takes back the signing key GetItemBytes wrote, three digits a byte
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AppendItems(object a, object b)
			{
				string digits = (string)b;
				if (digits == null || digits.Length == 0)
				{
					return;
				}
				byte[] bytes = new byte[digits.Length / 3];
				for (int i = 0; i < bytes.Length; i++)
				{
					bytes[i] = Convert.ToByte(digits.Substring(i * 3, 3));
				}
				((Signer)a).SetKeyBytes(bytes);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetSigner(object a)
			{
				return ((Signer)a).GetAlgorithm();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetItemData(object a)
			{
				return GetSigner(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SignBytes(object a, object b)
			{
				return Signer.HashDataWithAlgorithm(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object CombineBytes(object a, object b)
			{
				return SignBytes(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string FormatBytes(object a)
			{
				return (string)Signer.EncodeBase64(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static byte[] DecodeKey(object a)
			{
				return (byte[])Signer.DecodeBase64(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatTwo(object a, object b)
			{
				return string.Concat((string)a, (string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatThree(object a, object b, object e)
			{
				return string.Concat((string)a, (string)b, (string)e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ConcatAll(object a)
			{
				return string.Concat((string[])a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddRecordEntry(object a, object b, object e, object i)
			{
				InvokeTripleStringAction(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddRecord(object a, object b)
			{
				InvokeWithNestedArgument(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetRecords(object a)
			{
				return InvokeNoArgFunction(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadRoot(object a)
			{
				return GetRecords(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetSection(object a, object b)
			{
				return ((SectionCollection)a)[(string)b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadValue(object a, object b)
			{
				return ((IniSection)a).GetValue((string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SerializeTo(object a, object b)
			{
				WriteToTextWriter(a, b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object EncodeStream(object a, object b, bool e)
			{
				return Bridge.EncryptStream(a, b, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object StreamToArray(object a)
			{
				return ToByteArray(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void FlushWriter(object a)
			{
				((TextWriter)a).Flush();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteToStream(object a, object b, int e, int i)
			{
				WriteStreamBytes(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEntryEnumerator(object a)
			{
				return ((Hashtable)a).GetEnumerator();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool MoveNextEntry(object a)
			{
				return ((IDictionaryEnumerator)a).MoveNext();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEntryKey(object a)
			{
				return ((IDictionaryEnumerator)a).Key;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetEntryValue(object a)
			{
				return ((IDictionaryEnumerator)a).Value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ClearTable(object a)
			{
				((Hashtable)a).Clear();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddToTable(object a, object b, object e)
			{
				((Hashtable)a).Add(b, e);
			}
		}
	}
}
