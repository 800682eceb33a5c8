/*
 * Adds three columns to the ProductionRuns table: a required Date, an optional LayDate, and an
 * optional EggProductionSystemId that links each run to an EggProductionSystems row through an
 * index and a foreign key. Down removes them all, dropping the constraint and index before the
 * columns.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <summary>
    /// These attributes bind the migration to AppDbContext, and its id string sets its place among
    /// the other migrations.
    /// </summary>
    [DbContext(typeof(AppDbContext))]
    [Migration("20250703152157_AddDateLayDateAndEggProductionSystemIdToProductionRun")]
    public class AddDateLayDateAndEggProductionSystemIdToProductionRun : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so rows that already exist are filled with
            // DateTime.MinValue.
            migrationBuilder.AddColumn<DateTime>(
                name: "Date",
                table: "ProductionRuns",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // Nullable, so existing runs stay valid under the new foreign key without naming a
            // system.
            migrationBuilder.AddColumn<Guid>(
                name: "EggProductionSystemId",
                table: "ProductionRuns",
                type: "uniqueidentifier",
                nullable: true);

            migrationBuilder.AddColumn<DateTime>(
                name: "LayDate",
                table: "ProductionRuns",
                type: "datetime2",
                nullable: true);

            migrationBuilder.CreateIndex(
                name: "IX_ProductionRuns_EggProductionSystemId",
                table: "ProductionRuns",
                column: "EggProductionSystemId");

            // With NoAction, SQL Server rejects deleting an EggProductionSystems row while any run
            // still references it.
            migrationBuilder.AddForeignKey(
                name: "FK_ProductionRuns_EggProductionSystems_EggProductionSystemId",
                table: "ProductionRuns",
                column: "EggProductionSystemId",
                principalTable: "EggProductionSystems",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint and index must go first, because SQL Server will not drop a column
            // that they still depend on.
            migrationBuilder.DropForeignKey(
                name: "FK_ProductionRuns_EggProductionSystems_EggProductionSystemId",
                table: "ProductionRuns");

            migrationBuilder.DropIndex(
                name: "IX_ProductionRuns_EggProductionSystemId",
                table: "ProductionRuns");

            migrationBuilder.DropColumn(
                name: "Date",
                table: "ProductionRuns");

            migrationBuilder.DropColumn(
                name: "EggProductionSystemId",
                table: "ProductionRuns");

            migrationBuilder.DropColumn(
                name: "LayDate",
                table: "ProductionRuns");
        }
    }
}
