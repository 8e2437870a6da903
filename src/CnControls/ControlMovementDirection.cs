/*
 * Bit flags for the axes a control may move along.
 */
using System;

namespace CnControls
{
	[Flags]
	public enum ControlMovementDirection
	{
		Horizontal = 1 << 0,
		Vertical   = 1 << 1,
		/// <summary>
		/// Both sets both bits, so it equals 3.
		/// </summary>
		Both = Horizontal | Vertical,
	}
}
