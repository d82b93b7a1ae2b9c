/*
 * Builds machine-identifying strings from the values returned by the GetSharedValue helpers, with
 * four boolean switches choosing which values take part. ComposeText and ComposeAlternateText join
 * the chosen values with string-table text placed only between non-empty parts. ComputeMd5Hex and
 * ComputeMd5Checksum MD5-hash each chosen value and append two bytes of that hash, formatted with
 * table format strings. A switch that is off makes them hash the text built so far instead, and
 * each ends by appending two bytes of a hash over the whole text. Every method first reads its own
 * string-table flag, and when that flag is set the a and b steps are skipped and the e step runs
 * regardless of e.
 */
namespace HardwareInfo {
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;


    internal sealed partial class Bridge {

        /// <summary>
        /// Joins the values from GetSharedValueB, G, H and F, in that order, for the switches a, b,
        /// e and i. For example, with the flag clear and a=true, b=false, e=true, i=false, the
        /// result is B, then table string 7020's neighbour 7026, then H; b adds nothing and i adds
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ComposeText(bool a, bool b, bool e, bool i) {
            string text = default(string);
            // When flag 96 is set, text keeps its default and the a/b block is skipped, so the
            // result starts from the e step.
            bool resume = Resources2.StringTable.IsFlagSet(96);
            if (!resume) {
                text = "";
                if (a) {
                    text = ((string)(GetSharedValueB()));
                }
                if (b) {
                    // The joining string is added only when something is already in text, so a
                    // single selected value comes back with no leading separator.
                    if (GetStringLength(text) > 0) {
                        text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7020))));
                    }
                    text = ((string)(ConcatStrings(text, GetSharedValueG())));
                }
            }
            // Flag 96 forces the H step even when e is false.
            if (resume || e) {
                if (GetStringLength(text) > 0) {
                    text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7026))));
                }
                text = ((string)(ConcatStrings(text, GetSharedValueH())));
            }
            if (i) {
                if (GetStringLength(text) > 0) {
                    text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7032))));
                }
                text = ((string)(ConcatStrings(text, GetSharedValueF())));
            }
            return text;
        }

        /// <summary>
        /// Follows ComposeText step for step, but reads flag 100, takes its joining strings from
        /// entries 7038, 7044 and 7050, and uses GetSharedValueI for the i step in place of F.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ComposeAlternateText(bool a, bool b, bool e, bool i) {
            string text = default(string);
            bool resume = Resources2.StringTable.IsFlagSet(100);
            if (!resume) {
                text = "";
                if (a) {
                    text = ((string)(GetSharedValueB()));
                }
                if (b) {
                    if (GetStringLength(text) > 0) {
                        text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7038))));
                    }
                    text = ((string)(ConcatStrings(text, GetSharedValueG())));
                }
            }
            if (resume || e) {
                if (GetStringLength(text) > 0) {
                    text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7044))));
                }
                text = ((string)(ConcatStrings(text, GetSharedValueH())));
            }
            if (i) {
                if (GetStringLength(text) > 0) {
                    text = ((string)(ConcatStrings(text, Resources2.StringTable.GetString(7050))));
                }
                text = ((string)(ConcatStrings(text, GetSharedValueI())));
            }
            return text;
        }

        /// <summary>
        /// Builds a code from fixed-position MD5 bytes, one pair for each of the four steps plus a
        /// closing pair. A step that is switched off still adds a pair, taken from the hash of the
        /// text so far. Only the a-off case uses a whole table string in place of a pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ComputeMd5Hex(bool a, bool b, bool e, bool i) {
            string text = default(string);
            MD5 md5 = default(MD5);
            byte[] hash = default(byte[]);
            // Flag 104 plays the same role as the ComposeText flag: when set, the setup, the a
            // step and the b step are all skipped.
            bool resume = Resources2.StringTable.IsFlagSet(104);
            if (!resume) {
                text = "";
                // SetMachineKeyStore is called before the MD5 provider is created. The same
                // provider instance is reused for every hash below.
                SetMachineKeyStore(true);
                md5 = new MD5CryptoServiceProvider();
                if (a) {
                    // Hashes the bytes that the Unicode encoding gives for B, then appends byte 3
                    // and byte 11 of the 16-byte digest, each formatted by a table format string,
                    // followed by a table string.
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueB()))));
                    text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7056)))));
                    text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7064)), Resources2.StringTable.GetString(7072))));
                }
                else {
                    // With a off, text becomes table string 7078 rather than a hash pair. That
                    // string is the input to the b-off hash on the next branch.
                    text = Resources2.StringTable.GetString(7078);
                }
                if (b) {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueG()))));
                    text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7092)))));
                    text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7100)), Resources2.StringTable.GetString(7108))));
                }
                else {
                    // With b off, the text so far is hashed and bytes 15 and 7 are used. Because
                    // of this, the result depends on the a step even when b is unused.
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                    text = ((string)(ConcatStrings(text, hash[15].ToString(Resources2.StringTable.GetString(7114)))));
                    text = ((string)(ConcatThreeStrings(text, hash[7].ToString(Resources2.StringTable.GetString(7122)), Resources2.StringTable.GetString(7130))));
                }
            }
            if (resume || e) {
                // When the flag is set, no new hash is taken here and the pair comes from hash as
                // it already stands.
                if (!resume) {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueH()))));
                }
                text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7136)))));
                text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7144)), Resources2.StringTable.GetString(7152))));
            }
            else {
                // With e off, bytes 2 and 14 of the hash of the current text are appended. These
                // differ from the 15/7 and 1/9 positions used by the other off branches.
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                text = ((string)(ConcatStrings(text, hash[2].ToString(Resources2.StringTable.GetString(7158)))));
                text = ((string)(ConcatThreeStrings(text, hash[14].ToString(Resources2.StringTable.GetString(7166)), Resources2.StringTable.GetString(7174))));
            }
            if (i) {
                // The i step hashes GetSharedValueJ.
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueJ()))));
                text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7180)))));
                text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7188)), Resources2.StringTable.GetString(7196))));
            }
            else {
                // With i off, bytes 1 and 9 of the hash of the text so far are appended.
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                text = ((string)(ConcatStrings(text, hash[1].ToString(Resources2.StringTable.GetString(7202)))));
                text = ((string)(ConcatThreeStrings(text, hash[9].ToString(Resources2.StringTable.GetString(7210)), Resources2.StringTable.GetString(7218))));
            }
            // The closing pair comes from bytes 1 and 9 of a hash over everything built so far.
            // Unlike the other pairs, it is followed by no trailing table string.
            hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
            text = ((string)(ConcatStrings(text, hash[1].ToString(Resources2.StringTable.GetString(7224)))));
            text = ((string)(ConcatStrings(text, hash[9].ToString(Resources2.StringTable.GetString(7232)))));
            return text;
        }

        /// <summary>
        /// Follows ComputeMd5Hex exactly, with the same byte positions and branch shapes. It reads
        /// flag 108, draws its format and filler strings from entries 7240–7416, and uses
        /// GetSharedValueK for the i step, so its output differs from ComputeMd5Hex for the same
        /// switches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ComputeMd5Checksum(bool a, bool b, bool e, bool i) {
            string text = default(string);
            MD5 md5 = default(MD5);
            byte[] hash = default(byte[]);
            bool resume = Resources2.StringTable.IsFlagSet(108);
            if (!resume) {
                text = "";
                SetMachineKeyStore(true);
                md5 = new MD5CryptoServiceProvider();
                if (a) {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueB()))));
                    text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7240)))));
                    text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7248)), Resources2.StringTable.GetString(7256))));
                }
                else {
                    text = Resources2.StringTable.GetString(7262);
                }
                if (b) {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueG()))));
                    text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7276)))));
                    text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7284)), Resources2.StringTable.GetString(7292))));
                }
                else {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                    text = ((string)(ConcatStrings(text, hash[15].ToString(Resources2.StringTable.GetString(7298)))));
                    text = ((string)(ConcatThreeStrings(text, hash[7].ToString(Resources2.StringTable.GetString(7306)), Resources2.StringTable.GetString(7314))));
                }
            }
            if (resume || e) {
                if (!resume) {
                    hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueH()))));
                }
                text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7320)))));
                text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7328)), Resources2.StringTable.GetString(7336))));
            }
            else {
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                text = ((string)(ConcatStrings(text, hash[2].ToString(Resources2.StringTable.GetString(7342)))));
                text = ((string)(ConcatThreeStrings(text, hash[14].ToString(Resources2.StringTable.GetString(7350)), Resources2.StringTable.GetString(7358))));
            }
            if (i) {
                // The i step hashes GetSharedValueK, where ComputeMd5Hex uses J.
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), GetSharedValueK()))));
                text = ((string)(ConcatStrings(text, hash[3].ToString(Resources2.StringTable.GetString(7364)))));
                text = ((string)(ConcatThreeStrings(text, hash[11].ToString(Resources2.StringTable.GetString(7372)), Resources2.StringTable.GetString(7380))));
            }
            else {
                hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
                text = ((string)(ConcatStrings(text, hash[1].ToString(Resources2.StringTable.GetString(7386)))));
                text = ((string)(ConcatThreeStrings(text, hash[9].ToString(Resources2.StringTable.GetString(7394)), Resources2.StringTable.GetString(7402))));
            }
            // As in ComputeMd5Hex, the last two bytes come from hashing the complete text, so any
            // change to an earlier step changes this pair too.
            hash = ((byte[])(ComputeHashBytes(md5, GetEncodedBytes(GetUnicodeEncoding(), text))));
            text = ((string)(ConcatStrings(text, hash[1].ToString(Resources2.StringTable.GetString(7408)))));
            text = ((string)(ConcatStrings(text, hash[9].ToString(Resources2.StringTable.GetString(7416)))));
            return text;
        }
    }


}
