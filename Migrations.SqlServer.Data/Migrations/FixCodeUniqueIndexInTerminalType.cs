/*
 * Renames the unique index on TerminalTypes.Code from IX_TerminalType_Code to
 * IX_TerminalTypes_Code by dropping it and creating it again, and Down swaps the names back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable
namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250414125947_FixCodeUniqueIndexInTerminalType")]
    public partial class FixCodeUniqueIndexInTerminalType : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The old index goes first, so the two indexes never exist at the same time.
            migrationBuilder.DropIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalTypes");

            // Because the index is unique, creating it fails if TerminalTypes already holds two
            // rows with the same Code.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes",
                column: "Code",
                unique: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up: it drops the new name and then restores the old one.
            migrationBuilder.DropIndex(
                name: "IX_TerminalTypes_Code",
                table: "TerminalTypes");

            // The restored index keeps the same unique rule on Code.
            migrationBuilder.CreateIndex(
                name: "IX_TerminalType_Code",
                table: "TerminalTypes",
                column: "Code",
                unique: true);
        }
    }
}
