/*
 * Adds a non-unique index on ProductionRunSupplies.ProductionRunId and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250707165710_AddProductionRunProductionRunSuppliesIndex")]
public partial class AddProductionRunProductionRunSuppliesIndex : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The index is non-unique because many supplies may belong to one production run. The name
        // must match the one Down drops.
        migrationBuilder.CreateIndex(
            name: "IX_ProductionRunSupplies_ProductionRunId",
            table: "ProductionRunSupplies",
            column: "ProductionRunId");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the index leaves the table's data untouched.
        migrationBuilder.DropIndex(
            name: "IX_ProductionRunSupplies_ProductionRunId",
            table: "ProductionRunSupplies");
    }
}
