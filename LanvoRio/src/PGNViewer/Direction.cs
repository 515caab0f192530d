/*
 * Compass directions as single-bit byte flags that can be combined.
 */
using System;

namespace LanvoRio.PGNViewer
{
	[Flags]
	public enum Direction : byte
	{
		NONE = 1,
		NORTH = 2,
		EAST = 4,
		WEST = 8,
		SOUTH = 16
	}
}
