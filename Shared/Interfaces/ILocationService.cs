/*
 * Lists locations by filter, with optional navigation paths to include.
 */
using Shared.Data.Filters;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ILocationService
{
    Task<List<Location>> GetAllAsync(LocationFilter filter, string[]? includes = null);
}
