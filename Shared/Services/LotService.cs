/*
 * Lists lots sorted by code. A null ProductId matches every lot; otherwise only that product's
 * lots match, such as LE0001 and LE0002 for the seeded box product.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Shared.Services;

public class LotService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Lot>(contextFactory), ILotService
{
    public Task<List<Lot>> GetAllAsync(LotFilter filter) =>
        QueryAsync(q => q.Where(l => filter.ProductId == null || l.ProductId == filter.ProductId).OrderBy(l => l.Code));
}
