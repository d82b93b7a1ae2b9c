using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		// The INI document: sections of keys, values and comments, read through IniReader
		// and written through IniWriter.
		internal sealed partial class IniDocument
		{
			private object sections;

			private object initialComments;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniDocument()
			{
				sections = new SectionCollection();
				initialComments = new ArrayList();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniDocument(Stream a)
				: this()
			{
				Load(new IniReader(new StreamReader(a)));
			}

			public SectionCollection Sections
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return (SectionCollection)sections;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void Load(IniReader a)
			{
				IniSection section = null;
				SetOpenState(a, false);
				try
				{
					while (IsReady(a))
					{
						switch (ReadSinkKind(a))
						{
							case CellKind.Comment:
								if (section == null)
								{
									AddToList(initialComments, ReadSuffix(a));
								}
								else
								{
									WritePath(section, ReadSuffix(a));
								}
								break;
							case CellKind.Section:
								if (FindItem(sections, ReadLabel(a)) != null)
								{
									AppendItem(sections, ReadLabel(a));
								}
								section = new IniSection((string)ReadLabel(a), (string)ReadSuffix(a));
								AppendNode(sections, section);
								break;
							case CellKind.Key:
								if (section == null)
								{
									throw new ParseException(a, Resources2.StringTable.GetString(12290));
								}
								if (section.GetValue((string)ReadLabel(a)) == null)
								{
									SetTriple(section, ReadLabel(a), ReadBody(a), ReadSuffix(a));
								}
								break;
						}
					}
				}
				finally
				{
					ResetSink(a);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Save(TextWriter a)
			{
				IniWriter writer = new IniWriter(a);
				WriteTo(writer);
				writer.Flush2();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Save(string a)
			{
				IniWriter writer = new IniWriter(new StreamWriter(a));
				WriteTo(writer);
				ResetPairs(writer);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void WriteTo(IniWriter a)
			{
				foreach (string comment in (ArrayList)initialComments)
				{
					a.WriteField(comment);
				}
				for (int j = 0; j < GetListCount(sections); j++)
				{
					object record = GetItemAt(sections, j);
					AddPair(a, GetNodeValue(record), GetNodeAlternate(record));
					for (int i = 0; i < GetSize(record); i++)
					{
						object column = GetIndexedItem(record, i);
						switch (ReadKind(column))
						{
							case CellKind.Key:
								AddTriple(a, ReadKey(column), ReadValue(column), ReadComment(column));
								break;
							case CellKind.Comment:
								a.WriteField((string)ReadComment(column));
								break;
						}
					}
				}
			}
		}

		internal partial class SectionCollection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Add(IniSection a)
			{
				Add2(a);
			}
		}

		internal sealed partial class IniSection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Add(string key, string value, string comment)
			{
				Add3(key, value, comment);
			}
		}

		internal partial class IniReader
		{
			private char[] assignmentChars;

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsAssignmentChar(int a)
			{
				return IsSeparator(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsEndOfLine(int a)
			{
				return IsLineEnd(a);
			}
		}

		internal sealed partial class ParseException
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParseException(IniReader a, string b)
				: base(b)
			{
				Fail();
				source = a;
				detailText = b;
			}
		}
	}
}
