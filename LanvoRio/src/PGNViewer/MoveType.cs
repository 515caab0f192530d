using System;

namespace LanvoRio.PGNViewer
{
	[Flags]
	public enum MoveType : byte
	{
		/// <summary>
		/// Every bit of the byte is taken, 1 through 128, so another flag would need a wider
		/// underlying type.
		/// </summary>
		Normal = 1, // can be used in a mask 0000 0001
		Promotion = 2, // can be used in a mask 0000 0010
		Check = 4, // can be used in a mask 0000 0100
		KingSideCastling = 8, // can be used in a mask 0000 1000
		QueenSideCastling = 16, // can be used in a mask 0001 0000
		Mate = 32, // 0010 0000
		EnPassant = 64, // can be used in a mask 0100 0000
		Capture = 128, // can be used in a mask 1000 0000
	}
}
