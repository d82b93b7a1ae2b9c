/*
 * Writes the cache store to disk in several formats. When Compress is set, SaveProtected signs the
 * bytes from BuildPlainBytes, puts payload and signature into one INI section, saves that document
 * into a memory stream and writes the EncryptStream result to the file; otherwise it writes the
 * plain bytes directly. Save temporarily rewrites six path-like properties relative to the target
 * file's directory, writes either SerializeCompressed output or a BuildReport document, and then
 * restores the captured values. MakeAbsolutePath joins a relative value back onto a base file's
 * directory, and BuildEncryptedEnvelope packs given data with Cache the same way but returns the
 * bytes instead of writing a file.
 */
using System;
using System.IO;
using Microsoft.VisualBasic;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        internal sealed partial class CacheStore
        {
            public void SaveProtected(string path)
            {
                byte[] plain = null;
                byte[] signature = null;
                Bridge.IniDocument document = default(Bridge.IniDocument);
                Bridge.IniSection record = default(Bridge.IniSection);
                MemoryStream stream = default(MemoryStream);
                StreamWriter writer = default(StreamWriter);
                Bridge bridge = default(Bridge);
                byte[] encrypted = null;
                FileStream output = null;
                byte[] data = null;
                FileStream plainOutput = null;
                if (Compress)
                {
                    plain = BuildPlainBytes();
                    // The signature covers exactly the plain bytes that are base64-encoded below,
                    // and the signer is chosen from CurrentItems.
                    signature = (byte[])SignBytes(GetSigner(CurrentItems), plain);
                    document = new Bridge.IniDocument();
                    record = new Bridge.IniSection(Resources2.StringTable.GetString(22768));
                    // Payload and signature are stored as base64 so that binary data fits into INI
                    // text values.
                    record.Add(Resources2.StringTable.GetString(22816), Convert.ToBase64String(plain), "");
                    record.Add(Resources2.StringTable.GetString(22846), Convert.ToBase64String(signature), "");
                    document.Sections.Add(record);
                    stream = new MemoryStream();
                    writer = new StreamWriter(stream);
                    document.Save(writer);
                    bridge = new Bridge();
                    // EncryptStream receives the memory stream holding the saved INI text; the
                    // flag passed here is true, whereas BuildEncryptedEnvelope passes false.
                    encrypted = (byte[])bridge.EncryptStream(stream, true);
                    writer.Flush();
                    // FileMode.Create truncates any existing file, so the encrypted bytes replace
                    // its whole previous content.
                    output = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                    output.Write(encrypted, 0, encrypted.Length);
                    output.Close();
                    output = null;
                }
                else
                {
                    data = BuildPlainBytes();
                    plainOutput = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                    plainOutput.Write(data, 0, data.Length);
                    plainOutput.Close();
                    plainOutput = null;
                }
            }

            /// <summary>
            /// Unlike Save, no stored values are rewritten relative to the path before serializing.
            /// </summary>
            public void SaveCompressed(string path)
            {
                byte[] data;
                FileStream output;
                data = SerializeCompressed();
                output = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                output.Write(data, 0, data.Length);
                output.Close();
            }

            public void Save(string path, bool compressed)
            {
                string current;
                string primary;
                string secondary;
                string backup;
                string extra;
                string description;
                byte[] data;
                FileStream output;
                // The original values are captured before any rewriting so that they can be
                // restored once the file is written; the restore runs only if writing returns
                // without throwing.
                current = (string)CurrentValue;
                primary = (string)PrimaryValue;
                secondary = (string)SecondaryValue;
                backup = (string)BackupValue;
                extra = (string)ExtraValue;
                // Description is cleaned before it is captured, so the value restored at the end
                // is the cleaned one.
                Description = CleanValue(Description);
                description = (string)Description;

                // Strings.Len returns 0 for null as well as for empty strings, so such values are
                // left untouched.
                if (Strings.Len(CurrentValue) > 0)
                {
                    CurrentValue = MakeRelativePath(path, (string)CurrentValue);
                }

                if (Strings.Len(PrimaryValue) > 0)
                {
                    PrimaryValue = MakeRelativePath(path, (string)PrimaryValue);
                }

                if (Strings.Len(SecondaryValue) > 0)
                {
                    SecondaryValue = MakeRelativePath(path, (string)SecondaryValue);
                }

                if (Strings.Len(BackupValue) > 0)
                {
                    BackupValue = MakeRelativePath(path, (string)BackupValue);
                }

                if (Strings.Len(Description) > 0)
                {
                    Description = MakeRelativePath(path, (string)Description);
                }

                if (Strings.Len(ExtraValue) > 0)
                {
                    ExtraValue = MakeRelativePath(path, (string)ExtraValue);
                }

                if (compressed)
                {
                    data = SerializeCompressed();
                    output = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                    output.Write(data, 0, data.Length);
                    output.Close();
                }
                else
                {
                    // The uncompressed form is the document returned by BuildReport, which saves
                    // itself to the path.
                    BuildReport(false, false).Save(path);
                }

                // The restore undoes the relative rewriting, so callers keep seeing the values as
                // they were before the save.
                BackupValue = backup;
                ExtraValue = extra;
                CurrentValue = current;
                PrimaryValue = primary;
                SecondaryValue = secondary;
                Description = description;
            }

            /// <summary>
            /// Checks, lowercased, whether the base file's directory with a suffix appears in the
            /// value's directory with the same suffix after two markers are removed. If so, that
            /// many leading characters are cut from the original value: base directory "C:\Data" (7
            /// characters) and value "C:\Data\img\a.bmp" give "\img\a.bmp", which is then trimmed
            /// to "img\a.bmp".
            /// </summary>
            public string MakeRelativePath(string basePath, string value)
            {
                string result;
                result = value;
                try
                {
                    if ((Path.GetDirectoryName(value.Replace(Resources2.StringTable.GetString(22884), "").Replace(Resources2.StringTable.GetString(22890), "")).ToLower() + Resources2.StringTable.GetString(22896)).IndexOf((Path.GetDirectoryName(basePath) + Resources2.StringTable.GetString(22902)).ToLower()) < 0)
                    {
                        // Values outside the base directory stay as they are, so they keep their
                        // absolute form.
                        return value;
                    }

                    result = value.Substring(Path.GetDirectoryName(basePath).Length).TrimStart(new char[] {'\\'});
                }
                catch
                {
                    // Any exception, such as a null value or an invalid path character, yields the
                    // value unchanged.
                    result = value;
                }

                return result;
            }

            /// <summary>
            /// Values starting with '&lt;' and values that are rooted once two markers are removed
            /// are returned as they are; anything else is joined to the base file's directory. For
            /// example, base "C:\Data\file.ini" and value "img\a.bmp" give "C:\Data\img\a.bmp".
            /// </summary>
            public string MakeAbsolutePath(string basePath, string value)
            {
                string result;
                try
                {
                    if (value != null && Strings.Len(value) > 0)
                    {
                        if (value[0] == '<')
                        {
                            result = value;
                            return result;
                        }
                    }

                    // For a null value the guard above is skipped, Replace throws, and the catch
                    // returns null.
                    if (Path.IsPathRooted(value.Replace(Resources2.StringTable.GetString(22908), "").Replace(Resources2.StringTable.GetString(22914), "")))
                    {
                        result = value;
                        return result;
                    }

                    result = string.Concat(Path.GetDirectoryName(basePath), '\\', value);
                }
                catch
                {
                    result = value;
                }

                return result;
            }

            /// <summary>
            /// Builds the same kind of single-section INI document as SaveProtected, with the given
            /// data and Cache as base64 values, and encrypts it.
            /// </summary>
            public byte[] BuildEncryptedEnvelope(byte[] data)
            {
                Bridge.IniDocument document = default(Bridge.IniDocument);
                Bridge.IniSection record = default(Bridge.IniSection);
                MemoryStream stream = default(MemoryStream);
                StreamWriter writer = default(StreamWriter);
                Bridge bridge = default(Bridge);
                document = new Bridge.IniDocument();
                record = new Bridge.IniSection(Resources2.StringTable.GetString(22652));
                record.Add(Resources2.StringTable.GetString(22700), Convert.ToBase64String(data), "");
                record.Add(Resources2.StringTable.GetString(22730), Convert.ToBase64String((byte[])Cache), "");
                document.Sections.Add(record);
                stream = new MemoryStream();
                writer = new StreamWriter(stream);
                document.Save(writer);
                bridge = new Bridge();
                // The encrypted bytes are returned to the caller and nothing is written to disk.
                return (byte[])bridge.EncryptStream(stream, false);
            }
        }
    }
}
