using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;

namespace Shared.Services;

/// <summary>
/// Each call works on a context of its own, so what it returns is detached and a page may hold it
/// for as long as it likes.
/// </summary>
public abstract class EntityService<T>(IDbContextFactory<AppDbContext> contextFactory) where T : Entity
{
    protected IDbContextFactory<AppDbContext> ContextFactory => contextFactory;

    public Task<List<T>> GetAllAsync() => QueryAsync(q => q);

    protected async Task<List<T>> QueryAsync(Func<IQueryable<T>, IQueryable<T>> query, IEnumerable<string>? includes = null)
    {
        await using var db = await contextFactory.CreateDbContextAsync();
        IQueryable<T> source = (includes ?? []).Aggregate(db.Set<T>().AsQueryable(), (q, include) => q.Include(include));
        return await query(source.AsSplitQuery()).ToListAsync();
    }

    /// <summary>
    /// Stores the entity and all it reaches: entities without an id are added, the others updated.
    /// The graph may come from several reads, so a second instance of a stored entity is left out.
    /// </summary>
    protected async Task StoreAsync(Entity root)
    {
        await using var db = await contextFactory.CreateDbContextAsync();
        var tracked = new HashSet<(Type, Guid)>();
        db.ChangeTracker.TrackGraph(root, node =>
        {
            var entity = (Entity)node.Entry.Entity;
            if (!entity.Id.HasValue)
                node.Entry.State = EntityState.Added;
            else if (tracked.Add((entity.GetType(), entity.Id.Value)))
                node.Entry.State = EntityState.Modified;
        });
        await db.SaveChangesAsync();
    }
}
