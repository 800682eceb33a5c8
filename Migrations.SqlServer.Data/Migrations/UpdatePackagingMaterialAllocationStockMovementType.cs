/*
 * Entity Framework Core runs this migration against AppDbContext, and Up rewrites one seeded row
 * of MasterMovementOutTypes in place, setting its code, description and both timestamps; Down
 * makes no change.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250530040018_UpdatePackagingMaterialAllocationStockMovementType")]
    /// <inheritdoc />
    public partial class UpdatePackagingMaterialAllocationStockMovementType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The row is matched by its MovementOutTypeID key, and the values are assigned to the
            // columns by position, so both arrays must keep the same length and order; the two
            // timestamps are fixed literals, not the time the migration runs.
            migrationBuilder.UpdateData(
                table: "MasterMovementOutTypes",
                keyColumn: "MovementOutTypeID",
                keyValue: new Guid("00e1c1bd-f4eb-4713-9399-57b2edb64eb1"),
                columns: [ "CreatedDate", "LastModifiedDate", "MovementOutTypeCode", "MovementOutTypeDescription" ],
                values: [ new DateTime(2025, 5, 30, 4, 0, 18, 124, DateTimeKind.Utc).AddTicks(9947), new DateTime(2025, 5, 30, 4, 0, 18, 124, DateTimeKind.Utc).AddTicks(9954), "PackagingMaterialAllocationToProduction", "Packaging Material Allocation To Production" ]
            );
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
