/*
 * Class registered for IInventoryService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class InventoryService : IInventoryService
{
}
