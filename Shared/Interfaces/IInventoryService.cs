/*
 * Contract implemented by InventoryService; it declares no members.
 */
namespace Shared.Interfaces;

public interface IInventoryService
{
}
