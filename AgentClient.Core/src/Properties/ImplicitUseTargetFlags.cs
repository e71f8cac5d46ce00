/*
 * Implicit-use targets; WithMembers is Itself | Members, which gives 3.
 */
using System;

namespace AgentClient.Core.Properties;

[Flags]
public enum ImplicitUseTargetFlags {
	Default           = Itself,
	Itself            = 1,
	Members           = 1 << 1,
	WithMembers       = Itself | Members
}
