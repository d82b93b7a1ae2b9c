namespace HardwareInfo
{
	internal sealed partial class Bridge
	{
		internal enum CellKind
		{
			Comment,
			Section,
			Key,
			Value
		}

		internal enum ReadMode
		{
			Initial,
			Reading,
			EndOfFile,
			Closed
		}

		internal enum WriterState
		{
			Start,
			BeforeSection,
			InSection,
			Writing,
			Closed
		}

		// Byte 13 of the MD2/MD4/MD5 DigestInfo header names the algorithm.
		internal enum HashIdentifier : byte
		{
			None = 0,
			Sha1 = 1,
			Md2 = 2,
			Md4 = 4,
			Md5 = 5
		}
	}
}
