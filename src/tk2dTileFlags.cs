/*
 * Tile flip and rotation bit flags: FlipX is bit 24, FlipY 25, Rot90 26.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
    None,
    FlipX = 16777216,
    FlipY = 33554432,
    Rot90 = 67108864,
}
