/*
 * Gives the INI document code static helpers that take plain object arguments, cast each one to a
 * concrete type such as SectionCollection, IniSection, IniEntry, IniWriter, IniReader, TextWriter
 * or ArrayList, and make exactly one call on it. Callers can therefore pass state around untyped,
 * and type checks happen at the cast. ParseException reports line number and position by asking
 * its source reader, both in Message and when serialized, and falls back to zero or the bare
 * message when it has no source. IniEntry holds one parsed entry's kind, key, value and comment,
 * and IniReader exposes the reader's position, current token parts and flags through getter and
 * setter pairs.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal sealed partial class IniDocument
		{
			/// <summary>
			/// Every helper below carries NoInlining and casts its object argument directly. An
			/// argument of the wrong type fails with InvalidCastException inside the helper, and a
			/// null target fails with NullReferenceException on the call.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void DisposeObject(object target)
			{
				((IDisposable)target).Dispose();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetItemAt(object collection, int index)
			{
				// Uses the collection's integer indexer, so an out-of-range index is handled by
				// that indexer; FindItem below uses the string indexer instead.
				return ((SectionCollection)collection)[index];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetNodeValue(object record)
			{
				// Returns the section's Name() result, while GetNodeAlternate returns its
				// Prefix(); both read the same IniSection.
				return ((IniSection)record).Name();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetNodeAlternate(object record)
			{
				return ((IniSection)record).Prefix();
			}

			/// <summary>
			/// Key and value are cast to string, which lets null through, so a null key or value
			/// reaches WriteEntry unchanged; AddTriple does the same with three strings for
			/// WriteFullEntry.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddPair(object builder, object key, object value)
			{
				((IniWriter)builder).WriteEntry((string)key, (string)value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetIndexedItem(object record, int index)
			{
				// The index is passed on unchecked, so the section's ColumnAt decides what an
				// out-of-range index does.
				return ((IniSection)record).ColumnAt(index);
			}

			/// <summary>
			/// These four column readers return the IniEntry getters, which hand back the fields
			/// set by its constructor or setters.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static CellKind ReadKind(object column)
			{
				return ((IniEntry)column).GetKind();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadKey(object column)
			{
				return ((IniEntry)column).GetKey();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadValue(object column)
			{
				return ((IniEntry)column).GetValue();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadComment(object column)
			{
				return ((IniEntry)column).GetComment();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddTriple(object builder, object first, object second, object third)
			{
				((IniWriter)builder).WriteFullEntry((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetSize(object record)
			{
				// Reads the section's Count2(), whereas GetListCount reads the Count of a whole
				// SectionCollection.
				return ((IniSection)record).Count2();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int GetListCount(object collection)
			{
				return ((SectionCollection)collection).Count;
			}

			/// <summary>
			/// Calls the writer's Dispose2 rather than IDisposable.Dispose, while CloseWriter
			/// closes a plain TextWriter.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ResetPairs(object builder)
			{
				((IniWriter)builder).Dispose2();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CloseWriter(object writer)
			{
				((TextWriter)writer).Close();
			}

			/// <summary>
			/// The tokenizer setters here forward one value to the IniReader; SetIsOpen and
			/// SetIsLocked store it straight into the reader's fields.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetOpenState(object tokenizer, bool value)
			{
				((IniReader)tokenizer).SetIsOpen(value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static CellKind ReadSinkKind(object tokenizer)
			{
				return ((IniReader)tokenizer).GetKind();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadSuffix(object tokenizer)
			{
				// May return null, because the reader returns null whenever it has no suffix.
				return ((IniReader)tokenizer).GetSuffix();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int AddToList(object list, object item)
			{
				// Returns the index ArrayList.Add gave the new item, for example 0 for the first
				// item added to an empty list.
				return ((ArrayList)list).Add(item);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WritePath(object record, object value)
			{
				((IniSection)record).BuildKeys((string)value);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadLabel(object tokenizer)
			{
				return ((IniReader)tokenizer).GetLabel();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object FindItem(object collection, object name)
			{
				// Looks the section up by name through the collection's string indexer; that
				// indexer decides what a missing name yields.
				return ((SectionCollection)collection)[(string)name];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AppendItem(object collection, object name)
			{
				((SectionCollection)collection).Remove2((string)name);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AppendNode(object collection, object record)
			{
				((SectionCollection)collection).Add2((IniSection)record);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object ReadBody(object tokenizer)
			{
				return ((IniReader)tokenizer).GetBody();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetTriple(object record, object first, object second, object third)
			{
				((IniSection)record).Add3((string)first, (string)second, (string)third);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsReady(object tokenizer)
			{
				return ((IniReader)tokenizer).ReadKeyValue();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ResetSink(object tokenizer)
			{
				((IniReader)tokenizer).CloseReader();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetEnabled(object tokenizer, bool value)
			{
				((IniReader)tokenizer).SetEndOfLine(value);
			}

			/// <summary>
			/// The array is cast to char[], so a null array passes through to SetAssignmentChars
			/// unchanged.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void WriteChars(object tokenizer, object chars)
			{
				((IniReader)tokenizer).SetAssignmentChars((char[])chars);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetLocked(object tokenizer, bool value)
			{
				((IniReader)tokenizer).SetIsLocked(value);
			}
		}

		[Serializable]
		internal sealed partial class ParseException : SystemException
		{
			/// <summary>
			/// Reader that raised the error; while it is null, line number and position read as 0
			/// and Message is the plain base message.
			/// </summary>
			private object source;
			/// <summary>
			/// Holds the message for the string constructor, a resource-table string for the
			/// parameterless one, and stays empty for the other constructors.
			/// </summary>
			private object detailText = "";

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetLinePosition()
			{
				// The position is read from the reader at the time it is asked, not captured when
				// the exception was built, so it follows the reader if the reader keeps moving.
				if (source != null)
				{
					return LinePositionOf(source);
				}
				return 0;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetLineNumber()
			{
				if (source != null)
				{
					return LineNumberOf(source);
				}
				return 0;
			}

			public override string Message
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					if (source == null)
					{
						return base.Message;
					}
					return (string)FormatWith(InvariantCulture(), Resources2.StringTable.GetString(12412), new object[] { base.Message, GetLineNumber(), GetLinePosition() });
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParseException()
			{
				// Each constructor first calls Fail, which only runs the runtime initializer; this
				// one then replaces the empty detail text with a resource string.
				Fail();
				detailText = Resources2.StringTable.GetString(12478);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParseException(string message, Exception innerException)
				: base(message, innerException)
			{
				Fail();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ParseException(string message)
				: base(message)
			{
				Fail();
				// Keeps the caller's message as detail text as well as passing it to the base
				// constructor.
				detailText = message;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected ParseException(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
				Fail();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				base.GetObjectData(info, context);
				// Line data is added only when a source exists, as two integer values named by
				// resource strings; without a source only the base exception data is written.
				if (source != null)
				{
					AddIntValue(info, Resources2.StringTable.GetString(12524), LineNumberOf(source));
					AddIntValue(info, Resources2.StringTable.GetString(12548), LinePositionOf(source));
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int LinePositionOf(object tokenizer)
			{
				return ((IniReader)tokenizer).GetLinePosition();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int LineNumberOf(object tokenizer)
			{
				return ((IniReader)tokenizer).GetLineNumber();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object InvariantCulture()
			{
				return CultureInfo.InvariantCulture;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object FormatWith(object provider, object format, object args)
			{
				// string.Format throws FormatException if the format refers to a placeholder
				// beyond the three supplied arguments.
				return string.Format((IFormatProvider)provider, (string)format, (object[])args);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void Fail()
			{
				// Contains no throw of its own; it only calls the runtime initializer's
				// EnsureInitialized.
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void AddIntValue(object info, object name, int value)
			{
				((SerializationInfo)info).AddValue((string)name, value);
			}
		}

		/// <summary>
		/// Holds one parsed entry; the key is private with no setter, so only the constructor fixes
		/// it, while kind, value and comment can change afterwards.
		/// </summary>
		internal class IniEntry
		{
			private CellKind kind;
			/// <summary>
			/// Stored as object but only ever assigned strings, so the string casts in the getters
			/// succeed, and a null stays null.
			/// </summary>
			private object key;
			private object value;
			private object comment;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public CellKind GetKind()
			{
				return kind;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetKind(CellKind value)
			{
				kind = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetValue()
			{
				return (string)value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetValue(string value)
			{
				this.value = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetKey()
			{
				return (string)key;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetComment()
			{
				return (string)comment;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetComment(string value)
			{
				comment = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal IniEntry(string key, string value, CellKind kind, string comment)
			{
				// Runs the runtime initializer before any field is set.
				EnsureInitialized();
				this.key = key;
				this.value = value;
				this.kind = kind;
				this.comment = comment;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void EnsureInitialized()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}
		}

		internal partial class IniReader : IDisposable
		{
			/// <summary>
			/// Current line and column, returned by GetLineNumber and GetLinePosition and read by
			/// ParseException when it reports an error.
			/// </summary>
			private int lineNumber;
			private int columnNumber;
			private CellKind cellKind;
			private object reader;
			private bool isOpen;
			private object label;
			private object body;
			/// <summary>
			/// Builder whose text GetSuffix returns, but only while hasSuffix is true.
			/// </summary>
			private object lineBuilder;
			private ReadMode mode;
			private bool hasSuffix;
			private bool disposed;
			private bool isLocked;
			private bool endOfLine;
			private object delimiterChars;
			private object trimChars;

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetLabel()
			{
				// Calls ToString on label, so it throws NullReferenceException if label was never
				// set; GetBody behaves the same way for body.
				return label.ToString();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetBody()
			{
				return body.ToString();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public CellKind GetKind()
			{
				return cellKind;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public string GetSuffix()
			{
				// Without a suffix this returns null, and whatever the builder holds is ignored.
				if (!hasSuffix)
				{
					return null;
				}
				return lineBuilder.ToString();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetLineNumber()
			{
				return lineNumber;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public int GetLinePosition()
			{
				// The column number is what the rest of the code calls the line position.
				return columnNumber;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public bool GetIsOpen()
			{
				return isOpen;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetIsOpen(bool value)
			{
				// Stores the flag directly with no check against the reader's other state.
				isOpen = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public ReadMode GetMode()
			{
				return mode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public bool GetIsLocked()
			{
				return isLocked;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public void SetIsLocked(bool value)
			{
				isLocked = value;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public bool GetIsHidden()
			{
				return endOfLine;
			}
		}
	}
}
