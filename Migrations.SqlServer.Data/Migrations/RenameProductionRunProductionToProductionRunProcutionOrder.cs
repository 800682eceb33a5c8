/*
 * Renames the table ProductionRunProductions to ProductionRunProcutionOrders, keeping all rows,
 * and renames it back on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250703170005_RenameProductionRunProductionToProductionRunProcutionOrder")]
public partial class RenameProductionRunProductionToProductionRunProcutionOrder : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Only the table name changes. Its primary key, foreign keys and indexes keep the names
        // they had before.
        migrationBuilder.RenameTable(
            name: "ProductionRunProductions",
            newName: "ProductionRunProcutionOrders");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Down is the exact inverse rename.
        migrationBuilder.RenameTable(
            name: "ProductionRunProcutionOrders",
            newName: "ProductionRunProductions");
    }
}
