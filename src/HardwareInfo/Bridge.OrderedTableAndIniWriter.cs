/*
 * Keeps one set of key/value pairs in two stores at once, a keyed table for lookup and a list of
 * DictionaryEntry items for position and order, and writes line-based INI-style text through a
 * writer that checks its state. In OrderedTable, members that add, replace or remove entries
 * update both keyTable and list, so the two stay in step. Key lookups go to keyTable, while
 * positional access and enumeration go to list. IniWriter sends every line through WriteLine,
 * which adds lineEnding, and then WriteRaw, which puts the buffer contents in front. The static
 * helpers cast their object arguments to StringBuilder, TextWriter, Stream or string before
 * calling the framework method.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.IO;
namespace HardwareInfo
{
  internal sealed partial class Bridge
  {
			internal sealed partial class OrderedTable : IDictionary
			{
				/// <summary>
				/// keyTable answers lookups by key and list holds the same entries in position
				/// order, so any change to one must be mirrored in the other.
				/// </summary>
				private object keyTable;
				private object list;

				public int Count {
					
					get {
						return ListCount(list);
					}
				}
				public bool IsFixedSize	 {
					
					get {
						return false;
					}
				}
				public bool IsReadOnly {
					
					get {
						return false;
					}
				}
				public bool IsSynchronized {
					
					get {
						return false;
					}
				}
				
				/// <summary>
				/// Reads by position from list, so the index follows insertion order; there is no
				/// range check of its own.
				/// </summary>
				public object ValueAt(int index) {
					return ((DictionaryEntry)GetListItem(list, index)).Value;
				}
				
				/// <summary>
				/// Keeps the key at its position and replaces only the value in both stores. With
				/// entries (a,1),(b,2), calling SetValueAt(1,5) leaves list as (a,1),(b,5) and maps
				/// b to 5 in keyTable.
				/// </summary>
				public void SetValueAt(int index, object value) {
					if (index < 0)
						throw new System.ArgumentOutOfRangeException(Resources2.StringTable.GetString(13190));
					if (index >= Count)
						throw new System.ArgumentOutOfRangeException(Resources2.StringTable.GetString(13190));
					DictionaryEntry entry = (DictionaryEntry)GetListItem(list, index);
					var key = entry.Key;
					SetListItem(list, index, new DictionaryEntry(key, value));
					SetTableItem(keyTable, key, value);
				}
				public object this[object key] {
					
					get {
						return GetTableItem(keyTable, key);
					}
					
					// An existing key is updated in place at its current index, so its order is
					// kept; an unknown key goes through Add and is appended at the end.
					set {
						if (TableContains(keyTable, key)) {
							SetTableItem(keyTable, key, value);
							SetListItem(list, IndexOfKey(key), new DictionaryEntry(key, value));
						} else {
							Add(key, value);
						}
					}
				}
				public ICollection Keys {
					
					get {
						// Builds a new ArrayList in list order on each call, so changing the
						// result does not change the table.
						ArrayList temp = new ArrayList();
						for (int i = 0; i < ListCount(list); i++)
							ListAdd(temp, ((DictionaryEntry)GetListItem(list, i)).Key);
						return temp;
					}
				}
				public ICollection Values {
					
					get {
						ArrayList temp = new ArrayList();
						for (int i = 0; i < ListCount(list); i++)
							ListAdd(temp, ((DictionaryEntry)GetListItem(list, i)).Value);
						return temp;
					}
				}
				public object SyncRoot {
					
					get {
						return this;
					}
				}
				
				public void Add(object key, object value) {	
					// The table is written first, so if TableAdd throws, ListAdd never runs and
					// list is left unchanged.
					TableAdd(keyTable, key, value);
					ListAdd(list,  new DictionaryEntry(key, value));
				}
				
				public void Clear() {
					ClearTable(keyTable);
					ClearList(list);
				}
				
				public bool Contains(object key) {
					return TableContains(keyTable, key);
				}
				
				public void CopyTo(System.Array array, int index) {
					// Both copy methods read from keyTable, not from list.
					CopyTableTo(keyTable, array, index);
				}
				public void CopyEntriesTo(DictionaryEntry[] array, int index) {
					CopyTableTo(keyTable, array, index);
				}
				
				public void Insert2(int index, object key, object value) {
					// An index equal to Count is accepted and appends the entry at the end.
					if (index > Count)
						throw new System.ArgumentOutOfRangeException(Resources2.StringTable.GetString(13204));
					TableAdd(keyTable, key, value);
					InsertListItem(list, index, new DictionaryEntry(key, value));
				}
				
				public void Remove(object key) {
					// The key is removed from the table first; a key not found in list leaves list
					// unchanged.
					RemoveTableItem(keyTable, key);
					if (IndexOfKey(key) >= 0)
						RemoveListItemAt(list, IndexOfKey(key));
				}
				
				public void RemoveAt2(int index) {
					if (index >= Count)
						throw new System.ArgumentOutOfRangeException(Resources2.StringTable.GetString(13218));
					// The key at this position has to be read before the list item is removed so
					// the matching table entry can be found.
					RemoveTableItem(keyTable, ((DictionaryEntry)GetListItem(list, index)).Key);
					RemoveListItemAt(list, index);
				}
				
				public IEnumerator GetEnumerator2() {
					return new ListDictionaryEnumerator((ArrayList) list);
				}
				
			    IDictionaryEnumerator IDictionary.GetEnumerator() {
					return new ListDictionaryEnumerator((ArrayList) list);
				}
				
			    IEnumerator IEnumerable.GetEnumerator() {
					return new ListDictionaryEnumerator((ArrayList) list);
				}
				
				/// <summary>
				/// Scans list from the start and compares each stored key with Equals, returning
				/// the first match or -1, so its cost grows with Count.
				/// </summary>
				int IndexOfKey(object key) {
					DictionaryEntry e;
					for (int i = 0; i < ListCount(list); i++)
					{
						e = (DictionaryEntry)GetListItem(list, i);
						if (e.Key.Equals(key))
							return i;
					}
					return -1;
				}
			}
			
			internal partial class IniWriter : IDisposable
			{
					public void WriteBlankLine() {
						ThrowIfClosed();
						// Writing anything moves the writer out of Start into BeforeSection.
						if (state == WriterState.Start)
							state = WriterState.BeforeSection;
						WriteLine("");
					}
					
					public void WriteField(string text) {
						ThrowIfClosed();
						if (state == WriterState.Start)
							state = WriterState.BeforeSection;
						// A null field produces a blank line; otherwise separator, a table string
						// and the text are joined into one line.
						if (text == null)
							WriteLine("");
						else
							WriteLine((string)ConcatObjects(separator, Resources2.StringTable.GetString(13016), text));
					}
					
					public void Dispose() {
						Dispose(true);
					}
					protected virtual void Dispose(bool disposing) {
						// The disposed flag turns repeated calls into no-ops. baseWriter is closed
						// before the stream it writes to, and finalization is suppressed only when
						// disposing is true.
						if (disposed)
							return;
						CloseWriter(baseWriter);
						CloseStream(stream);
						disposed = true;
						if (disposing)
							SuppressFinalization(this);
					}
					
					string QuoteValue(string value) {
						string result;
						// The quotes are added before the sequence is stripped, so the removal
						// also covers the text next to them.
						if (isEnabled)
							result = RemoveSequence((string)ConcatObjects('"', value, '"'));
						else
							result = RemoveSequence(value);
						return result;
					}
					
					void ValidateState() {
						ThrowIfClosed();
						WriterState current = state;
						// Only InSection returns normally; Start and BeforeSection throw because
						// there is no section yet.
						switch (current)
						{
							case WriterState.Start:
							case WriterState.BeforeSection:
								throw new System.InvalidOperationException(Resources2.StringTable.GetString(13022));
							case WriterState.Closed:
								throw new System.InvalidOperationException(Resources2.StringTable.GetString(13084));
							case WriterState.InSection:
								return;
						}
					}
					
					void ThrowIfClosed() {
						if (state == WriterState.Closed)
							throw new System.InvalidOperationException(Resources2.StringTable.GetString(13128));
					}
					
					string BuildRecord(string value) {
						// A null value gives an empty string; otherwise four parts are joined in
						// the fixed order set below.
						if (value == null)
							return "";
						object[] parts = new object[4];
						parts[0] = Resources2.StringTable.GetString(13172);
						parts[1] = separator;
						parts[2] = Resources2.StringTable.GetString(13178);
						parts[3] = value;
						return (string)ConcatAll(parts);
					}
					
					void WriteRaw(string text) {
						// Each write puts the current buffer contents in front of the text, and
						// nothing here clears buffer.
						WriteText(baseWriter, ConcatStrings(buffer.ToString(), text));
					}
					
					void WriteLine(string text) {
						WriteRaw((string)ConcatStrings(text, lineEnding));
					}
					
					string RemoveSequence(string text) {
						return (string)ReplaceText(text, Resources2.StringTable.GetString(13184), "");
					}

					/// <summary>
					/// These helpers take plain objects and cast them, so passing the wrong type
					/// throws InvalidCastException.
					/// </summary>
					internal static int GetBuilderLength(object builder) {
						return ((StringBuilder)builder).Length;
					}

					internal static object RemoveFromBuilder(object builder, int startIndex, int length) {
						return ((StringBuilder)builder).Remove(startIndex, length);
					}

					internal static object AppendChar(object builder, char value) {
						return ((StringBuilder)builder).Append(value);
					}

					internal static bool AlwaysTrue() {
						return true;
					}

					internal static bool AlwaysFalse() {
						return false;
					}

					internal static void InitializeDiagnostics() {
						Bootstrap.StartupHelper.Initialize();
					}

					internal static object GetBaseStream(object writer) {
						return ((StreamWriter)writer).BaseStream;
					}

					internal static void CloseWriter(object writer) {
						((TextWriter)writer).Close();
					}

					internal static void FlushWriter(object writer) {
						((TextWriter)writer).Flush();
					}

					internal static object ConcatThree(object first, object second, object third) {
						return string.Concat((string)first, (string)second, (string)third);
					}

					internal static object ConcatFour(object first, object second, object third, object fourth) {
						return string.Concat((string)first, (string)second, (string)third, (string)fourth);
					}

					internal static object ConcatAll(object parts) {
						return string.Concat((object[])parts);
					}

					/// <summary>
					/// Uses the object overload of string.Concat, so chars such as the quote
					/// character are accepted and null parts become empty text.
					/// </summary>
					internal static object ConcatObjects(object first, object second, object third) {
						return string.Concat(first, second, third);
					}

					/// <summary>
					/// Routes through the virtual Dispose(bool), so a derived writer's override is
					/// the one that runs.
					/// </summary>
					internal static void DisposeWriter(object writer, bool disposing) {
						((IniWriter)writer).Dispose(disposing);
					}

					internal static void CloseStream(object target) {
						((Stream)target).Close();
					}

					internal static void SuppressFinalization(object target) {
						GC.SuppressFinalize(target);
					}

					internal static object ConcatStrings(object first, object second) {
						return string.Concat((string)first, (string)second);
					}

					internal static void WriteText(object writer, object text) {
						((TextWriter)writer).Write((string)text);
					}

					internal static object ReplaceText(object text, object oldValue, object newValue) {
						return ((string)text).Replace((string)oldValue, (string)newValue);
					}
			}
    }
}
