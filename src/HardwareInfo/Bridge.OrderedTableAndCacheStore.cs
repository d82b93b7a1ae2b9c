/*
 * Provides a dictionary backed by a Hashtable and an ArrayList, an enumerator that walks an
 * ArrayList of entries by index, and a record type with many public fields plus defaults.
 * OrderedTable and the enumerator reach their collections only through small static helpers that
 * cast an object argument to Hashtable or ArrayList, so passing the wrong type fails with
 * InvalidCastException at that cast. The enumerator keeps a reference to the list it was given, so
 * it sees later changes to that list. CacheStore's constructor sets its defaults only when a flag
 * check passes, and RestoreState later passes bytes taken from CurrentItems to SetBuffer.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal sealed partial class OrderedTable : IDictionary, ICollection, IEnumerable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public OrderedTable()
			{
				// The runtime initializer runs before either backing collection is created, so it
				// has run by the time any field is assigned.
				RunInitializer();
				// keyTable and list are the two backing stores; every helper below operates on one
				// or the other.
				this.keyTable = new Hashtable();
				this.list = new ArrayList();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ListCount(object a)
			{
				return ((ArrayList)a).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetListItem(object a, int b)
			{
				return ((ArrayList)a)[b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetListItem(object a, int b, object e)
			{
				((ArrayList)a)[b] = e;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void SetTableItem(object a, object b, object e)
			{
				((Hashtable)a)[b] = e;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetTableItem(object a, object b)
			{
				// The Hashtable indexer returns null for a missing key, so a null result cannot
				// tell a missing key from a stored null; use TableContains to tell them apart.
				return ((Hashtable)a)[b];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool TableContains(object a, object b)
			{
				return ((Hashtable)a).Contains(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ListAdd(object a, object b)
			{
				// ArrayList.Add returns the index of the new item; on an empty list it returns 0,
				// and after three adds the next one returns 3.
				return ((ArrayList)a).Add(b);
			}

			/// <summary>
			/// Hashtable.Add throws ArgumentException on a duplicate key, whereas SetTableItem
			/// silently overwrites the existing value.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void TableAdd(object a, object b, object e)
			{
				((Hashtable)a).Add(b, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ClearTable(object a)
			{
				((Hashtable)a).Clear();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void ClearList(object a)
			{
				((ArrayList)a).Clear();
			}

			/// <summary>
			/// Copies the table's DictionaryEntry items into the array starting at index e; it
			/// throws if the array is too small to hold Count items from that index.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void CopyTableTo(object a, object b, int e)
			{
				((Hashtable)a).CopyTo((Array)b, e);
			}

			/// <summary>
			/// Insert shifts the item at index b and every later item up by one; b may equal Count,
			/// which appends.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void InsertListItem(object a, int b, object e)
			{
				((ArrayList)a).Insert(b, e);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RemoveTableItem(object a, object b)
			{
				((Hashtable)a).Remove(b);
			}

			/// <summary>
			/// RemoveAt shifts every later item down by one, so the indexes of those items change.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RemoveListItemAt(object a, int b)
			{
				((ArrayList)a).RemoveAt(b);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void RunInitializer()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}
		}

		internal sealed partial class ListDictionaryEnumerator : IDictionaryEnumerator, IEnumerator
		{
			/// <summary>
			/// A value of -1 means the enumerator is before the first item; MoveNext must be called
			/// before reading Current or Entry.
			/// </summary>
			int position;

			/// <summary>
			/// Held as object and cast back to ArrayList on each access by the static helpers.
			/// </summary>
			object items;

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal ListDictionaryEnumerator(ArrayList a)
			{
				Touch();
				position = -1;
				items = a;
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Current throws both before the first MoveNext (position -1) and once the end
					// is passed (position equal to or above Count).
					if (position < 0 || position >= ListCount(items))
					{
						throw new InvalidOperationException();
					}
					// Current returns the raw list item, while Entry requires each item to be a
					// boxed DictionaryEntry.
					return GetListItem(items, position);
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[SpecialName]
			public DictionaryEntry GetCurrentEntry()
			{
				if (position < 0 || position >= ListCount(items))
				{
					throw new InvalidOperationException();
				}
				// Throws InvalidCastException if the item at this position is not a
				// DictionaryEntry.
				return (DictionaryEntry)GetListItem(items, position);
			}

			public DictionaryEntry Entry
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return GetCurrentEntry();
				}
			}

			public object Key
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Key and Value each go through Entry, so they apply the same range check and
					// cast on every read.
					return Entry.Key;
				}
			}

			public object Value
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return Entry.Value;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public bool MoveNext()
			{
				// For a list of two items, successive calls move the position to 0 and return
				// true, then to 1 and return true, then to 2 and return false. Later calls keep
				// increasing the position and keep returning false.
				position++;
				if (position >= ListCount(items))
				{
					return false;
				}
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public void Reset()
			{
				// Returning to -1 restarts enumeration from the first item on the next MoveNext.
				position = -1;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static void Touch()
			{
				RuntimeSupport.Initializer.EnsureInitialized();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsTrue()
			{
				return true;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static bool IsFalse()
			{
				return false;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static int ListCount(object a)
			{
				return ((ArrayList)a).Count;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal static object GetListItem(object a, int b)
			{
				return ((ArrayList)a)[b];
			}
		}

		internal sealed partial class CacheStore
		{
			public bool IsActive;

			public bool IsVisible;

			public bool Compress;

			public bool IsDirty;

			public object PrimaryValue;

			public object SecondaryValue;

			public object BackupValue;

			public object Caption;

			public bool IsBordered;

			public object Label;

			public bool IsSelectable;

			public bool IsExpanded;

			public bool IsHidden;

			public bool IsReadOnly2;

			public bool IsFocusable;

			public bool IsWrapped;

			public bool IsMultiline;

			public bool IsBold;

			public bool IsItalic;

			public bool IsUnderlined;

			public bool IsAnimated;

			public bool IsRounded;

			public bool IsShadowed;

			public bool IsSnapEnabled;

			public bool IsAutoSize;

			public bool IsTopAligned;

			public bool IsCentered;

			public bool IsDefault;

			public bool IsPrimary;

			public int Padding;

			public bool IsSelected;

			public bool IsGrouped;

			public object ExtraValue;

			public object Description;

			public bool IsRequired;

			public bool IsLocked;

			public bool IsPinned;

			public bool IsOpaque;

			public bool IsScrollable;

			public bool IsTransparent;

			public bool IsInverted;

			public bool IsChecked;

			/// <summary>
			/// Read by RestoreState; the constructor sets it to a new Bridge.Signer.
			/// </summary>
			internal object CurrentItems;

			public object Header;

			public object Footer;

			public object Prefix;

			public object CurrentValue;

			public object Hint;

			public object Message2;

			public bool IsLoaded;

			public bool IsInitialized;

			public bool IsSaved;

			public bool IsNavigable;

			public bool IsMovable;

			public bool IsResizable;

			public bool IsClosable;

			public DateTime CreatedAt;

			public object Notes;

			public bool IsEdited;

			public bool HasProductName;

			public bool HasLicenseKey;

			public bool HasExpiryDate;

			public bool HasVersion;

			public bool IsRendered;

			public bool IsBlocked;

			public int Width;

			public int Index;

			public bool IsOpen;

			public LicenseConstants.TrialUnit Anchor;

			public int Left;

			public int Top;

			public int ItemCount;

			public int Depth;

			public bool IsOwned;

			public object Source;

			public object Target;

			public bool IsRoot;

			public bool IsSealed;

			public bool IsTemplate;

			public object Owner;

			public object Parent;

			public object Alias;

			public object Reason;

			public object Format;

			public object Locale;

			public Color BorderColor;

			public Color BackColor;

			public bool IsBackground;

			public bool IsBusy;

			public object Buffer;

			public bool IsEnabled;

			public bool IsHorizontal;

			public object Decoder;

			public object Cursor;

			public bool HasIssueDate;

			public DateTime IssueDate;

			public bool IsComplete;

			public LicenseConstants.TrialUnit Dock;

			public int Level;

			public object Entries;

			public bool IsSynced;

			internal object Cache;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CacheStore()
			{
				// When this check fails, the constructor returns at once and every field keeps its
				// language default: false, 0, null, or default DateTime and Color.
				if (!Resources2.StringTable.IsFlagSet(308))
				{
					return;
				}
				InitializeEnvironment();
				this.IsVisible = true;
				this.Compress = true;
				// String fields start as empty strings rather than null.
				this.PrimaryValue = "";
				this.SecondaryValue = "";
				this.BackupValue = "";
				this.Caption = "";
				this.IsBordered = true;
				this.Label = "";
				this.IsReadOnly2 = true;
				this.IsWrapped = true;
				this.IsBold = true;
				this.IsAutoSize = true;
				this.IsTopAligned = true;
				this.Padding = 9;
				this.IsGrouped = true;
				this.ExtraValue = "";
				this.Description = Resources2.StringTable.GetString(13232);
				this.IsTransparent = true;
				this.IsInverted = true;
				this.IsChecked = true;
				// Gives this instance its own object, so instances created here never share
				// CurrentItems.
				this.CurrentItems = new Bridge.Signer();
				this.Header = "";
				this.Footer = "";
				this.Prefix = "";
				this.CurrentValue = "";
				this.Hint = "";
				this.Message2 = "";
				this.IsLoaded = true;
				this.IsInitialized = true;
				this.IsNavigable = true;
				this.IsMovable = true;
				this.IsResizable = true;
				// CreatedAt and IssueDate come from two separate GetCurrentTime calls, so the two
				// values need not be equal.
				this.CreatedAt = GetCurrentTime();
				this.Notes = "";
				this.HasLicenseKey = true;
				this.HasExpiryDate = true;
				this.HasVersion = true;
				this.Width = 5;
				// Index starts at -1 while the other numeric defaults here are non-negative.
				this.Index = -1;
				this.Left = 14;
				this.Top = 10;
				this.ItemCount = 10;
				this.Depth = 5;
				this.IsOwned = true;
				this.Source = Resources2.StringTable.GetString(13354);
				this.Target = "";
				this.IsRoot = true;
				this.IsSealed = true;
				this.IsTemplate = true;
				this.Owner = Resources2.StringTable.GetString(13380);
				this.Parent = Resources2.StringTable.GetString(13564);
				this.Alias = Resources2.StringTable.GetString(14208);
				this.Reason = Resources2.StringTable.GetString(14478);
				this.Format = Resources2.StringTable.GetString(14822);
				this.Locale = Resources2.StringTable.GetString(15216);
				this.BorderColor = GetDefaultColor();
				this.BackColor = ColorFromRgb(157, 211, 252);
				this.IsBusy = true;
				// Buffer and Cache each get their own zero-length array, so neither is null after
				// full construction and the two are separate objects.
				this.Buffer = new byte[0];
				this.Decoder = new Bridge.IniDocument();
				this.Cursor = Resources2.StringTable.GetString(15390);
				this.IssueDate = GetCurrentTime();
				this.Level = 1;
				// Entries starts as an empty Hashtable owned by this instance.
				this.Entries = new Hashtable();
				this.Cache = new byte[0];
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void RestoreState()
			{
				// Guards against a null CurrentItems and a null byte result; GetItemBytes is
				// called again for the value passed to SetBuffer, so it runs twice when the guard
				// passes.
				if (this.CurrentItems != null && GetItemBytes(this.CurrentItems) != null)
				{
					this.SetBuffer(GetItemBytes(this.CurrentItems));
				}
			}
		}
	}
}
