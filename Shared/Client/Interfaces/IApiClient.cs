/*
 * Contract implemented by ApiClient; it declares no members.
 */
namespace Shared.Client.Interfaces;

public interface IApiClient
{
}
