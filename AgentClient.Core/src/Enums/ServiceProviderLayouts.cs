/*
 * Service provider layouts; only one is declared, with value 1.
 */
namespace AgentClient.Core.Enums;

public enum ServiceProviderLayouts
{
    Virtual4Com = 1
}
