/*
 * Kinds of implicit use as bits; Default combines Access, Assign and fixed-signature
 * instantiation, which gives 1 + 2 + 4 = 7.
 */
using System;

namespace AgentClient.Core.Properties;

[Flags]
public enum ImplicitUseKindFlags {
	Default           = Access | Assign | InstantiatedWithFixedConstructorSignature,
	Access            = 1,
	Assign            = 1 << 1,
	InstantiatedWithFixedConstructorSignature = 1 << 2,
	InstantiatedNoFixedConstructorSignature = 1 << 3
}
