using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Resources2
{
	// The engine's string table: one text per offset, read from the embedded StringTable.txt
	// ("offset<TAB>text" lines; \t, \r, \n and \\ escaped) by the runtime initializer.
	internal static class StringTable
	{
		internal const string ResourceName = "Resources2.StringTable.txt";

		private static Dictionary<int, string> texts = new Dictionary<int, string>();

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Load(TextReader reader)
		{
			Dictionary<int, string> table = new Dictionary<int, string>();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				int tab = line.IndexOf('\t');
				if (tab > 0)
				{
					table[int.Parse(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
				}
			}
			texts = table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string Unescape(string a)
		{
			return a.Replace("\\t", "\t").Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\\\", "\\");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetString(int a)
		{
			RuntimeSupport.Initializer.EnsureInitialized();
			string text;
			if (!texts.TryGetValue(a, out text))
			{
				throw new ArgumentOutOfRangeException("a", a, "No text at this offset.");
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsFlagSet(int a)
		{
			return GetString(a) == "1";
		}
	}
}
