/*
 * CalandarChanges is a flag set; All (7) joins its three other flags.
 */
using System;

namespace EvveTix.Controls
{
	public enum DateTypeEnum
	{
		Normal,
		Month,
		Year
	}
	[Flags]
	public enum CalandarChanges
	{
		MaxMin = 1,
		StartDate = 2,
		StartDay = 4,
		All = 7
	}
}
