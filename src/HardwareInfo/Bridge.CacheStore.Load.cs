/*
 * Reads licence and display settings from one section of an INI document into the cache's
 * properties, one setting at a time. String keys come from a numbered string table, and a local
 * lookup function reads each key from that section. Most settings are guarded by their own try
 * block, so a missing or malformed value gives a fixed default instead of stopping the load. The
 * buffer choice depends on IsBusy, so IsBusy must be assigned first.
 */
using System;
using System.IO;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        internal sealed partial class CacheStore
        {
            /// <summary>
            /// Does nothing unless string-table flag 336 is set. Exceptions from locating the
            /// section, appending items or choosing the buffer are not caught and reach the caller.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void LoadLicense(IniDocument source)
            {
                if (!Resources2.StringTable.IsFlagSet(336))
                    return;

                // The text function turns a numeric id into a key string. The setting function
                // reads that key from the section found once below.
                Func<int, string> text = Resources2.StringTable.GetString;
                IniSection record = (IniSection)GetSection(ReadRoot(source), text(32382));
                Func<int, object> setting = id => ReadValue(record, text(id));

                try
                {
                    // Every setting tests one key for null and then reads its value under a
                    // separate key. HasIssueDate is written only when the value string is
                    // non-empty, so otherwise it keeps its earlier value.
                    if (setting(32418) != null)
                    {
                        if (((string)setting(32460)).Length > 0)
                            HasIssueDate = Convert.ToBoolean(setting(32502));
                    }
                }
                catch
                {
                    HasIssueDate = false;
                }

                try
                {
                    if (setting(32544) != null)
                    {
                        // Expects the stored text to hold four year digits, then two month digits,
                        // then two day digits. A string shorter than eight characters, or one with
                        // non-numeric text, throws, and the empty catch leaves IssueDate
                        // unchanged.
                        string year = ((string)setting(32604)).Substring(0, 4);
                        string month = ((string)setting(32664)).Substring(4, 2);
                        string day = ((string)setting(32724)).Substring(6, 2);
                        IssueDate = new DateTime(Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day));
                    }
                }
                catch { }

                // Not guarded, so an exception here stops the load before any later setting is
                // read.
                AppendItems(CurrentItems, setting(32784));

                try
                {
                    // Defaults when the key is missing or will not convert: IsHorizontal,
                    // HasProductName, IsComplete, IsBackground and IsEnabled become false.
                    // HasLicenseKey, IsActive, HasVersion and IsBusy become true.
                    if (setting(32806) != null)
                        IsHorizontal = Convert.ToBoolean(setting(32856));
                    else
                        IsHorizontal = false;
                }
                catch
                {
                    IsHorizontal = false;
                }

                try
                {
                    if (setting(32906) != null)
                        HasProductName = Convert.ToBoolean(setting(32944));
                    else
                        HasProductName = false;
                }
                catch
                {
                    HasProductName = false;
                }

                try
                {
                    if (setting(32982) != null)
                        HasLicenseKey = Convert.ToBoolean(setting(33020));
                    else
                        HasLicenseKey = true;
                }
                catch
                {
                    HasLicenseKey = true;
                }

                try
                {
                    if (setting(33058) != null)
                        IsActive = Convert.ToBoolean(setting(33100));
                    else
                        IsActive = true;
                }
                catch
                {
                    IsActive = true;
                }

                try
                {
                    if (setting(33142) != null)
                        HasVersion = Convert.ToBoolean(setting(33180));
                    else
                        HasVersion = true;
                }
                catch
                {
                    HasVersion = true;
                }

                try
                {
                    if (setting(33218) != null)
                        IsComplete = Convert.ToBoolean(setting(33272));
                    else
                        IsComplete = false;
                }
                catch
                {
                    IsComplete = false;
                }

                try
                {
                    // Enum.Parse takes a member name or a numeric string. Anything else throws and
                    // falls back to Trial_Days.
                    if (setting(33326) != null)
                        Dock = (LicenseConstants.TrialUnit)Enum.Parse(typeof(LicenseConstants.TrialUnit), (string)setting(33376));
                    else
                        Dock = LicenseConstants.TrialUnit.Trial_Days;
                }
                catch
                {
                    Dock = LicenseConstants.TrialUnit.Trial_Days;
                }

                try
                {
                    if (setting(33426) != null)
                        Level = Convert.ToInt32(setting(33476));
                    else
                        Level = 1;
                }
                catch
                {
                    Level = 1;
                }

                try
                {
                    if (setting(33526) != null)
                        IsBackground = Convert.ToBoolean(setting(33588));
                    else
                        IsBackground = false;
                }
                catch
                {
                    IsBackground = false;
                }

                try
                {
                    if (setting(33650) != null)
                        IsBusy = Convert.ToBoolean(setting(33722));
                    else
                        IsBusy = true;
                }
                catch
                {
                    IsBusy = true;
                }

                // When IsBusy is true, the buffer comes from Signer and the stored key is ignored.
                // Otherwise the stored value is decoded. Neither branch is guarded.
                if (IsBusy)
                    Buffer = new Signer().GetKeyBytes();
                else
                    Buffer = DecodeKey(setting(33794));

                try
                {
                    if (setting(33842) != null)
                        IsEnabled = Convert.ToBoolean(setting(33922));
                    else
                        IsEnabled = false;
                }
                catch
                {
                    IsEnabled = false;
                }

                try
                {
                    if (setting(34002) != null)
                        ItemCount = Convert.ToInt32(setting(34050));
                    else
                        ItemCount = 1;
                }
                catch
                {
                    ItemCount = 1;
                }

                try
                {
                    if (setting(34098) != null)
                        Depth = Convert.ToInt32(setting(34156));
                    else
                        Depth = 5;
                }
                catch
                {
                    Depth = 5;
                }

                try
                {
                    // Keeps the raw object as read, which may be null. The empty string is used
                    // only when the read throws.
                    Cursor = setting(34214);
                }
                catch
                {
                    Cursor = "";
                }

                try
                {
                    // Reset first, so a missing key or a failed parse leaves Decoder null rather
                    // than holding an earlier document.
                    Decoder = null;
                    if (setting(34258) != null)
                    {
                        string digits = (string)setting(34298);
                        // Every three decimal digits make one byte, so "065066" gives the bytes 65
                        // and 66. Integer division drops a trailing group of one or two digits. A
                        // group above 255 throws, and Decoder stays null.
                        byte[] bytes = new byte[digits.Length / 3];
                        for (int i = 0; i < bytes.Length; i++)
                        {
                            bytes[i] = Convert.ToByte(digits.Substring(i * 3, 3));
                        }
                        MemoryStream stream = new MemoryStream();
                        stream.Write(bytes, 0, bytes.Length);
                        // Rewinds the stream to the start so the document parser reads it from the
                        // first byte.
                        stream.Position = 0L;
                        Decoder = new IniDocument(stream);
                    }
                }
                catch { }

                try
                {
                    // Entries is cleared before parsing. If parsing throws partway, the table
                    // keeps only the pairs added so far.
                    ClearTable(Entries);
                    // Items alternate key, value, key, value. "a|1|b|2" gives two pairs, and with
                    // an odd count such as "a|1|b" the last item is ignored.
                    string[] pairs = ((string)setting(34338)).Split(new char[] { '|' });
                    for (int i = 0; i < pairs.Length / 2; i++)
                    {
                        // The key and the value each go through two string-table replacements
                        // before they are stored.
                        AddToTable(Entries,
                            pairs[i * 2].Replace(text(34396), text(34412)).Replace(text(34418), text(34434)),
                            pairs[i * 2 + 1].Replace(text(34440), text(34456)).Replace(text(34462), text(34478)));
                    }
                }
                catch { }
            }
        }
    }
}
