/*
 * Creates the ProductionRunProducts table, which pairs a product with a production run and holds
 * an actual and a planned quantity. It also creates an index on each foreign key, and Down drops
 * the table. In this migration the quantities are float and ProductionRunId is nullable.
 * ChangeDoublesToDecimals later turns the quantities into NUMERIC(18,6), and
 * MakeproductionRunIdRequiredInProductionRunProduct makes ProductionRunId required.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250704031149_CreateProductionRunProduct")]
    public partial class CreateProductionRunProduct : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // ProductId is required, while ProductionRunId may be NULL at this stage.
            migrationBuilder.CreateTable(
                name: "ProductionRunProducts",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ProductionRunId = table.Column<Guid>(type: "uniqueidentifier", nullable: true),
                    ProductId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Quantity = table.Column<double>(type: "float", nullable: false),
                    PlannedQuantity = table.Column<double>(type: "float", nullable: false)
                },
                constraints: table =>
                {
                    // Id has no database default, so every insert must supply its own Guid.
                    table.PrimaryKey("PK_ProductionRunProducts", x => x.Id);
                    // With no onDelete given, the action is NoAction: a production run still
                    // referenced by a row here cannot be deleted. A NULL ProductionRunId passes
                    // the check.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_ProductionRuns_ProductionRunId",
                        column: x => x.ProductionRunId,
                        principalTable: "ProductionRuns",
                        principalColumn: "Id");
                    // Also NoAction, so a product used in any production run row cannot be deleted
                    // while that row exists.
                    table.ForeignKey(
                        name: "FK_ProductionRunProducts_Products_ProductId",
                        column: x => x.ProductId,
                        principalTable: "Products",
                        principalColumn: "Id");
                });

            // This index speeds fetching all products of one run. Its name is the one that
            // MakeproductionRunIdRequiredInProductionRunProduct drops and recreates.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductionRunId",
                table: "ProductionRunProducts",
                column: "ProductionRunId");

            // This index speeds finding the runs in which a product appears.
            migrationBuilder.CreateIndex(
                name: "IX_ProductionRunProducts_ProductId",
                table: "ProductionRunProducts",
                column: "ProductId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table removes its keys and indexes with it, along with all rows.
            migrationBuilder.DropTable(
                name: "ProductionRunProducts");
        }
    }
}
