/*
 * Contract implemented by LotTypeService; it declares no members.
 */
namespace Shared.Interfaces;

public interface ILotTypeService
{
}
