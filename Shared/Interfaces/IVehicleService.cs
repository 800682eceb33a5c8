/*
 * Service contract that returns every vehicle as a list.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IVehicleService
{
    Task<List<Vehicle>> GetAllAsync();
}
