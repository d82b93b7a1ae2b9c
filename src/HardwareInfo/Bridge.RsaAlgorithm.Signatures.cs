/*
 * Builds and checks RSA signature blocks in the 00 01 FF…FF 00 padded layout, and supplies the RSA
 * property and Dispose overrides plus thin static wrappers over XmlReader, BigNumber, Array.Copy
 * and CryptoConfig calls. Signing hashes the data, lays out a keyByteLength-sized block with
 * EncodeSignatureBlock and raises it with ApplyPrivateKey. Verification raises the signature with
 * ApplyPublicKey and parses the same layout back in VerifySignatureBlock, comparing it with a
 * caller-supplied hash. Both directions share keyByteLength and the two header arrays
 * signatureHeaderShort and signatureHeaderLong. Dispose drops the key component fields that the
 * rest of the class reads.
 */
using System;

namespace HardwareInfo
{
    internal sealed partial class Bridge
    {
        internal partial class RsaAlgorithm
            : System.Security.Cryptography.RSA
        {
            #region -=[ Methods ]=----------------------------------------------------------------------

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] EncodeSignatureBlock(byte[] hash, HashIdentifier hashInfo)
            {
                // The block is always exactly keyByteLength bytes: 2 leading bytes, padLength
                // bytes of 0xFF, one 0x00 separator, then the payload, so padLength is whatever is
                // left after the payload.
                int hashLength = hash.Length;
                int padLength = 0;

                // A HashIdentifier value outside the listed cases leaves padLength at 0, which the
                // check below rejects.
                switch (hashInfo)
                {
                    case HashIdentifier.None:
                        // With no identifier the raw hash is the whole payload, e.g. a 128-byte
                        // key and a 36-byte hash give padLength = 128 - 3 - 36 = 89.
                        padLength = keyByteLength - 3 - hashLength;
                        break;

                    case HashIdentifier.Sha1:
                        if (hashLength != 20)
                        {
                            throw new ArgumentException(
                                Resources2.StringTable.GetString(11516));
                        }
                        // The SHA-1 payload is 35 bytes, a 15-byte header plus the 20-byte hash,
                        // e.g. a 128-byte key gives padLength = 128 - 3 - 35 = 90.
                        padLength = keyByteLength - 3 - 35;
                        break;

                    case HashIdentifier.Md2:
                    case HashIdentifier.Md4:
                    case HashIdentifier.Md5:
                        if (hashLength != 16)
                        {
                            throw new ArgumentException(
                                Resources2.StringTable.GetString(11448));
                        }
                        // The MD payload is 34 bytes, an 18-byte header plus the 16-byte hash,
                        // e.g. a 128-byte key gives padLength = 128 - 3 - 34 = 91.
                        padLength = keyByteLength - 3 - 34;
                        break;
                }

                // At least 8 padding bytes are required, so a key too short for the payload fails
                // here before any array is written.
                if (padLength < 8)
                {
                    throw new ArgumentException(
                        Resources2.StringTable.GetString(11586));
                }

                byte[] result = new byte[keyByteLength];
                result[0] = 0;
                result[1] = 1;

                int i;
                //add padding
                for (i = 0; i < padLength; i++)
                {
                    result[i + 2] = 0xff;
                }
                // Separator byte that VerifySignatureBlock scans for to find where the padding
                // ends.
                result[padLength + 2] = 0;

                // Payload start; for SHA-1 with a 128-byte key the FF run covers indexes 2..91,
                // the separator sits at 92, and the payload fills 93..127 exactly.
                int offset = padLength + 3;
                switch (hashInfo)
                {
                    case HashIdentifier.None:
                        CopyBytes(hash, 0, result, offset, hashLength);
                        break;

                    case HashIdentifier.Sha1:
                        CopyBytes(signatureHeaderShort, 0, result, offset, 15);
                        CopyBytes(hash, 0, result, offset + 15, hashLength);
                        break;

                    case HashIdentifier.Md2:
                    case HashIdentifier.Md4:
                    case HashIdentifier.Md5:
                        CopyBytes(signatureHeaderLong, 0, result, offset, 18);
                        // Byte 13 of the long header is replaced with the numeric value of
                        // hashInfo, so one header array serves all three MD variants;
                        // VerifySignatureBlock checks this byte separately.
                        result[offset + 13] = (byte)hashInfo;
                        CopyBytes(hash, 0, result, offset + 18, hashLength);
                        break;
                }

                // The finished block goes through the private-key operation; the result is the
                // signature that VerifySignatureBlock expects.
                return ApplyPrivateKey(result);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool VerifyDataWithHashName(byte[] signedData, string hashName, byte[] signature)
            {
                // signedData is passed on unhashed, so the caller must supply the hash itself, not
                // the original data.
                HashIdentifier oid = HashIdentifierFromName(hashName);
                return VerifySignatureBlock(signedData, signature, oid);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool VerifySignatureBlock(byte[] signedData, byte[] signature, HashIdentifier hashInfo)
            {
                // Any signature whose length is not exactly the key length is rejected before the
                // key operation runs.
                if (signature.Length != keyByteLength)
                    return false;

                // Raising with the public key should reproduce the block built by
                // EncodeSignatureBlock, starting with bytes 00 01.
                byte[] decr = ApplyPublicKey(signature);
                if (decr[0] != 0)
                    return false;

                if (decr[1] != 1)
                    return false;

                int end = decr.Length;
                int start = 2;
                // Walks the FF padding from index 2 to the first zero byte; any other byte, or
                // reaching the last index without a zero, fails.
                while (true)
                {
                    if (start >= end - 1)
                        return false;

                    byte value = decr[start];
                    if (value == 0)
                        break;

                    if (value != 0xff)
                        return false;

                    ++start;
                }
                // Steps past the zero separator so start points at the first payload byte.
                ++start;

                // Payload length picks the format, e.g. a 128-byte block with 91 FF bytes has its
                // separator at 93, start 94, and remaining 34, the MD layout.
                int remaining = end - start;
                if (remaining == 34)
                {
                    // The identifier byte inside the long header must match hashInfo, so an MD5
                    // signature does not verify as MD2 or MD4.
                    if (decr[start + 13] != (byte)hashInfo)
                        return false;

                    // The identifier byte is zeroed in the local buffer before the header
                    // comparison; signatureHeaderLong is then compared over all 18 bytes with this
                    // position neutralised.
                    decr[start + 13] = 0;
                    if (!ByteRangesEqual(decr, start, (byte[])signatureHeaderLong, 0, 18))
                        return false;

                    return ByteRangesEqual(decr, start + 18, signedData, 0, 16);
                }

                // A 35-byte payload is only accepted when the caller asked for SHA-1; with any
                // other hashInfo it falls through to the raw check below.
                if (remaining == 35 && hashInfo == HashIdentifier.Sha1)
                {
                    if (!ByteRangesEqual(decr, start, (byte[])signatureHeaderShort, 0, 15))
                        return false;

                    return ByteRangesEqual(decr, start + 15, signedData, 0, 20);
                }

                // The raw form needs hashInfo None and a payload exactly as long as signedData,
                // then compares every byte.
                if (remaining != signedData.Length || hashInfo != HashIdentifier.None)
                    return false;

                return ByteRangesEqual(decr, start, signedData, 0, remaining);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] SignDataWithHashAlgorithm(byte[] data, System.Security.Cryptography.HashAlgorithm hashAlgorithm)
            {
                // The hash type is resolved first, so an unsupported algorithm throws before any
                // data is hashed.
                HashIdentifier hashInfo = GetHashIdentifier(hashAlgorithm);

                //Get the hash of the object to sign
                byte[] hash = (byte[])ComputeHashBytes(hashAlgorithm, data);

                //Build the padded buffer containing the data.
                return EncodeSignatureBlock(hash, hashInfo);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool VerifyDataWithHashAlgorithm(byte[] data, System.Security.Cryptography.HashAlgorithm hashAlgorithm, byte[] signature)
            {
                // Hashes the data with the same algorithm object, then checks the hash against the
                // signature in the format matching that algorithm.
                HashIdentifier hashInfo = GetHashIdentifier(hashAlgorithm);
                byte[] hash = (byte[])ComputeHashBytes(hashAlgorithm, data);
                return VerifySignatureBlock(hash, signature, hashInfo);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override byte[] EncryptValue(byte[] rgb)
            {
                // Raw public-key operation on the block as given; no padding is added or removed
                // here.
                return ApplyPublicKey(rgb);
            }

            //////////////////////////////////////////////////////////////////////////

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override byte[] DecryptValue(byte[] rgb)
            {
                // Raw private-key operation, the same step EncodeSignatureBlock uses to produce
                // signatures.
                return ApplyPrivateKey(rgb);
            }

            //////////////////////////////////////////////////////////////////////////
            #endregion

            public override string KeyExchangeAlgorithm
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return Resources2.StringTable.GetString(11618);
                }
            }

            public override string SignatureAlgorithm
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return Resources2.StringTable.GetString(11652);
                }
            }

