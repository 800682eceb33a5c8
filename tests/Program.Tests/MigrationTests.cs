/*
 * Checks the SQL Server migrations without a SQL Server. A context set up for SQL Server only
 * lists the migrations and scripts them, while the SqlKata steps inside them run through
 * SqlKataManager against this class's PostgreSQL database. The constructor rebuilds Documents with
 * the columns the backfill reads and creates DocumentStatusChanges. One test checks the count,
 * order and sample statements of the scripts in both directions and a status row that SqlKata adds
 * and removes; the other checks that the backfill adds one history row per document lacking one,
 * and only once.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Migrations.SqlServer.Data.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using SqlKata.Execution;
using Xunit;

namespace Program.Tests;

/// <summary>
/// The SQL Server migrations, scripted offline; their SqlKata steps run on the PostgreSQL stand-in.
/// </summary>
public class MigrationTests : DatabaseTest
{
    public MigrationTests()
    {
        // The backfill reads the documents' audit columns, which the model's table lacks. Dapper sends
        // dates as timestamptz on PostgreSQL, so these columns are timestamptz and the dates UTC.
        using var db = CreateContext();
        // CASCADE also drops the foreign keys that other model tables hold on Documents, so the
        // drop cannot fail on them.
        db.Database.ExecuteSqlRaw("""
            DROP TABLE "Documents" CASCADE;
            CREATE TABLE "Documents" ("Id" uuid PRIMARY KEY, "DocumentStatusId" uuid, "CreatedAt" timestamptz,
                "CreatedByUserId" uuid, "IsDeleted" boolean);
            CREATE TABLE "DocumentStatusChanges" ("Id" uuid PRIMARY KEY, "DocumentId" uuid, "NewDocumentStatusId" uuid,
                "ChangedAt" timestamptz, "ChangedByUserId" uuid, "CreatedAt" timestamptz, "UpdatedAt" timestamptz, "IsDeleted" boolean);
            """);
        // SqlKataManager keeps its settings in static fields, so they hold for the whole process;
        // the test assembly runs its tests one after another, so another class cannot change them
        // during a test.
        SqlKataManager.Configure("PostgreSQL", ConnectionString);
    }

    /// <summary>
    /// Each access builds a new factory with its own connection, since no transaction was
    /// configured.
    /// </summary>
    private static QueryFactory Db => SqlKataManager.GetQueryFactory();

    /// <summary>
    /// The connection string is never used: these tests only list migrations and generate scripts.
    /// MigrationsAssembly names the assembly that holds the migrations.
    /// </summary>
    private static AppDbContext SqlServer() => new(new DbContextOptionsBuilder<AppDbContext>()
        .UseSqlServer("Server=none;Database=none", b => b.MigrationsAssembly("Migrations.SqlServer.Data")).Options);

    /// <summary>
    /// Counts rows in the model's DocumentStatuses table in PostgreSQL, not in any script.
    /// </summary>
    private static int QualityControlRows() => Db.Query("DocumentStatuses").Where("Code", "qualitycontrol").Get().Count();

    [Fact]
    public void Script_applies_every_migration_in_order_and_reverts_them()
    {
        using var db = SqlServer();
        var ids = db.Database.GetMigrations().ToList();
        var up = db.GetService<IMigrator>().GenerateScript();

        // Adding a migration changes this count and also which id ids[^1] names for the down
        // script.
        Assert.Equal(22, ids.Count);
        // Each id appears in the script as an N'...' literal; IndexOf gives its first position, -1
        // means the id is missing, and ascending positions mean the script follows the order of
        // the ids.
        var positions = ids.Select(id => up.IndexOf($"N'{id}'")).ToList();
        Assert.DoesNotContain(-1, positions);
        Assert.Equal(positions.Order(), positions);
        foreach (var statement in new[]
        {
            "ALTER TABLE [Terminals] ADD [LabelPrinterTerminalId] uniqueidentifier NULL",
            "ALTER TABLE [Terminals] ADD [NumCopies] int NOT NULL DEFAULT 1",
            "CREATE UNIQUE INDEX [IX_TerminalTypes_Code] ON [TerminalTypes] ([Code])",
            "ALTER TABLE [RMDocumentTypeMappings] ADD [QualityControl] bit NOT NULL",
            "UPDATE [MasterMovementOutTypes] SET",
            "ALTER TABLE [BOMs] ADD [BaseQuantity] NUMERIC(18,6) NOT NULL",
            "CREATE TABLE [PackSpecWarehouses]",
            "INSERT INTO PackSpecLevels (Id, PackSpecId, LevelNumber) SELECT",
            "ALTER TABLE [PackSpecMaterials] DROP COLUMN [LevelNumber]",
            "VALUES ('5d0c4a8e-3f6b-4b0e-9a51-2c7e8f1d6b3a', N'confirmed', N'Confirmado')",
            "EXEC sp_rename N'[DocumentTypes].[OperationType]', N'OperationTypeCode', 'COLUMN'",
            "EXEC sp_rename N'[ProductionRunProductions]', N'ProductionRunProcutionOrders'",
            "[PlannedQuantity] float NOT NULL",
            "ALTER COLUMN [ProductionRunId] uniqueidentifier NOT NULL",
            "ALTER TABLE [ProductionRunSupplies] ADD [InfeedTypeCode] nvarchar(max) NULL",
            "CREATE INDEX [IX_ProductionRunSupplies_ProductionRunId]",
            "ALTER TABLE [UOM] ALTER COLUMN [Factor] NUMERIC(18,6) NOT NULL",
            "ALTER TABLE [EggSizes] ALTER COLUMN [MaxWeight] NUMERIC(18,6) NULL",
            "UPDATE [EggSizes] SET [MaxWeight] = 63.0, [MinWeight] = 53.0",
            "ALTER TABLE [Documents] DROP COLUMN [ProductionQuantity]",
            "ALTER TABLE [Locations] ADD [ReceivesEggs] bit NOT NULL DEFAULT CAST(0 AS bit)",
        })
            Assert.Contains(statement, up);
        // The quality-control status goes in through SqlKata while the script is made.
        Assert.Equal(1, QualityControlRows());

        // Scripting from the last migration down to InitialDatabase runs every Down in reverse;
        // the last statement checked removes the first migration's history row.
        var down = db.GetService<IMigrator>().GenerateScript(ids[^1], Migration.InitialDatabase);
        foreach (var statement in new[]
        {
            "ALTER TABLE [Locations] DROP COLUMN [ReceivesEggs]",
            "ALTER TABLE [UOM] ALTER COLUMN [Factor] float NOT NULL",
            "UPDATE [EggSizes] SET [MaxWeight] = 63.0E0, [MinWeight] = 53.0E0",
            "ALTER COLUMN [ProductionRunId] uniqueidentifier NULL",
            "DROP TABLE [ProductionRunProducts]",
            "EXEC sp_rename N'[DocumentTypes].[OperationTypeCode]', N'OperationType', 'COLUMN'",
            "DELETE FROM [DocumentStatuses]",
            "[PackSpecMaterials] ADD [PackSpecId] uniqueidentifier NULL",
            "DROP TABLE [PackSpecLevels]",
            "ALTER TABLE [BOMs] DROP COLUMN [BaseQuantity]",
            "CREATE UNIQUE INDEX [IX_TerminalType_Code]",
            "ALTER TABLE [Terminals] DROP COLUMN [NumCopies]",
            $"WHERE [MigrationId] = N'{ids[0]}'",
        })
            Assert.Contains(statement, down);
        // Generating the down script runs the SqlKata delete, so the row added while scripting up
        // is gone.
        Assert.Equal(0, QualityControlRows());
    }

    [Fact]
    public void Backfill_writes_one_history_row_per_document_without_one()
    {
        // Three documents: fresh has no history, deleted has none and IsDeleted set, and tracked
        // already has a row.
        Guid status = Guid.NewGuid(), user = Guid.NewGuid(), fresh = Guid.NewGuid(), deleted = Guid.NewGuid(), tracked = Guid.NewGuid();
        var createdAt = new DateTime(2025, 3, 4, 5, 6, 7, DateTimeKind.Utc);
        foreach (var (id, isDeleted) in new[] { (fresh, false), (deleted, true), (tracked, false) })
            Db.Query("Documents").Insert(new { Id = id, DocumentStatusId = status, CreatedAt = createdAt, CreatedByUserId = user, IsDeleted = isDeleted });
        Db.Query("DocumentStatusChanges").Insert(new { Id = Guid.NewGuid(), DocumentId = tracked });

        // Each new instance builds its Up operations when UpOperations is read, so the backfill
        // runs twice; the count below shows that the second run adds nothing.
        _ = new BackfillDocumentStatusChanges().UpOperations;
        _ = new BackfillDocumentStatusChanges().UpOperations;

        var rows = Db.Query("DocumentStatusChanges").Get().ToList();
        // Three rows: tracked's existing row plus one each for fresh and deleted.
        Assert.Equal(3, rows.Count);
        Assert.Single(rows, r => (Guid)r.DocumentId == tracked);
        foreach (var id in new[] { fresh, deleted })
        {
            var row = Assert.Single(rows, r => (Guid)r.DocumentId == id);
            Assert.Equal(status, (Guid)row.NewDocumentStatusId);
            Assert.Equal(user, (Guid)row.ChangedByUserId);
            // The new row copies the document's status and creator, uses its CreatedAt for all
            // three dates and keeps its IsDeleted flag.
            Assert.All(new DateTime[] { row.ChangedAt, row.CreatedAt, row.UpdatedAt }, d => Assert.Equal(createdAt, d));
            Assert.Equal(id == deleted, (bool)row.IsDeleted);
        }
    }
}
