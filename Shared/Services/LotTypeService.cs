/*
 * Class registered for ILotTypeService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class LotTypeService : ILotTypeService
{
}
