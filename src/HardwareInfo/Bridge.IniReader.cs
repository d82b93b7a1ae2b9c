/*
 * Reads INI-style text one entry per call from a file path or an existing TextReader. ReadKeyValue
 * marks the reader as reading and calls ParseKeyValue, which peeks one character, clears the
 * shared label, body and lineBuilder buffers, and dispatches on that character: a ';' comment, end
 * of input, whitespace, a newline, '[' or a key. ReadRecord and AdvanceToNext call ReadKeyValue in
 * a loop and stop according to the cellKind the last call left behind. Because the buffers are
 * cleared at the start of every parse, callers must read an entry's results before the next call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal partial class IniReader : IDisposable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetEndOfLine(bool a)
			{
				this.endOfLine = a;
			}

			/// <summary>
			/// Opens the file at path a. Both constructors set line and column counters to 1, ';'
			/// as the comment delimiter and '=' as the assignment character.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniReader(string a)
			{
				this.lineNumber = 1;
				this.columnNumber = 1;
				this.cellKind = CellKind.Comment;
				this.label = new StringBuilder();
				this.body = new StringBuilder();
				this.lineBuilder = new StringBuilder();
				this.mode = ReadMode.Initial;
				this.endOfLine = true;
				this.delimiterChars = new char[]
				{
					';'
				};
				this.assignmentChars = new char[]
				{
					'='
				};
				this.reader = new StreamReader(a);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IniReader(TextReader a)
			{
				this.lineNumber = 1;
				this.columnNumber = 1;
				this.cellKind = CellKind.Comment;
				this.label = new StringBuilder();
				this.body = new StringBuilder();
				this.lineBuilder = new StringBuilder();
				this.mode = ReadMode.Initial;
				this.endOfLine = true;
				this.delimiterChars = new char[]
				{
					';'
				};
				this.assignmentChars = new char[]
				{
					'='
				};
				this.reader = a;
			}

			/// <summary>
			/// Returns false only when ParseKeyValue reaches end of input; a key with no assignment
			/// character throws ParseException instead.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ReadKeyValue()
			{
				bool result = false;
				this.mode = ReadMode.Reading;
				result = this.ParseKeyValue();
				return result;
			}

			/// <summary>
			/// Stops after a section entry or at end of input. For example, input of key, key,
			/// section takes three calls and returns true with cellKind Section.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool ReadRecord()
			{
				bool result;
				do
				{
					result = this.ReadKeyValue();
				}
				while (this.cellKind != CellKind.Section && result);
				return result;
			}

			/// <summary>
			/// Skips comments and blank lines. Returns true on a key, and false on a section or at
			/// end of input.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool AdvanceToNext()
			{
				bool result;
				for (;;)
				{
					result = this.ReadKeyValue();
					if (this.cellKind == CellKind.Section)
					{
						return false;
					}
					if (this.cellKind == CellKind.Key || !result)
					{
						return result;
					}
				}
			}

			/// <summary>
			/// Clears the buffers before the mode becomes Closed, so no stale entry data can be
			/// read afterwards.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public void CloseReader()
			{
				this.FlushBuffers();
				this.mode = ReadMode.Closed;
				if (this.reader != null)
				{
					((TextReader)this.reader).Close();
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Dispose()
			{
				this.Dispose(true);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public char[] GetTrimChars()
			{
				return new char[0];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetTrimChars(char[] a)
			{
			}

			/// <summary>
			/// Returns a copy, so callers cannot change the internal array.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public char[] GetAssignmentChars()
			{
				char[] array = new char[this.assignmentChars.Length];
				Array.Copy(this.assignmentChars, 0, array, 0, this.assignmentChars.Length);
				return array;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void SetAssignmentChars(char[] a)
			{
				// An empty array is rejected because ReadKey's error message reads
				// assignmentChars[0].
				if (a.Length < 1)
				{
					throw new ArgumentException(Resources2.StringTable.GetString(12576));
				}
				this.assignmentChars = a;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected virtual void Dispose(bool a)
			{
				// The disposed flag makes repeated calls do nothing.
				if (!this.disposed)
				{
					((TextReader)this.reader).Close();
					this.disposed = true;
					if (a)
					{
						GC.SuppressFinalize(this);
					}
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void FlushBuffers()
			{
				((StringBuilder)this.label).Remove(0, ((StringBuilder)this.label).Length);
				((StringBuilder)this.body).Remove(0, ((StringBuilder)this.body).Length);
				((StringBuilder)this.lineBuilder).Remove(0, ((StringBuilder)this.lineBuilder).Length);
				// Each parse starts as Comment; only the key branch sets Key.
				this.cellKind = CellKind.Comment;
				this.hasSuffix = false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private bool ParseKeyValue()
			{
				bool result = true;
				// The character is peeked before flushing, so only the comment branch consumes it
				// here.
				int num = this.PeekChar();
				this.FlushBuffers();
				if (this.IsDelimiter(num))
				{
					this.cellKind = CellKind.Comment;
					this.ReadChar();
					this.ReadValue();
					return result;
				}
				switch (num)
				{
				case -1:
					this.mode = ReadMode.EndOfFile;
					result = false;
					break;
				// Whitespace is skipped and the next character is dispatched again. For example, "
				// k=1" skips two spaces, then reaches ReadKey.
				case '\t':
				case '\r':
				case ' ':
					this.SkipWhitespace();
					result = this.ParseKeyValue();
					break;
				// A blank line consumes the newline and returns true with empty buffers and
				// cellKind Comment.
				case '\n':
					this.ReadChar();
					break;
				case '[':
					this.ReadEscapedValue();
					break;
				default:
					this.ReadKey();
					break;
				}
				return result;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadValue()
			{
				this.SkipWhitespace();
				this.hasSuffix = true;
				int num = this.ReadChar();
				while (!this.IsEndOfLine(num))
				{
					((StringBuilder)this.lineBuilder).Append((char)num);
					num = this.ReadChar();
				}
				// Drops trailing whitespace from the comment text.
				this.ResetBuilder((StringBuilder)this.lineBuilder);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ResetBuilder(StringBuilder a)
			{
				// TrimEnd(null) trims white-space characters, so "abc  " becomes "abc".
				string strA = a.ToString();
				a.Remove(0, a.Length);
				a.Append(strA.TrimEnd(null));
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			private void ReadKey()
			{
				this.cellKind = CellKind.Key;
				int num = this.PeekChar();
				// Accumulates key characters up to the assignment character. If end of line comes
				// first, ParseException is thrown. For "name=x", label becomes "name" and the '='
				// is consumed afterwards.
				while (!this.IsAssignmentChar(num))
				{
					if (this.IsEndOfLine(num))
					{
						throw new ParseException(this, string.Format(Resources2.StringTable.GetString(12648), this.assignmentChars[0]));
					}
					((StringBuilder)this.label).Append((char)this.ReadChar());
					num = this.PeekChar();
				}
				this.ReadChar();
				this.ReadField();
				this.ReadRecord2();
				// Trims the key, so "name =x" yields "name".
				this.ResetBuilder((StringBuilder)this.label);
			}
		}
	}
}
