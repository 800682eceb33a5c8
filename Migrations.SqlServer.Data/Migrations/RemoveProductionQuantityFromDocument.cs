/*
 * Migration for AppDbContext that drops the ProductionQuantity column from the Documents table on
 * upgrade and re-adds it as a nullable decimal on rollback.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250911092705_RemoveProductionQuantityFromDocument")]
    /// <inheritdoc />
    public partial class RemoveProductionQuantityFromDocument : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored value, and Down cannot bring them back.
            migrationBuilder.DropColumn(
                name: "ProductionQuantity",
                table: "Documents");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The column comes back nullable with no default, so existing rows hold null;
            // NUMERIC(18,6) allows 12 digits before the decimal point and 6 after.
            migrationBuilder.AddColumn<decimal>(
                name: "ProductionQuantity",
                table: "Documents",
                type: "NUMERIC(18,6)",
                precision: 18,
                scale: 6,
                nullable: true);
        }
    }
}
