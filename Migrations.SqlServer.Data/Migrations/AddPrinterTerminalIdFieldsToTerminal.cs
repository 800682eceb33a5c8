/*
 * Adds two nullable uniqueidentifier columns, LabelPrinterTerminalId and
 * DocumentPrinterTerminalId, to Terminals and drops both on rollback. No foreign key or index
 * comes with them, so the database does not check that a stored Id matches any row.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    public partial class AddPrinterTerminalIdFieldsToTerminal
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nullable, so existing terminals start with no label printer set.
            migrationBuilder.AddColumn<Guid>(
                name: "LabelPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);

            // Same rule as the label printer: existing rows hold NULL.
            migrationBuilder.AddColumn<Guid>(
                name: "DocumentPrinterTerminalId",
                table: "Terminals",
                type: "uniqueidentifier",
                nullable: true);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Both columns are dropped independently; the order between them does not matter.
            migrationBuilder.DropColumn(
                name: "LabelPrinterTerminalId",
                table: "Terminals");

            migrationBuilder.DropColumn(
                name: "DocumentPrinterTerminalId",
                table: "Terminals");
        }
    }
}
