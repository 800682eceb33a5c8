/*
 * Lists lots matching a filter; LotService orders them by code.
 */
using Shared.Data.Filters;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ILotService
{
    Task<List<Lot>> GetAllAsync(LotFilter filter);
}
