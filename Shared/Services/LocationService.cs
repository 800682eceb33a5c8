/*
 * Lists locations in name order through the EntityService query helper. A null HasStock or
 * ParentId leaves that condition out, so an empty filter returns every location. A set ParentId
 * returns only that location's direct children.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Services;

public class LocationService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Location>(contextFactory), ILocationService
{
    public Task<List<Location>> GetAllAsync(LocationFilter filter, string[]? includes = null) =>
        QueryAsync(q => q
            .Where(l => filter.HasStock == null || l.HasStock == filter.HasStock)
            .Where(l => filter.ParentId == null || l.ParentId == filter.ParentId)
            .OrderBy(l => l.Name), includes);
}
