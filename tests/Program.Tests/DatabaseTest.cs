using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Shared.Data.DbContexts;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests;

/// <summary>
/// Each test class gets a PostgreSQL database of its own (stubs/postgres.sh), made anew from the
/// model for every test, and the settings that point the host's services at it.
/// </summary>
public abstract class DatabaseTest
{
    protected string ConnectionString { get; }
    protected IConfiguration Configuration { get; }

    protected DatabaseTest()
    {
        ConnectionString = $"Host=localhost;Database=program_tests_{GetType().Name.ToLowerInvariant()};Username=program;Password=program";
        Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["DatabaseProvider"] = "PostgreSQL",
            ["ConnectionStrings:Default"] = ConnectionString,
        }).Build();
        using var db = CreateContext();
        db.Database.EnsureDeleted();
        db.Database.EnsureCreated();
    }

    protected AppDbContext CreateContext() =>
        new(new DbContextOptionsBuilder<AppDbContext>().UseNpgsql(ConnectionString).Options);
}
