/*
 * Adds a required decimal BaseQuantity column to BOMs and drops it again on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250602172454_AddBaseQuantityToBOM")]
    public partial class AddBaseQuantityToBOM : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // NUMERIC(18,6) holds 12 digits before the point and 6 after. Because the column is
            // non-nullable it needs a default, so every existing BOM row gets 0.
            migrationBuilder.AddColumn<decimal>(
                name: "BaseQuantity",
                table: "BOMs",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: false,
                defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every BaseQuantity value written since Up.
            migrationBuilder.DropColumn(
                name: "BaseQuantity",
                table: "BOMs");
        }
    }
}
