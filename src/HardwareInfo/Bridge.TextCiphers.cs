/*
 * Turns strings into bytes, passes them through a cipher object, and turns the result back into
 * Base64 or character text. It also sets a block of static text fields once, when the class is
 * first used. Every public text method follows the same order: build a byte array, copy it into a
 * MemoryStream, rewind the stream to position 0, then hand it to a cipher or decode helper. Most
 * of the rest of the class is one-line static wrappers. Each one takes its arguments as object,
 * casts them to a concrete framework or project type, and makes a single call, so a wrong argument
 * type fails there with InvalidCastException.
 */
using System;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncryptStringWithKey(object a, object b)
        {
            // Each char becomes one byte through Convert.ToByte(char), which throws
            // OverflowException for any char above 255. So only text in the range U+0000 to U+00FF
            // can be passed in, and "é" (U+00E9) becomes byte 0xE9.
            byte[] array = new byte[GetStringLength(a)];
            for (int num = 0; num < GetStringLength(a); num++)
            {
                array[num] = CharToByte(GetCharAt(a, num));
            }
            // The bytes go into a MemoryStream, and the stream is rewound to 0 before the cipher
            // reads it; without the rewind the stream would be positioned at its end.
            MemoryStream memoryStream = new MemoryStream();
            WriteStreamBytes(memoryStream, array, 0, array.Length);
            SetStreamPosition(memoryStream, 0L);
            Bridge cipher = new Bridge();
            // The second argument is passed through to ApplyCipher unchanged, and the call's
            // object result is cast to byte[].
            byte[] result = (byte[])ApplyCipher(cipher, memoryStream, b, true);
            // The only difference from EncryptStringToBase64 is here: the Base64 text is passed
            // through ResolveRecordAlt before it is returned.
            return (string)ResolveRecordAlt(ToBase64Text(result));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string EncryptStringToBase64(object a, object b)
        {
            // Same char-to-byte step as EncryptStringWithKey, with the same 255 limit per
            // character.
            byte[] array = new byte[GetStringLength(a)];
            for (int num = 0; num < GetStringLength(a); num++)
            {
                array[num] = CharToByte(GetCharAt(a, num));
            }
            MemoryStream memoryStream = new MemoryStream();
            WriteStreamBytes(memoryStream, array, 0, array.Length);
            SetStreamPosition(memoryStream, 0L);
            Bridge cipher = new Bridge();
            byte[] result = (byte[])ApplyCipher(cipher, memoryStream, b, true);
            // Returns the Base64 of the cipher output directly, with no further pass.
            return (string)ToBase64Text(result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DecryptString(object a, object b)
        {
            // Undoes the Base64 step of the encrypt methods first. The decoded bytes are then
            // copied into a rewound stream, which is the same input shape the encrypt path builds.
            byte[] buffer = (byte[])FromBase64Text(a);
            MemoryStream memoryStream = new MemoryStream();
            WriteStreamBytes(memoryStream, buffer, 0, buffer.Length);
            SetStreamPosition(memoryStream, 0L);
            Bridge cipher = new Bridge();
            // RemoveCipher is given the same kind of second argument and flag that ApplyCipher
            // receives on the encrypt side.
            byte[] buffer2 = (byte[])RemoveCipher(cipher, memoryStream, b, true);
            string text = "";
            // Each output byte is cast straight to char, which reverses the encrypt side's
            // char-to-byte step. For example, byte 0x41 becomes "A" and 0xE9 becomes "é". An empty
            // byte array returns the empty string.
            for (int num2 = 0; num2 < buffer2.Length; num2++)
            {
                text = (string)ConcatObjects(text, (object)(char)buffer2[num2]);
            }
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string ConvertCharsToText(object a)
        {
            // The same one-byte-per-char conversion as the encrypt methods, so any char above 255
            // throws before ExtractBytesAsText is reached.
            byte[] array = new byte[GetStringLength(a)];
            for (int num2 = 0; num2 < GetStringLength(a); num2++)
            {
                array[num2] = CharToByte(GetCharAt(a, num2));
            }
            return (string)ExtractBytesAsText(array);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string DecodeTripleDigitText(object a)
        {
            MemoryStream memoryStream = null;
            byte[] array;
            // The input is decoded only when flag 116 is not set. When the flag is set,
            // memoryStream stays null and that null is passed to DecryptStream.
            if (!Resources2.StringTable.IsFlagSet(116))
            {
                // Every three characters become one byte, and the length is divided with integer
                // division, so trailing characters are dropped. A 9-char input gives 3 bytes, and
                // a 10- or 11-char input also gives 3 bytes; the last one or two characters are
                // never read.
                array = new byte[GetStringLength(a) / 3];
                for (int num = 0; num < GetStringLength(a) / 3; num++)
                {
                    // Substring2 takes the characters at offsets 0, 3, 6 and so on, three at a
                    // time, and ToByteFromText turns each group into a single byte.
                    array[num] = ToByteFromText(Substring2(a, num * 3, 3));
                }
                memoryStream = new MemoryStream();
                WriteStreamBytes(memoryStream, array, 0, array.Length);
                SetStreamPosition(memoryStream, 0L);
            }
            Bridge cipher = new Bridge();
            // DecryptStream takes no key argument, unlike ApplyCipher and RemoveCipher. Its result
            // replaces the local array that held the decoded input bytes.
            array = (byte[])DecryptStream(cipher, memoryStream, true);
            string text = "";
            for (int num2 = 0; num2 < array.Length; num2++)
            {
                // ByteToChar turns each decrypted byte into one character, and the characters are
                // appended in order.
                text = (string)ConcatObjects(text, (object)ByteToChar(array[num2]));
            }
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static Bridge()
        {
            // When flag 120 is not set, the constructor returns at once. InvokeStartupTask is then
            // never called, and every Scratch field keeps its default value: null for the strings
            // and false for the flags.
            if (!Resources2.StringTable.IsFlagSet(120))
            {
                return;
            }
            // Runs before any Scratch field is set, so that initializer has finished first.
            InvokeStartupTask();
            // Each text field is set from a literal and paired with a flag field that starts
            // false.
            ScratchTextA = "€q!Aß'³‡bðåµ£\u0095(w\u0082ùçºós(9\u0099äÜv\0007ÐDó¤WÅ`§Öá<¬xEË×¾\u0015~Xã­Ñ½Öpµ²¶ÆlJ7üò¶½Æ¡ómïÂ„1/ ËHºÀöyà}å";
            ScratchFlagA = false;
            ScratchTextB = "­¤\",Hîã¦\u0097è\t‘½ŸèÖ­“ª+üîüså\u0015€ã²¿Ù¨ÜÃ\u001f¥Û¯(a!\u001e÷²R9ñ\u0012°c`ìN‹x¨‡|«TL,ýb\u0001ˆq`j³†÷|±l×SB‹ €ŠC%ìÈR\u009d\u0006¨•\u009c¯Õj¾¦‰mÛTjÒÈóÅÄŽÐ";
            ScratchFlagB = false;
            ScratchTextC = "Ê';É «<ËW#æZ\u0093§W\u0089K4=¤;¢ìÝ \u001bÄ2è „\u0018üL²ÞP}\u0004‹²œm„P\0µãZº¢ìÏ¡þQ&aLïéÐ[s]?¼ˆ'›iÐF|ÆÑ`äã";
            ScratchFlagC = false;
            ScratchTextD = "µ¯7bý\u0007§i\u0018î€Õ@x\f=².›èÒ>ì“C=ÒIžDF¿~0™®´³?]$0¸×šŸu˜\r-;(¥¢¯};ù;¤RŒ lWG\0ÞªœçÃ º†~¨%xÒ×ª¦}ä\u0014";
            ScratchFlagD = false;
            ScratchTextE = "ÞžîÚšaÇ^•2'`‘PŒôAÜ\"ä%ì„uù‚öɾ•ô}ÂÞ\u008f“{U¸¶îЃØ\u009aÍ1\u0082T²8úÝÕŒ—fûýòÝgwîªå:l§1Zß`ŽaÖ!«¤—ÿWÇÙÆŸd$ÂÊÆù\u0018¯©Âý˜_?˜-'";
            ScratchFlagE = false;
            ScratchTextF = "+û¡çRÞõ×Ù;WÊK Öå­ê#[¥ÜñáÉi´œö×ÛâØáÌ2½–¯X%\u008d‘\u0088O‡\u0018\b.]¿üX3–·§¦2{U\u0091\u0005Ø=&g§ŠeÒtmnä‰hâOg²”/– #GèKËŒ[¤{m§åÏÜÖ_…«°¶@B";
            ScratchFlagF = false;
            ScratchTextG = "ÞñMë2¶²@íZŒ>çmk=«XVmÒHÀ„º“¨\"cµ\"~r®µm¸Ìø\u008dŠ»¿µ>±^ÞÁŠ5·(\u0088¥Æn½v!XÊ£É\u008fƒö'ŠyÂ¹ÛëŒh1;þ6‰H¬9¯n:#á^_ÓÜêÕ§NµêÌŠ¼úÈ#Ãààê7:";
            ScratchFlagG = false;
            ScratchTextH = "{\f\u0012+´¼\u008c‡³FäÀÝ__££^¿w|±Ã¨nÎÙÕé¦9È¯ÿ „ *Ü³ëÖll‹×“}÷\u0085L¼43ˆNúÐÿYë×”FgvÖÕ¸Š#àt]y]æ…þÏŸ?ø¹š¡Ìè±KýΕ6Í~Tœ¿æºÂ½";
            ScratchFlagH = false;
            ScratchTextI = "*÷ª‰óº—ÍÙ0èR‹¥+®ñíÅÖ Ó÷Öíۨ½\u001c&‰‹\u008aXVK5÷§æ\u001cZn®õ\u008aà‡gšš&ràz–®\"\u001aˆR´Ãù¯öêÖ¿¹úh㯿\u00838ØÿûŽÙ¬%8¬W¡";
            ScratchFlagI = false;
            ScratchTextJ = "^¼aÄhäˆ6Æk·Çá\u001aÏhû¤–ÎÅ|ÜÜÜ•·^Ýä2ÐOïǬ–Öß¡¸oö·lãp÷•ž æ&‹\u0003s¡ô‡ ‘©ÚµfÑf|1ràÐZ0¶a-%d\u0012¢j6²ŽŽÒdÖ³úºí0\u0092¸fÚÁ)ïVÝ_“";
            ScratchFlagJ = false;
            ScratchTextK = "¤el§îäÀêˆÙ®È\t©´[½<ÊJøllÝe`Ê8Ñ½ó@Óü£«š½g.à°ó­ßàëáu)®¡v‹:¦\u0002ö†éKÝò©­òœ0^µ±\u001f?/\u0012ƒÎÿ:¦Y¦ÑT&çºúY¤â;";
            ScratchFlagK = false;
            ScratchTextL = "K\u007f4ËœîÙ¸ó£Þ/Óq^üÒÂùÜÓÝúm¶›åýÿW”æ\u0010)Ì.D°\n¶ŸßŠû3Žon3^kâÏ¶§wž àpÃÙ´Ù§¶m×ûÛø»Ó?ö¬Û«|Ç\u007fß’Áî>ÿáÿ¿ý±K+¯Œ±¹ˆ§w÷‰3=¾>";
            ScratchFlagL = false;
            ScratchTextM = ")4mÏÎ'Åžà›ŸÔ““”‹³\u0085¼Î˜š:Xß!8¬ä½¡³W˜…ê6ÿ_îGÛŸVh\u00059ò\"Áû¼½‰«+ƒšƒƒÒ“;ÂªÛ<æáÑc¬ï´ëÒäÓ ²§¸wæ§Á‡X…¶·©6NûÒ[<·ü\u008d";
            ScratchFlagM = false;
            // ScratchTextM is built from three literals joined in this order. Both appends use the
            // value already stored in the field, so reordering these lines changes the final text.
            ScratchTextM += "m:®9ÊÕÊª›ö;dÚù³˜óižà¹àKk·ÓÊÛØ¸ûý3—HÜófŠ€ÎÞ–7X/ÏÐw;+kÕ ¾£±Ë¡™ÂaøŽOøpÀ1ež7…õÕ¯U\u008c§f­(n¶¼R!;”=Ÿþ¼\u007fŒæ×H";
            ScratchTextM = ScratchTextM + ")ˆ¥˜øØbI=õOuÔp\u008fÓë¤rb÷ïºë<¼¦¶®÷Ãû[ÈÑâZÑ=\u008f˜¯õ6¡:÷Ô/oWñõ²P¿ôÐ½ÆËìØÜËë\u0092O•Ô³NÑàç‰õ}ÉÕ s§l¿ËzÚÌp<§ÕÒ¥";
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a)
        {
            // Null input throws NullReferenceException. The public loops call this on each pass,
            // so the length is read again every time.
            return ((string)a).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatStrings(object a, object b)
        {
            // string.Concat treats a null argument as empty, so ("a", null) gives "a".
            return string.Concat((string)a, (string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysTrue()
        {
            // Always returns true; NoInlining keeps the call in place.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsAlwaysFalse()
        {
            // Always returns false.
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeStartupTask()
        {
            // Only called from the static constructor, and only when flag 120 is set.
            RuntimeSupport.Initializer.EnsureInitialized();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object a)
        {
            // Throws NotSupportedException for streams that cannot seek.
            return ((Stream)a).Length;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object a, object b, int offset, int count)
        {
            // Returns the number of bytes actually read, which can be fewer than count; 0 means
            // the end of the stream.
            return ((Stream)a).Read((byte[])b, offset, count);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object a, object b, int offset, int count)
        {
            ((Stream)a).Write((byte[])b, offset, count);
        }

        /// <summary>
        /// Closing the stream also disposes it, so later reads or writes on it throw
        /// ObjectDisposedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseStream(object a)
        {
            ((Stream)a).Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding()
        {
            // Encoding.Unicode is UTF-16 little-endian, so each char of text becomes two bytes.
            return Encoding.Unicode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetEncodedBytes(object a, object b)
        {
            // With the Unicode encoding, "AB" becomes four bytes: 41 00 42 00.
            return ((Encoding)a).GetBytes((string)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParentDirectory(object a)
        {
            // Returns null for a root path such as "C:\" and an empty string for a bare file name.
            return Path.GetDirectoryName((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object EnsureDirectory(object a)
        {
            // Returns the DirectoryInfo without error if the directory already exists, and creates
            // any missing parent directories.
            return Directory.CreateDirectory((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object DecodeBytesToString(object a, object b, int index, int count)
        {
            // Decodes only count bytes, starting at index, rather than the whole array.
            return ((Encoding)a).GetString((byte[])b, index, count);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static char GetCharAt(object a, int b)
        {
            // Throws IndexOutOfRangeException when b is outside 0 to length minus 1.
            return ((string)a)[b];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte CharToByte(char a)
        {
            // Throws OverflowException for chars above 255; this is what limits the input to the
            // public encrypt methods.
            return Convert.ToByte(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCipherMode(object a, CipherMode b)
        {
            ((SymmetricAlgorithm)a).Mode = b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateEncryptor2(object a, object b, object iv)
        {
            // Uses the key and IV passed in rather than the ones stored on the algorithm.
            return ((SymmetricAlgorithm)a).CreateEncryptor((byte[])b, (byte[])iv);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToByteArray(object a)
        {
            // ToArray copies the whole buffer regardless of the stream's current position.
            return ((MemoryStream)a).ToArray();
        }

        /// <summary>
        /// Must run before the destination's bytes are read, or the final padded block is not
        /// written. A second call on the same CryptoStream throws NotSupportedException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object a)
        {
            ((CryptoStream)a).FlushFinalBlock();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object a, object b, object c, object d)
        {
            // Joins four strings in argument order; a null argument counts as empty.
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object a)
        {
            // Shows a modal box with an OK button, so the call blocks until the user closes it and
            // then returns DialogResult.OK.
            return MessageBox.Show((string)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateDecryptor2(object a, object b, object iv)
        {
            // The key and IV must match those used to encrypt, or the padding check typically
            // fails with CryptographicException.
            return ((SymmetricAlgorithm)a).CreateDecryptor((byte[])b, (byte[])iv);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetManagementInstances(object a)
        {
            // Runs the WMI query for the class's instances and returns a
            // ManagementObjectCollection.
            return ((ManagementClass)a).GetInstances();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object a)
        {
            // The enumerator starts before the first item, so MoveNextObject must be called before
            // GetCurrentObject.
            return ((ManagementObjectCollection)a).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrentObject(object a)
        {
            return ((ManagementObjectCollection.ManagementObjectEnumerator)a).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetObjectProperties(object a)
        {
            return ((ManagementBaseObject)a).Properties;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPropertyData(object a, object b)
        {
            // The property name is cast from object, and the lookup is done with the collection's
            // string indexer.
            return ((PropertyDataCollection)a)[(string)b];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPropertyValue(object a)
        {
            // The Value can be null when WMI has no data for the property.
            return ((PropertyData)a).Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeTripleStringAction(object a, object b, object c, object d)
        {
            ((IniSection)a).Add3((string)b, (string)c, (string)d);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object InvokeNoArgFunction(object a)
        {
            // Returns the document's Sections as object, to be used with InvokeWithNestedArgument.
            return ((IniDocument)a).Sections;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeWithNestedArgument(object a, object b)
        {
            ((SectionCollection)a).Add2((IniSection)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextObject(object a)
        {
            // Returns false once the collection is exhausted; after that, Current must not be
            // read.
            return ((ManagementObjectCollection.ManagementObjectEnumerator)a).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteToTextWriter(object a, object b)
        {
            ((IniDocument)a).Save((TextWriter)b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateSha256Hasher()
        {
            // Returns a new SHA-256 instance on each call; it is disposable.
            return SHA256.Create();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ComputeHashBytes(object a, object b)
        {
            // With SHA-256 the result is always 32 bytes, whatever the input length, including an
            // empty array.
            return ((HashAlgorithm)a).ComputeHash((byte[])b);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ExtractBytesAsText(object a)
        {
            // A pass-through to CompressToString; ConvertCharsToText reaches it with its byte
            // array.
            return CompressToString(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ReverseArray(object a)
        {
            // Reverses the array in place; nothing new is returned.
            Array.Reverse((Array)a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ToBase64Text(object a)
        {
            // Output length is 4 * ceil(n / 3) characters, so 32 bytes give 44 characters, ending
            // in one "=".
            return Convert.ToBase64String((byte[])a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueA()
        {
            // GetSharedValueA through K each forward to a single parameterless method of this
            // class and return its result as object.
            return CollectSystemInfo();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ForwardToNestedLookup(object a)
        {
            // Passes the argument unchanged to CacheStore.EncodeObject.
            return CacheStore.EncodeObject(a);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueB()
        {
            return GetFirstWmiValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueC()
        {
            return GetThirdWmiValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueD()
        {
            return GetRegistryValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueE()
        {
            return GetSecondWmiValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueF()
        {
            return GetFallbackName();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueG()
        {
            return ReadMacAddress();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueH()
        {
            return BuildCombinedId();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueI()
        {
            return GetPrimaryExecutableName();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMachineKeyStore(bool a)
        {
            // UseMachineKeyStore is a static, process-wide setting that affects
            // RSACryptoServiceProvider instances created after it is set.
            RSACryptoServiceProvider.UseMachineKeyStore = a;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            // Joins three strings in argument order; a null argument counts as empty.
            return string.Concat((string)a, (string)b, (string)c);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueJ()
        {
            return GetSecondaryExecutableName();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSharedValueK()
        {
            return GetDriveValue();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object a, object b)
        {
            // String == compares by ordinal value, so "a" and "A" differ, and two nulls compare
            // equal.
            return (string)a == (string)b;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int FindSubstringIndex(object a, object b)
        {
            // IndexOf(string) compares using the current culture. It returns -1 when b is not
            // found and 0 when b is empty.
            return ((string)a).IndexOf((string)b);
        }
    }
}
