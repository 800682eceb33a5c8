/*
 * Turns every float column listed in Columns into NUMERIC(18,6), then rewrites the weight bounds
 * of four EggSizes rows with exact decimal values. Up first loops over Columns, altering each
 * column in place while keeping its nullability. It then calls UpdateEggSize once per seeded size.
 * The row updates come after the alters, so the bounds land in columns that are already decimal
 * and are stored exactly rather than as binary floats.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250708100000_ChangeDoublesToDecimals")]
public partial class ChangeDoublesToDecimals
{
    // The columns that Down turns back into float; only EggSizes.MaxWeight and
    // Documents.ProductionQuantity are nullable.
    private static readonly (string Table, string Name, bool Nullable)[] Columns =
    [
        ("UOM", "Factor", false),
        ("ProductPackagings", "Quantity", false),
        ("ProductPackagingLines", "Quantity", false),
        ("ProductionRunSupplies", "Quantity", false),
        ("ProductionRunProducts", "Quantity", false),
        ("ProductionRunProducts", "PlannedQuantity", false),
        ("ProductHandlingUnitTypeMapping", "Quantity", false),
        ("PackSpecProducts", "TotalQuantity", false),
        ("PackSpecProducts", "Quantity", false),
        ("PackSpecMaterials", "SeparatorQuantityPerLayer", false),
        ("PackSpecMaterials", "QuantityPerLayer", false),
        ("PackSpecMaterials", "Quantity", false),
        ("PackagingMaterialAllocations", "UOMFactor", false),
        ("PackagingMaterialAllocations", "Quantity", false),
        ("PackagingMaterialAllocations", "BaseQuantity", false),
        ("HandlingUnitProducts", "UOMFactor", false),
        ("HandlingUnitProducts", "Quantity", false),
        ("HandlingUnitProducts", "BaseQuantity", false),
        ("EggSizes", "MinWeight", false),
        ("EggSizes", "MaxWeight", true),
        ("Documents", "TotalQuantity", false),
        ("Documents", "QuantityProduced", false),
        ("Documents", "QuantityPlanned", false),
        ("Documents", "ProductionQuantity", true),
        ("DocumentLines", "UOMFactor", false),
        ("DocumentLines", "Quantity", false),
        ("DocumentLines", "OrderedQuantity", false),
        ("DocumentLines", "OrderedBaseQuantity", false),
        ("DocumentLines", "BaseQuantity", false),
        ("DocumentLineAllocations", "UOMFactor", false),
        ("DocumentLineAllocations", "Quantity", false),
        ("DocumentLineAllocations", "BaseQuantity", false),
        ("BOMLines", "ProductQuantity", false),
    ];

    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The same nullable flag is passed as both the new and the old nullability, so only the
        // type changes and a NOT NULL column stays NOT NULL.
        foreach (var (table, name, nullable) in Columns)
        {
            // Converting float to NUMERIC(18,6) rounds each value to 6 decimal places. A magnitude
            // of 10^12 or more does not fit in 12 integer digits, and the alter then fails for the
            // whole column.
            migrationBuilder.AlterColumn<decimal>(
                name: name,
                table: table,
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: nullable,
                oldClrType: typeof(double),
                oldType: "float",
                oldNullable: nullable);
        }

        // The arguments are max before min, so this row gets MinWeight 53 and MaxWeight 63.
        // Together the four rows cover 0–53, 53–63, 63–73 and 73 upward without gaps: for example,
        // 60 lies in the 53–63 row.
        UpdateEggSize(migrationBuilder, "09c7dd48-541f-4172-b4b9-d6a42c5b5f0b", 63m, 53m);
        UpdateEggSize(migrationBuilder, "3b977cc0-9196-4b79-91f7-bf2ddf70b290", 53m, 0m);
        // A null max leaves the heaviest size with no upper bound; MaxWeight is one of the two
        // nullable columns.
        UpdateEggSize(migrationBuilder, "50022f69-ad05-428a-8db4-7a474164bbf0", null, 73m);
        UpdateEggSize(migrationBuilder, "d617c125-032b-4c5e-b25d-15ed69346c68", 73m, 63m);
    }

    /// <summary>
    /// Updates one EggSizes row matched by its Id, writing MaxWeight and MinWeight as NUMERIC(18,6)
    /// in the same order as the columns array. A null maxWeight is written as NULL. An id string
    /// that is not a valid Guid makes the Guid constructor throw while the migration is being
    /// built.
    /// </summary>
    private static void UpdateEggSize(MigrationBuilder migrationBuilder, string id, decimal? maxWeight, decimal minWeight) =>
        migrationBuilder.UpdateData(
            table: "EggSizes",
            keyColumns: new[] { "Id" },
            keyColumnTypes: new[] { "uniqueidentifier" },
            keyValues: new object[] { new Guid(id) },
            columns: new[] { "MaxWeight", "MinWeight" },
            columnTypes: new[] { "NUMERIC(18,6)", "NUMERIC(18,6)" },
            values: new object[] { maxWeight, minWeight });
}
