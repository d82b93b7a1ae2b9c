using System;
using System.Collections;
using System.IO;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        internal sealed partial class CacheStore
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public IniDocument BuildReport()
            {
                var res = new IniDocument();
                var i = new IniSection(Resources2.StringTable.GetString(21354));

                string e = "";
                for (int k = 0; k < ((Array)GetItemBytes(CurrentItems)).Length; k++)
                {
                    e = (string)ConcatTwo(e, ((byte[])GetItemBytes(CurrentItems))[k].ToString(Resources2.StringTable.GetString(21390)));
                }
                AddRecordEntry(i, Resources2.StringTable.GetString(21398), e, "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21420), HasIssueDate.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21462),
                    ConcatThree(
                        IssueDate.Year.ToString(Resources2.StringTable.GetString(21522)),
                        IssueDate.Month.ToString(Resources2.StringTable.GetString(21530)),
                        IssueDate.Day.ToString(Resources2.StringTable.GetString(21538))),
                    "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21546), IsHorizontal.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21596), HasProductName.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21634), HasLicenseKey.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21672), IsActive.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21714), HasVersion.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21752), IsComplete.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21806), Dock.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21856), Level.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(21906), IsBackground.ToString(), "");
                Buffer = new Signer().GetKeyBytes();
                AddRecordEntry(i, Resources2.StringTable.GetString(21968), FormatBytes(Buffer), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(22016), IsBusy.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(22088), IsEnabled.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(22168), ItemCount.ToString(), "");
                AddRecordEntry(i, Resources2.StringTable.GetString(22216), Depth.ToString(), "");

                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(Decoder, h);
                byte[] x = (byte[])StreamToArray(m);
                string @as = "";
                for (int by = 0; by < x.Length; by++)
                {
                    @as = (string)ConcatTwo(@as, x[by].ToString(Resources2.StringTable.GetString(22274)));
                }
                FlushWriter(h);
                CloseStream(m);
                AddRecordEntry(i, Resources2.StringTable.GetString(22282), @as, "");
                AddRecordEntry(i, Resources2.StringTable.GetString(22322), Cursor, "");

                string cz = "";
                var da = (IDictionaryEnumerator)GetEntryEnumerator(Entries);
                while (MoveNextEntry(da))
                {
                    var de = new string[5];
                    de[0] = cz;
                    de[1] = (string)ReplaceText(ReplaceText(GetEntryKey(da).ToString(), Resources2.StringTable.GetString(22366), Resources2.StringTable.GetString(22372)), Resources2.StringTable.GetString(22388), Resources2.StringTable.GetString(22394));
                    de[2] = Resources2.StringTable.GetString(22410);
                    de[3] = (string)ReplaceText(ReplaceText(GetEntryValue(da).ToString(), Resources2.StringTable.GetString(22416), Resources2.StringTable.GetString(22422)), Resources2.StringTable.GetString(22438), Resources2.StringTable.GetString(22444));
                    de[4] = Resources2.StringTable.GetString(22460);
                    cz = (string)ConcatAll(de);
                }
                cz = (string)ReplaceText(cz, Resources2.StringTable.GetString(22466), Resources2.StringTable.GetString(22472));
                AddRecordEntry(i, Resources2.StringTable.GetString(22478), cz, "");
                AddRecord(GetRecords(res), i);
                return res;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] SerializeCompressed()
            {
                IniDocument c = BuildReport(false, false);
                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(c, h);
                Bridge c1 = new Bridge();
                return (byte[])EncodeStream(c1, m, true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] EncodeToBytes()
            {
                IniDocument a = BuildReport(true, false);
                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(a, h);
                Bridge a1 = new Bridge();
                return (byte[])EncodeStream(a1, m, true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] EncodeWithSetup()
            {
                IniDocument c = BuildReport(false, true);
                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(c, h);
                Bridge c1 = new Bridge();
                return (byte[])EncodeStream(c1, m, true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] BuildPlainBytes()
            {
                IniDocument a = BuildReport();
                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(a, h);
                Bridge a1 = new Bridge();
                return (byte[])EncodeStream(a1, m, true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] BuildPayload()
            {
                if (!Compress)
                {
                    return BuildPlainBytes();
                }
                else
                {
                    byte[] a = BuildPlainBytes();
                    byte[] b = (byte[])CombineBytes(GetItemData(CurrentItems), a);
                    var c = new IniDocument();
                    var i = new IniSection(Resources2.StringTable.GetString(22536));
                    AddRecordEntry(i, Resources2.StringTable.GetString(22584), FormatBytes(a), "");
                    AddRecordEntry(i, Resources2.StringTable.GetString(22614), FormatBytes(b), "");
                    AddRecord(GetRecords(c), i);
                    var m = new MemoryStream();
                    var h = new StreamWriter(m);
                    SerializeTo(c, h);
                    Bridge y = new Bridge();
                    byte[] r = (byte[])EncodeStream(y, m, true);
                    FlushWriter(h);
                    return r;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static byte[] EncodeObject(object a)
            {
                var m = new MemoryStream();
                var h = new StreamWriter(m);
                SerializeTo(a, h);
                var y = new Bridge();
                return (byte[])EncodeStream(y, m, true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SaveToFile(string a)
            {
                byte[] b = BuildPlainBytes();
                b = ProcessBytes(b);
                var e = new FileStream(a, FileMode.Create, FileAccess.ReadWrite);
                WriteToStream(e, b, 0, b.Length);
                CloseStream(e);
            }
        }
    }
}
