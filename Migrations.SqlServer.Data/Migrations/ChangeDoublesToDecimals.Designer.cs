using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
#nullable disable
namespace Migrations.SqlServer.Data.Migrations;
public partial class ChangeDoublesToDecimals : Migration
{
    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.AlterColumn<double>(
                      name: "Factor",
                      table: "UOM",
                      type: "float",
                      oldPrecision: 18,
                      oldScale: 6,
                      nullable: false,
                      oldClrType: typeof(decimal),
                      oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "ProductPackagings",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "ProductPackagingLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "ProductionRunSupplies",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "ProductionRunProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "PlannedQuantity",
            table: "ProductionRunProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "ProductHandlingUnitTypeMapping",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "TotalQuantity",
            table: "PackSpecProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "PackSpecProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "SeparatorQuantityPerLayer",
            table: "PackSpecMaterials",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "QuantityPerLayer",
            table: "PackSpecMaterials",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "PackSpecMaterials",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "UOMFactor",
            table: "PackagingMaterialAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "PackagingMaterialAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "BaseQuantity",
            table: "PackagingMaterialAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "UOMFactor",
            table: "HandlingUnitProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "HandlingUnitProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "BaseQuantity",
            table: "HandlingUnitProducts",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "MinWeight",
            table: "EggSizes",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "MaxWeight",
            table: "EggSizes",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: true,
            oldNullable: true,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "TotalQuantity",
            table: "Documents",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "QuantityProduced",
            table: "Documents",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "QuantityPlanned",
            table: "Documents",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "ProductionQuantity",
            table: "Documents",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: true,
            oldNullable: true,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "UOMFactor",
            table: "DocumentLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "DocumentLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "OrderedQuantity",
            table: "DocumentLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "OrderedBaseQuantity",
            table: "DocumentLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "BaseQuantity",
            table: "DocumentLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "UOMFactor",
            table: "DocumentLineAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "Quantity",
            table: "DocumentLineAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "BaseQuantity",
            table: "DocumentLineAllocations",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.AlterColumn<double>(
            name: "ProductQuantity",
            table: "BOMLines",
            type: "float",
            oldPrecision: 18,
            oldScale: 6,
            nullable: false,
            oldClrType: typeof(decimal),
            oldType: "NUMERIC(18,6)");

        migrationBuilder.UpdateData(
            table: "EggSizes",
            keyColumn: "Id",
            keyValue: new Guid("09c7dd48-541f-4172-b4b9-d6a42c5b5f0b"),
            columns: new[] { "MaxWeight", "MinWeight" },
            values: new object[] { 63.0, 53.0 });

        migrationBuilder.UpdateData(
            table: "EggSizes",
            keyColumn: "Id",
            keyValue: new Guid("3b977cc0-9196-4b79-91f7-bf2ddf70b290"),
            columns: new[] { "MaxWeight", "MinWeight" },
            values: new object[] { 53.0, 0.0 });

        migrationBuilder.UpdateData(
            table: "EggSizes",
            keyColumn: "Id",
            keyValue: new Guid("50022f69-ad05-428a-8db4-7a474164bbf0"),
            columns: new[] { "MaxWeight", "MinWeight" },
            values: new object[] { null, 73.0 });

        migrationBuilder.UpdateData(
            table: "EggSizes",
            keyColumn: "Id",
            keyValue: new Guid("d617c125-032b-4c5e-b25d-15ed69346c68"),
            columns: new[] { "MaxWeight", "MinWeight" },
            values: new object[] { 73.0, 63.0 });
    }
    
}
