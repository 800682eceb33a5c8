/*
 * Supplier queries and saves built on the EntityService query and store helpers.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Services;

public class SupplierService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Supplier>(contextFactory), ISupplierService
{
    /// <summary>
    /// Null ProductTypeIds keeps all suppliers. Otherwise a supplier needs at least one linked
    /// product type in the list, so suppliers with no links drop out.
    /// </summary>
    public Task<List<Supplier>> GetAllAsync(SupplierFilter filter) =>
        QueryAsync(q => q
            .Where(s => filter.ProductTypeIds == null || s.SupplierProductTypes.Any(spt => filter.ProductTypeIds.Contains(spt.ProductTypeId!.Value)))
            .OrderBy(s => s.Name));

    /// <summary>
    /// Single throws when no supplier has this Id, so callers get an exception rather than null.
    /// </summary>
    public async Task<Supplier> FindByIdAsync(Guid id, string[]? includes = null) =>
        (await QueryAsync(q => q.Where(s => s.Id == id), includes)).Single();

    public Task UpdateAsync(Supplier supplier) => StoreAsync(supplier);
}
