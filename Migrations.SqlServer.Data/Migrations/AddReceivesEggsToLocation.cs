/*
 * Adds a required bit column ReceivesEggs to Locations and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250915100000_AddReceivesEggsToLocation")]
    public partial class AddReceivesEggsToLocation : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Non-nullable with default false, so no existing location is marked as receiving eggs
            // until it is changed.
            migrationBuilder.AddColumn<bool>(
                name: "ReceivesEggs",
                table: "Locations",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Any ReceivesEggs flags set after Up are lost on rollback.
            migrationBuilder.DropColumn(
                name: "ReceivesEggs",
                table: "Locations");
        }
    }
}
