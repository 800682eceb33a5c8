/*
 * Terminal service whose GetAllAsync hides the base one, ordering by code and including Series.
 * Calls through an EntityService<Terminal> reference still reach the base method.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class TerminalService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Terminal>(contextFactory), ITerminalService
{
    public new Task<List<Terminal>> GetAllAsync() => QueryAsync(q => q.OrderBy(t => t.Code), ["Series"]);
}
