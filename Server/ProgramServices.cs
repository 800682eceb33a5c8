/*
 * Sets up the dependency container for the server. It reads the database provider and connection
 * string from configuration and points both SqlKataManager and an Entity Framework context factory
 * at that one database. It then registers each application service with a scoped lifetime, so each
 * scope gets its own instance. The services that derive from EntityService take the factory, not a
 * context.
 */
using Microsoft.EntityFrameworkCore;
using Server.Client.Services;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using Shared.Events;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using Shared.Services;

namespace Server;

public static class ProgramServices
{
    /// <summary>
    /// The database that DatabaseProvider and ConnectionStrings:Default name, SqlKataManager over the
    /// same database, and every service that the pages and dialogs inject.
    /// </summary>
    public static IServiceCollection AddProgramServices(this IServiceCollection services, IConfiguration configuration)
    {
        // A missing setting falls back to SqlServer. Only the exact text PostgreSQL picks Npgsql
        // below; any other value, including postgresql in lower case, ends up on SQL Server.
        string provider = configuration["DatabaseProvider"] ?? "SqlServer";
        string connectionString = configuration.GetConnectionString("Default")!;
        // SqlKataManager gets the same provider name and connection string as the EF context
        // below, so both query paths reach one database.
        SqlKataManager.Configure(provider, connectionString);
        services.AddDbContextFactory<AppDbContext>(options =>
        {
            // For SQL Server, migrations are read from the Migrations.SqlServer.Data assembly. The
            // Npgsql branch sets no migrations assembly, so EF looks in the context's own
            // assembly.
            if (provider == "PostgreSQL")
                options.UseNpgsql(connectionString);
            else
                options.UseSqlServer(connectionString, b => b.MigrationsAssembly("Migrations.SqlServer.Data"));
        });

        // Scoped lifetime gives each DI scope one instance of each service. The ones built on
        // EntityService take the context factory registered above.
        services.AddScoped<IDocumentService, DocumentService>();
        services.AddScoped<IDocumentTypeService, DocumentTypeService>();
        services.AddScoped<IDocumentStatusService, DocumentStatusService>();
        services.AddScoped<IInventoryService, InventoryService>();
        services.AddScoped<IDriverService, DriverService>();
        services.AddScoped<IVehicleService, VehicleService>();
        services.AddScoped<ISeriesService, SeriesService>();
        services.AddScoped<ITerminalService, TerminalService>();
        services.AddScoped<IProductTypeService, ProductTypeService>();
        services.AddScoped<IProductService, ProductService>();
        services.AddScoped<IPackSpecProductService, PackSpecProductService>();
        services.AddScoped<ILotTypeService, LotTypeService>();
        services.AddScoped<ILotService, LotService>();
        services.AddScoped<ILocationService, LocationService>();
        services.AddScoped<ISupplierService, SupplierService>();
        services.AddScoped<ICustomerService, CustomerService>();
        services.AddScoped<IHandlingUnitTypeService, HandlingUnitTypeService>();
        services.AddScoped<IHandlingUnitService, HandlingUnitService>();
        services.AddScoped<IUOMService, UOMService>();
        services.AddScoped<IApiClient, ApiClient>();
        services.AddScoped<IEntityEventStore, EntityEventStore>();
        services.AddScoped<LayoutService>();
        return services;
    }
}
