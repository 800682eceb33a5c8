/*
 * Switches ProductionRunProducts.ProductionRunId between nullable and required. Up passes false
 * and Down passes true, and both run the same drop, alter and recreate sequence in
 * AlterProductionRunId.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250707150651_MakeproductionRunIdRequiredInProductionRunProduct")]
public partial class MakeproductionRunIdRequiredInProductionRunProduct : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder) => AlterProductionRunId(migrationBuilder, false);

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder) => AlterProductionRunId(migrationBuilder, true);

    // SQL Server can't alter a column that a key or an index uses: both are dropped and made anew.
    private static void AlterProductionRunId(MigrationBuilder migrationBuilder, bool nullable)
    {
        // The foreign key goes first, before the index it relies on.
        migrationBuilder.DropForeignKey(
            name: "FK_ProductionRunProducts_ProductionRuns_ProductionRunId",
            table: "ProductionRunProducts");

        // The index goes next, so that nothing depends on the column while it is altered.
        migrationBuilder.DropIndex(
            name: "IX_ProductionRunProducts_ProductionRunId",
            table: "ProductionRunProducts");

        // oldNullable is always the opposite of nullable, so Up turns NULL-allowed into NOT NULL
        // and Down does the reverse. Going to NOT NULL fails if any row still holds a NULL
        // ProductionRunId.
        migrationBuilder.AlterColumn<Guid>(
            name: "ProductionRunId",
            table: "ProductionRunProducts",
            type: "uniqueidentifier",
            nullable: nullable,
            oldClrType: typeof(Guid),
            oldType: "uniqueidentifier",
            oldNullable: !nullable);

        // The index is recreated under the same name CreateProductionRunProduct used, so later
        // migrations can still address it.
        migrationBuilder.CreateIndex(
            name: "IX_ProductionRunProducts_ProductionRunId",
            table: "ProductionRunProducts",
            column: "ProductionRunId");

        // No onDelete is given, so the key is again NoAction, matching the key that
        // CreateProductionRunProduct created.
        migrationBuilder.AddForeignKey(
            name: "FK_ProductionRunProducts_ProductionRuns_ProductionRunId",
            table: "ProductionRunProducts",
            column: "ProductionRunId",
            principalTable: "ProductionRuns",
            principalColumn: "Id");
    }
}
