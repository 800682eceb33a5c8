/*
 * Class registered for IPackSpecProductService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class PackSpecProductService : IPackSpecProductService
{
}
