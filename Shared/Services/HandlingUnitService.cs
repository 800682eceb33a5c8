/*
 * Class registered for IHandlingUnitService, one instance per scope.
 */
using Shared.Interfaces;

namespace Shared.Services;

public class HandlingUnitService : IHandlingUnitService
{
}
