/*
 * Keeps INI-style sections and their entries in ordered tables and writes them out as text lines.
 * IniSection holds entries in the OrderedTable `columns`, keyed by name: StoreEntry updates an
 * existing entry or adds a new value entry, and BuildKeys adds comment entries under keys made
 * from a string-table prefix plus a running counter. SectionCollection wraps another OrderedTable
 * keyed by section name and offers lookup by position and by name, copying and enumeration.
 * IniWriter wraps a TextWriter and builds each line from string-table fragments, configured
 * separator characters and helper-formatted values, moving its state to Writing on section and
 * entry writes and to Closed on Dispose2.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        internal sealed partial class IniSection
        {
            /// <summary>
            /// Keeps one entry per key. For a known key it overwrites the value and resets the
            /// comment to this section's `prefix` field, then returns early so no second entry is
            /// added. For a new key it adds a Value-kind entry with a null comment.
            /// </summary>
            public void StoreEntry(string a, string b)
            {
                IniEntry columnDefinition = null;
                if (Contains2(a))
                {
                    columnDefinition = (IniEntry)GetItem(columns, a);
                    SetEntryValue(columnDefinition, b);
                    // The comment comes from the section's `prefix` field, not from the caller, so
                    // every update replaces whatever comment the entry had.
                    SetEntryComment(columnDefinition, prefix);
                    return;
                }
                columnDefinition = new IniEntry(a, b, CellKind.Value, null);
                AddToTable(columns, a, columnDefinition);
            }

            /// <summary>
            /// Generates a unique key by joining a string-table prefix with the current `index`, so
            /// with `index` at 3 the key is that prefix followed by "3". It stores a Comment-kind
            /// entry with a null value and `a` as its text. The increment afterwards gives the next
            /// call the key ending in 4; without it, repeated calls would reuse the same key.
            /// </summary>
            public void BuildKeys(string a)
            {
                string text = (string)ConcatStrings(Resources2.StringTable.GetString(12828), index);
                IniEntry columnDefinition = new IniEntry(text, null, CellKind.Comment, a);
                AddToTable(columns, text, columnDefinition);
                index++;
            }

            public void BuildDefaultKeys()
            {
                // Adds a comment entry whose text is null, still using up one counter value.
                BuildKeys(null);
            }

            /// <summary>
            /// Removing a key that is absent does nothing, so callers need not check first.
            /// </summary>
            public void RemoveEntry(string a)
            {
                if (Contains2(a))
                {
                    RemoveFromTable(columns, a);
                }
            }

            internal static void Warmup()
            {
                RuntimeSupport.Initializer.EnsureInitialized();
            }

            /// <summary>
            /// These helpers cast an object-typed argument to OrderedTable, IniEntry or ArrayList
            /// and forward one call, so a wrong argument type throws InvalidCastException here.
            /// </summary>
            internal static int GetCount(object a)
            {
                return ((OrderedTable)a).Count;
            }

            internal static object GetItem(object a, object b)
            {
                return ((OrderedTable)a)[b];
            }

            internal static object GetEntryValue(object a)
            {
                return ((IniEntry)a).GetValue();
            }

            internal static object GetEntryAt(object a, int b)
            {
                return ((OrderedTable)a).ValueAt(b);
            }

            internal static CellKind GetEntryKind(object a)
            {
                return ((IniEntry)a).GetKind();
            }

            internal static object GetEntryKey(object a)
            {
                return ((IniEntry)a).GetKey();
            }

            /// <summary>
            /// Returns the index that ArrayList.Add assigns to the new item.
            /// </summary>
            internal static int AddToList(object a, object b)
            {
                return ((ArrayList)a).Add(b);
            }

            internal static int GetListCount(object a)
            {
                return ((ArrayList)a).Count;
            }

            /// <summary>
            /// Copies the list into `b` starting at index `e` in the target array.
            /// </summary>
            internal static void CopyListTo(object a, object b, int e)
            {
                ((ArrayList)a).CopyTo((Array)b, e);
            }

            internal static void SetEntryValue(object a, object b)
            {
                ((IniEntry)a).SetValue((string)b);
            }

            internal static void SetEntryComment(object a, object b)
            {
                ((IniEntry)a).SetComment((string)b);
            }

            internal static void AddToTable(object a, object b, object e)
            {
                ((OrderedTable)a).Add(b, e);
            }

            /// <summary>
            /// Uses the object overload of string.Concat, so an int such as `index` becomes text
            /// and a null argument counts as an empty string.
            /// </summary>
            internal static object ConcatStrings(object a, object b)
            {
                return string.Concat(a, b);
            }

            internal static void RemoveFromTable(object a, object b)
            {
                ((OrderedTable)a).Remove(b);
            }
        }

        internal partial class SectionCollection : ICollection, IEnumerable
        {
            public IniSection this[int a]
            {
                get
                {
                    // Looks up by insertion position through ValueAt, not by key.
                    return (IniSection)GetItemAt(innerTable, a);
                }
            }

            public IniSection this[string a]
            {
                get
                {
                    return (IniSection)GetItemByKey(innerTable, a);
                }
            }

            /// <summary>
            /// Throws ArgumentException when ContainsSection reports a match. Otherwise it stores
            /// the section under the name returned by its Name().
            /// </summary>
            public void Add2(IniSection a)
            {
                if (ContainsSection(innerTable, a))
                {
                    throw new ArgumentException(Resources2.StringTable.GetString(12848));
                }
                AddSection(innerTable, GetSectionName(a), a);
            }

            /// <summary>
            /// Removes by section name.
            /// </summary>
            public void Remove2(string a)
            {
                RemoveSection(innerTable, a);
            }

            public void CopyTo(Array a, int b)
            {
                CopySectionsTo(innerTable, a, b);
            }

            /// <summary>
            /// Goes through the ICollection interface's CopyTo and, unlike CopyTo, takes a typed
            /// IniSection array.
            /// </summary>
            public void CopyEntries(IniSection[] a, int b)
            {
                CopyCollectionTo(innerTable, a, b);
            }

            public IEnumerator GetEnumerator()
            {
                // Uses the table's GetEnumerator2, cast to IEnumerator.
                return (IEnumerator)GetTableEnumerator(innerTable);
            }

            public int Count
            {
                get
                {
                    return GetSectionCount(innerTable);
                }
            }

            public object SyncRoot
            {
                get
                {
                    return GetSyncRoot(innerTable);
                }
            }

            public bool IsSynchronized
            {
                get
                {
                    return GetIsSynchronized(innerTable);
                }
            }

            public SectionCollection()
            {
                // Runs the shared initializer before the backing table is created.
                EnsureInitialized();
                innerTable = new OrderedTable();
            }

            internal static object GetItemAt(object a, int b)
            {
                return ((OrderedTable)a).ValueAt(b);
            }

            internal static object GetItemByKey(object a, object b)
            {
                return ((OrderedTable)a)[b];
            }

            internal static int GetSectionCount(object a)
            {
                return ((OrderedTable)a).Count;
            }

            internal static object GetSyncRoot(object a)
            {
                return ((OrderedTable)a).SyncRoot;
            }

            internal static bool GetIsSynchronized(object a)
            {
                return ((OrderedTable)a).IsSynchronized;
            }

            internal static bool ContainsSection(object a, object b)
            {
                return ((OrderedTable)a).Contains(b);
            }

            internal static object GetSectionName(object a)
            {
                return ((IniSection)a).Name();
            }

            internal static void AddSection(object a, object b, object e)
            {
                ((OrderedTable)a).Add(b, e);
            }

            internal static void RemoveSection(object a, object b)
            {
                ((OrderedTable)a).Remove(b);
            }

            internal static void CopySectionsTo(object a, object b, int e)
            {
                ((OrderedTable)a).CopyTo((Array)b, e);
            }

            internal static void CopyCollectionTo(object a, object b, int e)
            {
                ((ICollection)a).CopyTo((Array)b, e);
            }

            internal static object GetTableEnumerator(object a)
            {
                return ((OrderedTable)a).GetEnumerator2();
            }

            internal static void EnsureInitialized()
            {
                RuntimeSupport.Initializer.EnsureInitialized();
            }

            /// <summary>
            /// Typed as object, so every access goes through the casting helpers below.
            /// </summary>
            private object innerTable;
        }

        internal partial class IniWriter : IDisposable
        {
            public int GetPadWidth()
            {
                return padWidth;
            }

            /// <summary>
            /// Rejects negative widths. The buffer is cleared and then refilled with exactly `a`
            /// spaces, so a width of 4 leaves four spaces. Without the clear, spaces from earlier
            /// calls would pile up.
            /// </summary>
            public void SetPadWidth(int a)
            {
                if (a < 0)
                {
                    throw new ArgumentException(Resources2.StringTable.GetString(12902));
                }
                padWidth = a;
                RemoveFromBuilder(buffer, 0, GetBuilderLength(buffer));
                for (int i = 0; i < a; i++)
                {
                    AppendChar(buffer, ' ');
                }
            }

            public bool GetIsEnabled()
            {
                return isEnabled;
            }

            public void SetIsEnabled(bool a)
            {
                isEnabled = a;
            }

            /// <summary>
            /// Writing after BeginSection or WriteEntry, Closed after Dispose2.
            /// </summary>
            public WriterState GetState()
            {
                return state;
            }

            public char GetSeparator()
            {
                return separator;
            }

            public void SetSeparator(char a)
            {
                separator = a;
            }

            public char GetKeyValueSeparator()
            {
                return keyValueSeparator;
            }

            public void SetKeyValueSeparator(char a)
            {
                keyValueSeparator = a;
            }

            public Stream GetStream()
            {
                return (Stream)stream;
            }

            /// <summary>
            /// Defaults are ';' for the separator and '=' for the key/value separator, and the line
            /// ending comes from the string table. The underlying stream is recorded only when `a`
            /// is a StreamWriter; for other writers GetStream returns null.
            /// </summary>
            public IniWriter(TextWriter a)
            {
                InitializeDiagnostics();
                separator = ';';
                keyValueSeparator = '=';
                lineEnding = Resources2.StringTable.GetString(12960);
                buffer = new StringBuilder();
                baseWriter = a;
                StreamWriter streamWriter = a as StreamWriter;
                if (streamWriter != null)
                {
                    stream = GetBaseStream(streamWriter);
                }
            }

            /// <summary>
            /// Closes the wrapped writer and marks the state Closed so that later BeginSection and
            /// WriteEntry calls are rejected by ThrowIfClosed.
            /// </summary>
            public void Dispose2()
            {
                CloseWriter(baseWriter);
                state = WriterState.Closed;
            }

            public void Flush2()
            {
                FlushWriter(baseWriter);
            }

            public override string ToString()
            {
                // Returns whatever the wrapped writer's ToString gives, such as the accumulated
                // text of a StringWriter.
                return baseWriter.ToString();
            }

            public void BeginSection(string a)
            {
                // The closed check runs before the state change, so a closed writer is not moved
                // back to Writing.
                ThrowIfClosed();
                state = WriterState.Writing;
                // The section name sits between two string-table fragments.
                WriteLine((string)ConcatThree(Resources2.StringTable.GetString(12968), a, Resources2.StringTable.GetString(12974)));
            }

            public void WriteEntry(string a, string b)
            {
                ThrowIfClosed();
                state = WriterState.Writing;
                // Writes a string-table fragment, the name `a`, another fragment, then the text
                // BuildRecord makes from `b`.
                WriteLine((string)ConcatFour(Resources2.StringTable.GetString(12980), a, Resources2.StringTable.GetString(12986), BuildRecord(b)));
            }

            public void WriteKeyValue(string a, string b)
            {
                // Uses ValidateState rather than ThrowIfClosed and leaves `state` unchanged,
                // unlike BeginSection and WriteEntry.
                ValidateState();
                // Joins the key, a fragment, the configurable key/value separator character,
                // another fragment and the value passed through QuoteValue.
                WriteLine((string)ConcatAll(new object[]
                {
                    a,
                    Resources2.StringTable.GetString(12992),
                    keyValueSeparator,
                    Resources2.StringTable.GetString(12998),
                    QuoteValue(b)
                }));
            }

            public void WriteFullEntry(string a, string b, string e)
            {
                ValidateState();
                // Same layout as WriteKeyValue, followed by the text BuildRecord makes from `e`.
                WriteLine((string)ConcatAll(new object[]
                {
                    a,
                    Resources2.StringTable.GetString(13004),
                    keyValueSeparator,
                    Resources2.StringTable.GetString(13010),
                    QuoteValue(b),
                    BuildRecord(e)
                }));
            }

            /// <summary>
            /// Set only through SetPadWidth, which keeps it equal to the number of spaces in
            /// `buffer`.
            /// </summary>
            private int padWidth;

            private bool isEnabled;

            private WriterState state;

            private char separator;

            private char keyValueSeparator;

            /// <summary>
            /// The wrapped TextWriter, stored as object and used through helpers.
            /// </summary>
            private object baseWriter;

            /// <summary>
            /// Filled from the string table in the constructor.
            /// </summary>
            private object lineEnding;

            /// <summary>
            /// A StringBuilder that holds the padding spaces built by SetPadWidth.
            /// </summary>
            private object buffer;

            /// <summary>
            /// Base stream of a wrapped StreamWriter; null for other writers.
            /// </summary>
            private object stream;

            private bool disposed;
        }
    }
}
