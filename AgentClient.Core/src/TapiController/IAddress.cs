/*
 * Phone address split into country code, area code, main number and extension.
 */
namespace AgentClient.Core.TapiController;

public interface IAddress
{
    int CountryCode { get; }
    string AreaCode { get; }
    string MainNumber { get; }
    string PartyExtension { get; }
}
