using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		// The machine readers: Windows sources; one that cannot be read gives "".

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadWmiValue(string className, string propertyName)
		{
			string result = string.Empty;
			try
			{
				object enumerator = GetCollectionEnumerator(GetManagementInstances(new ManagementClass(className)));
				while (MoveNextObject(enumerator))
				{
					object value = GetPropertyValue(GetPropertyData(GetObjectProperties(GetCurrentObject(enumerator)), propertyName));
					if (value != null)
					{
						result = (string)TrimText(value.ToString());
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadRegistryValue(string keyName, string valueName)
		{
			string result = string.Empty;
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
				{
					object value = key.GetValue(valueName);
					if (value != null)
					{
						result = (string)TrimText(value.ToString());
					}
				}
			}
			catch
			{
			}
			return result;
		}

		// the processor's id
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetFirstWmiValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(6504), Resources2.StringTable.GetString(7424));
		}

		// the main board's serial number
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetSecondWmiValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(6664), Resources2.StringTable.GetString(6720));
		}

		// the BIOS serial number
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetThirdWmiValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(6132), Resources2.StringTable.GetString(6168));
		}

		// the computer's UUID
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetEighthWmiValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(7450), Resources2.StringTable.GetString(7508));
		}

		// the operating system's serial number
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetTenthWmiValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(7520), Resources2.StringTable.GetString(6168));
		}

		// the Windows product id
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetSeventhValue()
		{
			return ReadRegistryValue(Resources2.StringTable.GetString(7828), Resources2.StringTable.GetString(7920));
		}

		// the processor's name
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetNinthValue()
		{
			return ReadRegistryValue(Resources2.StringTable.GetString(7942), Resources2.StringTable.GetString(8038));
		}

		// the machine's GUID
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetRegistryValue()
		{
			return ReadRegistryValue(Resources2.StringTable.GetString(7736), Resources2.StringTable.GetString(7802));
		}

		// the first drive's volume serial number
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetDriveValue()
		{
			return ReadWmiValue(Resources2.StringTable.GetString(7566), Resources2.StringTable.GetString(7604));
		}

		// the first physical medium's serial number
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string QueryFirstPropertyValue()
		{
			string result = string.Empty;
			try
			{
				using ManagementObjectSearcher searcher = new ManagementObjectSearcher(Resources2.StringTable.GetString(7644));
				using ManagementObjectCollection collection = (ManagementObjectCollection)RunManagementQuery(searcher);
				foreach (ManagementBaseObject managementObject in collection)
				{
					object value = GetManagementValue(managementObject, Resources2.StringTable.GetString(6168));
					if (value != null && AreDifferent(TrimText(value.ToString()), ""))
					{
						result = (string)TrimText(value.ToString());
						break;
					}
				}
			}
			catch
			{
			}
			return result;
		}

		// the machine's name, where no hardware can be read
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetFallbackName()
		{
			return Environment.MachineName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetPrimaryExecutableName()
		{
			Assembly entry = Assembly.GetEntryAssembly();
			return entry == null ? string.Empty : entry.GetName().Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetSecondaryExecutableName()
		{
			return Process.GetCurrentProcess().ProcessName;
		}

		// the network adapter's MAC address
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string ReadMacAddress()
		{
			return (string)GetRecordB();
		}

		// the processor, main board and BIOS ids, read once
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetCachedHardwareId()
		{
			if (Decoder.CachedKey == null)
			{
				Decoder.CachedKey = ConcatThreeStrings(GetFirstWmiValue(), GetSecondWmiValue(), GetThirdWmiValue());
			}
			return (string)Decoder.CachedKey;
		}

		// every hardware record, joined
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string BuildCombinedId()
		{
			return (string)ConcatStrings(new string[]
			{
				(string)GetRecordA(),
				(string)GetRecordB(),
				(string)GetRecordC(),
				(string)GetRecordD(),
				(string)GetRecordE(),
				(string)GetRecordF(),
				(string)GetRecordG(),
				(string)GetRecordH()
			});
		}

		// the hardware report as a document
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IniDocument CollectSystemInfo()
		{
			return new IniDocument(new MemoryStream(new Bridge().CollectHardwareReport()));
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct AdapterInfoTable
		{
			public IntPtr Next;

			public int ComboIndex;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			public string AdapterName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
			public string Description;

			public uint AddressLength;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Address;
		}

		internal partial class DiskIoNative
		{
			// the first physical drive's serial number (IOCTL_STORAGE_QUERY_PROPERTY)
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static string QueryDeviceInfo()
			{
				string result = string.Empty;
				try
				{
					IntPtr handle = CreateFile(Resources2.StringTable.GetString(8080), 0u, ShareReadWrite, IntPtr.Zero, OpenExisting, 0, IntPtr.Zero);
					if (handle.ToInt64() == InvalidHandleValue)
					{
						return result;
					}
					IntPtr query = Marshal.AllocHGlobal(12);
					IntPtr descriptor = Marshal.AllocHGlobal(1024);
					try
					{
						Marshal.Copy(new byte[12], 0, query, 12);
						uint returned = 0u;
						if (DeviceIoControl(handle, (uint)StorageQueryPropertyCode, query, 12u, descriptor, 1024u, ref returned, IntPtr.Zero))
						{
							int offset = Marshal.ReadInt32(descriptor, 24);
							if (offset > 0 && offset < returned)
							{
								result = Marshal.PtrToStringAnsi(IntPtr.Add(descriptor, offset)).Trim();
							}
						}
					}
					finally
					{
						Marshal.FreeHGlobal(query);
						Marshal.FreeHGlobal(descriptor);
						CloseHandle(handle);
					}
				}
				catch
				{
				}
				return result;
			}
		}

		internal partial class Decoder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ResolveKeyMaterial(bool a, bool b, bool e, bool i)
			{
				return ComposeText(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ResolveKeyMaterialB(bool a, bool b, bool e, bool i)
			{
				return ComposeAlternateText(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ResolveKeyMaterialC(bool a, bool b, bool e, bool i)
			{
				return BuildStatusDetail(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object DecodeTextCoreA(bool a, bool b, bool e, bool i)
			{
				return ComputeMd5Hex(a, b, e, i);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object DecodeTextCoreB(bool a, bool b, bool e, bool i)
			{
				return ComputeMd5Checksum(a, b, e, i);
			}

			// the text's SHA-256 digest
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object EncodeText(object a)
			{
				return ComputeHashBytes(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void PrepareDigest()
			{
				Crc32Engine.ProcessPolynomial();
			}

			// the text's CRC-32
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object EncodeTextAlt(object a)
			{
				return Crc32Engine.ComputeHash2(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AppendText(object a, object b)
			{
				return string.Concat((string)a, (string)b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object SubstringOf(object a, int b, int e)
			{
				return ((string)a).Substring(b, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object JoinParts(object a)
			{
				return string.Concat((string[])a);
			}
		}
	}
}
