/*
 * Adds two nullable columns, LayDate and InfeedTypeCode, to ProductionRunSupplies and drops both
 * on rollback. Because both are nullable, existing supplies simply hold NULL and no default is
 * needed.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddLayDateAndInfeedTypeCodeToProductionRunSupply
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // datetime2 stores date and time together; rows that existed before Up keep NULL here.
            migrationBuilder.AddColumn<DateTime>(
                name: "LayDate",
                table: "ProductionRunSupplies",
                type: "datetime2",
                nullable: true);

            // nvarchar(max) puts no length limit on the code.
            migrationBuilder.AddColumn<string>(
                name: "InfeedTypeCode",
                table: "ProductionRunSupplies",
                type: "nvarchar(max)",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down discards any lay dates and infeed codes recorded since Up.
            migrationBuilder.DropColumn(
                name: "LayDate",
                table: "ProductionRunSupplies");

            migrationBuilder.DropColumn(
                name: "InfeedTypeCode",
                table: "ProductionRunSupplies");
        }
    }
}
