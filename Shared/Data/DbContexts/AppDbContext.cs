/*
 * Entity Framework context with one set per entity and model-wide conventions that depend on the
 * chosen provider. Each set property calls Set<T>() on every read. Instances come from the factory
 * registered in AddProgramServices.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.Entities;

namespace Shared.Data.DbContexts;

public class AppDbContext(DbContextOptions<AppDbContext> options) : DbContext(options)
{
    public DbSet<Document> Documents => Set<Document>();
    public DbSet<DocumentLine> DocumentLines => Set<DocumentLine>();
    public DbSet<DocumentLineAllocation> DocumentLineAllocations => Set<DocumentLineAllocation>();
    public DbSet<DocumentType> DocumentTypes => Set<DocumentType>();
    public DbSet<DocumentStatus> DocumentStatuses => Set<DocumentStatus>();
    public DbSet<Series> Series => Set<Series>();
    public DbSet<Terminal> Terminals => Set<Terminal>();
    public DbSet<Location> Locations => Set<Location>();
    public DbSet<Driver> Drivers => Set<Driver>();
    public DbSet<Vehicle> Vehicles => Set<Vehicle>();
    public DbSet<Supplier> Suppliers => Set<Supplier>();
    public DbSet<SupplierProductType> SupplierProductTypes => Set<SupplierProductType>();
    public DbSet<SupplierLayingHouse> SupplierLayingHouses => Set<SupplierLayingHouse>();
    public DbSet<Customer> Customers => Set<Customer>();
    public DbSet<ProductType> ProductTypes => Set<ProductType>();
    public DbSet<Product> Products => Set<Product>();
    public DbSet<StockTrackingType> StockTrackingTypes => Set<StockTrackingType>();
    public DbSet<Lot> Lots => Set<Lot>();
    public DbSet<UOM> UOMs => Set<UOM>();
    public DbSet<HandlingUnit> HandlingUnits => Set<HandlingUnit>();
    public DbSet<HandlingUnitType> HandlingUnitTypes => Set<HandlingUnitType>();

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // Every decimal column, including quantities, gets 18 digits with 6 after the point, so an
        // ordered quantity of 360 is stored as 360.000000.
        configurationBuilder.Properties<decimal>().HavePrecision(18, 6);
        // Dates are stored without a time zone, as datetime2 does on SQL Server.
        if (Database.IsNpgsql())
        {
            // The provider check reads this context's options, so the mapping follows the
            // DatabaseProvider setting. Under SQL Server, DateTime keeps its default mapping.
            configurationBuilder.Properties<DateTime>().HaveColumnType("timestamp without time zone");
        }
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // OperationType is stored as the enum member's name in column OperationTypeCode. Renaming
        // a member stops existing rows from reading back; reordering members does not.
        modelBuilder.Entity<DocumentType>().Property(dt => dt.OperationType)
            .HasColumnName("OperationTypeCode")
            .HasConversion<string>();
    }
}
