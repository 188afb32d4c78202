/*
 * Bit flags marking which seek parameters apply: rate, start time, or both.
 */
using System;

namespace Server.Provider.Utility.Models;
#pragma warning disable S4070 // Flags enumerations that do not have a bitwise OR alternative should not be marked "FlagsAttribute"

[Flags]
public enum SeekParamFlags : uint {
	/// <summary>
	/// Each value is its own bit, so Rate | StartTime equals 3.
	/// </summary>
	Rate = 1u,
	StartTime = 2u
}

#pragma warning restore S4070 // Flags enumerations that do not have a bitwise OR alternative should not be marked "FlagsAttribute"
