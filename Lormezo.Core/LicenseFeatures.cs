/*
 * Bit flags for licensed features, combined with bitwise OR.
 */
using System;

namespace Lormezo.Core
{
	[Flags]
	public enum LicenseFeatures : ulong
	{
		None = 0,
		CheckSetLock = 1,
		Encryption = 2,
		AccessControl = 4,
		FeatureTeamEdition = 8,
		AllowMultipleUsers = 16
	}
}
