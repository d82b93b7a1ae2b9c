/*
 * Reads INI-style text from a TextReader one character at a time and keeps parsed key entries in
 * an ordered per-section table. ReadField gathers a possibly quoted value into a shared body
 * builder, ReadEscapedValue collects a bracketed section name into a label builder, and
 * ReadRecord2 skips to a delimiter before reading or discarding the rest of the line. Characters
 * are consumed only through ReadChar, which keeps the line and column counters in step, while
 * PeekChar looks ahead without consuming. IniSection stores entries by key in insertion order and
 * updates an existing key in place instead of adding a second one.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Runtime.CompilerServices;
namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal partial class IniReader : IDisposable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadField()
			{
				// When flag 304 is not set, the method returns without consuming anything, so the
				// stream position is unchanged.
				if (!Resources2.StringTable.IsFlagSet(304))
				{
					return;
				}
				// count tallies non-whitespace characters including the current one, so a quote
				// starts quoting only as the first non-blank character: in "ab" the first quote
				// has count 1 and sets quoted, and the second ends the field; in a"b the quote has
				// count 2 and ends the field at once.
				bool quoted = false;
				int count = 0;
				SkipWhitespace();
				while (true)
				{
					int c = PeekChar();
					if (!IsWhitespace(c))
					{
						count++;
					}
					if (c == '"')
					{
						ReadChar();
						if (!quoted && count == 1)
						{
							quoted = true;
							continue;
						}
						break;
					}
					// An unquoted newline or end of stream inside quotes raises ParseException,
					// passing this reader so its position can be reported.
					if (quoted && IsLineEnd(c))
					{
						throw new ParseException(this, Resources2.StringTable.GetString(12720));
					}
					// With isLocked, a backslash followed only by spaces, tabs or CR and then a
					// newline is a continuation: the backslash, the blanks and the newline are all
					// dropped. Otherwise the backslash and any spaces or tabs read after it go
					// into body literally, with CR dropped, e.g. a\ b yields a, then "\ ", then b.
					if (isLocked && c == '\\')
					{
						StringBuilder pending = new StringBuilder();
						AppendChar(pending, (char)ReadChar());
						bool continued = false;
						while (true)
						{
							int next = PeekChar();
							if (next == '\n')
							{
								ReadChar();
								continued = true;
								break;
							}
							if (!IsWhitespace(next))
							{
								break;
							}
							if (next == '\r')
							{
								ReadChar();
							}
							else
							{
								AppendChar(pending, (char)ReadChar());
							}
						}
						if (continued)
						{
							continue;
						}
						AppendString(body, pending.ToString());
						continue;
					}
					// Delimiter characters end the field only when endOfLine is set; otherwise
					// they are kept as text.
					if (endOfLine && IsDelimiter(c))
					{
						break;
					}
					// The newline or end of stream is only peeked, not consumed, so the caller
					// still sees the line end.
					if (IsLineEnd(c))
					{
						break;
					}
					AppendChar(body, (char)ReadChar());
				}
				if (!quoted)
				{
					ResetBuilder((StringBuilder)body);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadEscapedValue()
			{
				// The first character is discarded without being checked, so the reader must be
				// positioned on the section's opening character.
				cellKind = CellKind.Section;
				ReadChar();
				int c = PeekChar();
				// A line end before the closing bracket throws; the bracket itself and anything
				// after it on the line are consumed by ReadToLineEnd.
				while (c != ']')
				{
					if (IsLineEnd(c))
					{
						throw new ParseException(this, Resources2.StringTable.GetString(12776));
					}
					AppendChar(label, (char)ReadChar());
					c = PeekChar();
				}
				ReadToLineEnd();
				ResetBuilder((StringBuilder)label);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadRecord2()
			{
				// Once a delimiter is found, the rest of the line is discarded when isOpen is set
				// and read by ReadValue otherwise; a line with no delimiter is consumed up to and
				// including its line end, and nothing is read.
				int c = ReadChar();
				while (!IsLineEnd(c))
				{
					if (IsDelimiter(c))
					{
						if (isOpen)
						{
							ReadToLineEnd();
						}
						else
						{
							ReadValue();
						}
						return;
					}
					c = ReadChar();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadToLineEnd()
			{
				int c;
				// At least one character is always consumed; the loop stops after the newline, or
				// at end of stream, where Read keeps returning -1.
				do
				{
					c = ReadChar();
				}
				while (!IsLineEnd(c));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private int ReadChar()
			{
				// A newline advances the line and resets the column to 1, while anything else, -1
				// included, advances the column; reading "ab\n" from column 1 reaches column 3,
				// then the next line at column 1.
				int c = ReadNext(reader);
				if (c == '\n')
				{
					lineNumber++;
					columnNumber = 1;
				}
				else
				{
					columnNumber++;
				}
				return c;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private int PeekChar()
			{
				return PeekNext(reader);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsDelimiter(int a)
			{
				return ContainsChar((char[])delimiterChars, a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsSeparator(int a)
			{
				return ContainsChar(assignmentChars, a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool ContainsChar(char[] a, int b)
			{
				for (int i = 0; i < a.Length; i++)
				{
					if (b == a[i])
					{
						return true;
					}
				}
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsWhitespace(int a)
			{
				// '\n' also counts as whitespace, which is why SkipWhitespace also checks
				// IsLineEnd: it stops at a newline instead of crossing into the next line.
				if (a == ' ' || a == '\t' || a == '\r')
				{
					return true;
				}
				return a == '\n';
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void SkipWhitespace()
			{
				while (IsWhitespace(PeekChar()) && !IsLineEnd(PeekChar()))
				{
					ReadChar();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool IsLineEnd(int a)
			{
				// 10 is '\n' and -1 is TextReader's end-of-stream value; '\r' is not a line end,
				// so a CRLF line ends at its LF.
				if (a != 10)
				{
					return a == -1;
				}
				return true;
			}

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
			internal static void InitializeRuntime()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			/// <summary>
			/// Each static helper from here down casts its object arguments to the concrete type
			/// and forwards to one library call, so an argument of the wrong type throws
			/// InvalidCastException.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseReader(object P_0)
			{
				((TextReader)P_0).Close();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeInstance(object P_0, bool P_1)
			{
				((IniReader)P_0).Dispose(P_1);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CopyArray(object P_0, int P_1, object P_2, int P_3, int P_4)
			{
				Array.Copy((Array)P_0, P_1, (Array)P_2, P_3, P_4);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SuppressFinalization(object P_0)
			{
				GC.SuppressFinalize(P_0);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RunFinalizer(object P_0)
			{
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int BuilderLength(object P_0)
			{
				return ((StringBuilder)P_0).Length;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object RemoveFromBuilder(object P_0, int P_1, int P_2)
			{
				return ((StringBuilder)P_0).Remove(P_1, P_2);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AppendChar(object P_0, char P_1)
			{
				return ((StringBuilder)P_0).Append(P_1);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object TrimEndChars(object P_0, object P_1)
			{
				return ((string)P_0).TrimEnd((char[])P_1);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object AppendString(object P_0, object P_1)
			{
				return ((StringBuilder)P_0).Append((string)P_1);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object FormatText(object P_0, object P_1)
			{
				return string.Format((string)P_0, P_1);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ReadNext(object P_0)
			{
				return ((TextReader)P_0).Read();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int PeekNext(object P_0)
			{
				return ((TextReader)P_0).Peek();
			}
		}

		internal sealed partial class IniSection
		{
			/// <summary>
			/// Entries are kept by key in insertion order, which is what lets ColumnAt and GetNames
			/// walk them by position.
			/// </summary>
			private object columns = new OrderedTable();

			private object name = "";

			private object prefix;

			private int index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniSection(string name, string prefix)
			{
				Warmup();
				this.name = name;
				this.prefix = prefix;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniSection(string name)
				: this(name, (string)null)
			{
				// Warmup runs in the chained two-argument constructor and again here.
				Warmup();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string Name()
			{
				return (string)name;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string Prefix()
			{
				return (string)prefix;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int Count2()
			{
				return GetCount(columns);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public string GetValue(string key)
			{
				// A missing key yields null; a present key is looked up twice, once by Contains2
				// and once by GetItem.
				string result = null;
				if (Contains2(key))
				{
					IniEntry column = (IniEntry)GetItem(columns, key);
					result = (string)GetEntryValue(column);
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniEntry ColumnAt(int index)
			{
				return (IniEntry)GetEntryAt(columns, index);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public string[] GetNames()
			{
				// Only entries of kind Key are returned, in table order; entries of any other kind
				// are skipped.
				ArrayList arrayList = new ArrayList();
				for (int i = 0; i < GetCount(columns); i++)
				{
					IniEntry column = (IniEntry)GetEntryAt(columns, i);
					if (GetEntryKind(column) == CellKind.Key)
					{
						AddToList(arrayList, GetEntryKey(column));
					}
				}
				string[] array = new string[GetListCount(arrayList)];
				CopyListTo(arrayList, array, 0);
				return array;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool Contains2(string key)
			{
				// A key counts as present only when the lookup returns a non-null entry.
				return GetItem(columns, key) != null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Add3(string key, string value, string comment)
			{
				IniEntry column = null;
				// An existing key keeps its position and has its value and comment overwritten;
				// for example, Add3("a","1",c) followed by Add3("a","2",null) leaves one entry a
				// with value 2 and a null comment.
				if (Contains2(key))
				{
					column = (IniEntry)GetItem(columns, key);
					SetEntryValue(column, value);
					SetEntryComment(column, comment);
				}
				else
				{
					column = new IniEntry(key, value, CellKind.Key, comment);
					AddToTable(columns, key, column);
				}
			}
		}
	}
}
