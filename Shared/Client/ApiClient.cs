/*
 * Class the container hands out for IApiClient, one instance per scope.
 */
using Shared.Client.Interfaces;

namespace Shared.Client;

public class ApiClient : IApiClient
{
}