            public override int KeySize
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // The key size is reported in bits, e.g. keyByteLength 128 gives 1024.
                    return keyByteLength*8;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    // The key size cannot be changed through this property; every assignment
                    // throws.
                    throw new ArgumentException();
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                // Drops the references to all eight key components, the fields the key operations
                // and KeySize rely on.
                modulus = null;
                coefficient = null;
                exponentQ = null;
                exponentP = null;
                primeQ = null;
                primeP = null;
                privateExponent = null;
                publicExponent = null;
            }

            #region -=[ Helpers ]=------------------------------------------------------

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool ByteRangesEqual(byte[] left, int leftOffset, byte[] right, int rightOffset, int length)
            {
                // Compares length bytes starting at each offset; a length of 0 returns true
                // without reading either array.
                for (int i = 0; i < length; i++)
                {
                    if (left[i + leftOffset] != right[i + rightOffset])
                    {
                        return false;
                    }
                }
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private byte[] ResizeWithZeroPadding(byte[] data, int length)
            {
                int dataLength = data.Length;
                // Arrays already at or above the target length are returned as the same instance,
                // never truncated or copied.
                if (dataLength >= length)
                {
                    return data;
                }

                // Left-pads with zeros so the numeric value is kept, e.g. 3 bytes resized to 5
                // become 00 00 b0 b1 b2.
                byte[] result = new byte[length];
                int padding = length - dataLength;
                for (int i = 0; i < padding; i++)
                {
                    result[i] = 0;
                }
                CopyBytes(data, 0, result, padding, dataLength);
                return result;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private string BigNumberToText(BigNumber a)
            {
                byte[] b;
                // The BigNumber's byte array is passed to Signer.EncodeBase64 to get the text
                // form.
                b = (byte[])BigNumberToBytes(a);
                return
                    (string)Signer.EncodeBase64(b);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool TryReadXmlBigNumber(System.Xml.XmlReader reader, string name, string expectedName, ref BigNumber value)
            {
                // When the element name does not match, value is left untouched and the reader is
                // not advanced, so the caller can try the next expected name.
                if (CompareText(name, expectedName, true) != 0)
                {
                    return false;
                }

                // The element text is read as base-64 and becomes the new value; the ref parameter
                // is only assigned on this path.
                string text = (string)ReadXmlString(reader);
                byte[] bytes = (byte[])Signer.DecodeBase64(text);
                value = new BigNumber(bytes);
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private HashIdentifier GetHashIdentifier(System.Security.Cryptography.HashAlgorithm m)
            {
                // The exact runtime type is compared by reference, so a subclass of either
                // accepted type is not matched and throws below.
                System.Type n = m.GetType();
                if (AreSameReference(n, TypeFromHandle(TypeHandleFromToken(16777475))))
                {
                    return HashIdentifier.Md5;
                }
                if (AreSameReference(n, TypeFromHandle(TypeHandleFromToken(16777506))))
                {
                    return HashIdentifier.Sha1;
                }
                throw new System.ArgumentException(Resources2.StringTable.GetString(11740));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static void InitializeRuntimeSupport()
            {
                RuntimeSupport.Initializer.EnsureInitialized();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool AlwaysTrue()
            {
                return (true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool AlwaysFalse()
            {
                return(false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Xml.XmlNodeType MoveToXmlContent(System.Object m)
            {
                // Each wrapper below takes object arguments and casts them, so a value of the
                // wrong type throws InvalidCastException at the cast.
                return ((System.Xml.XmlReader)m).MoveToContent();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object GetXmlNodeName(System.Object a)
            {
                return ((System.Xml.XmlReader)a).Name;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object ReadXmlString(System.Object a)
            {
                return ((System.Xml.XmlReader)a).ReadString();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static void ReadXmlEndElement(System.Object a)
            {
                ((System.Xml.XmlReader)a).ReadEndElement();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool AreSameReference(System.Object a, System.Object q)
            {
                // Reference identity only; no Equals override is consulted.
                return
                    object.ReferenceEquals(a, q);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object BigNumberToBytes(System.Object a)
            {
                return ((BigNumber)a).ToByteArray();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool IsGreaterOrEqual(object a, object q)
            {
                return
                    (BigNumber)a >= (BigNumber)q;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object ModularPower(System.Object a, System.Object b, System.Object c)
            {
                // Computes a raised to b, reduced modulo c.
                return ((BigNumber)a).ModPow(
                    (BigNumber)b,
                    (BigNumber)c
                    );
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object MultiplyBigNumbers(System.Object a, System.Object b)
            {
                return 
                    (BigNumber)a *
                    (BigNumber)b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool AreNotEqual(object a, object q)
            {
                return (BigNumber)a != (BigNumber)q;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object IntToBigNumber(int a)
            {
                return (BigNumber)a;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object SubtractBigNumbers(System.Object a, System.Object q)
            {
                return
                    (BigNumber)a - (BigNumber)q;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static System.Object BigNumberRemainder(System.Object a, object q)
            {
                // Uses an as-cast for the divisor, so a non-BigNumber q arrives as null instead of
                // throwing a cast exception here.
                return ((BigNumber)a).Remainder(q as BigNumber);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static bool IsNotEqualToUInt(object a, uint b)
            {
                return 
                    (BigNumber)a != b;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal    static void FillRandomBytes(System.Object a, System.Object q)
            {
                            ((System.Security.Cryptography.RandomNumberGenerator)a).GetBytes(
                            (byte[])q);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal 
                   static void CopyBytes(object a, int b, object c, int d, int e)
            {
                // Array.Copy throws when either range runs past its array, so callers must size
                // destination buffers first, as EncodeSignatureBlock does with keyByteLength.
                System.Array.Copy((System.Array)a, b, (System.Array)c, d, e);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal 
                   static object MapHashNameToOid(System.Object a)
            {
                // CryptoConfig.MapNameToOID returns the dotted OID string for a known algorithm
                // name, or null when the name is not recognised.
                return (System.Object)System.Security.Cryptography.CryptoConfig.MapNameToOID((string)a);
            }
            #endregion
        }
    }
}
