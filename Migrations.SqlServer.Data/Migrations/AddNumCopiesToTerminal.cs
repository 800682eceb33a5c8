/*
 * Adds a required int NumCopies column to Terminals and drops it on rollback.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250411164514_AddNumCopiesToTerminal")]
    public partial class AddNumCopiesToTerminal : Migration
    {
        /// <summary>
        /// EF Core creates migrations through a public parameterless constructor like this.
        /// </summary>
        public AddNumCopiesToTerminal()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so a default is required. The default of 1 makes every
            // existing terminal start at one copy rather than zero.
            migrationBuilder.AddColumn<int>(
                name: "NumCopies",
                table: "Terminals",
                type: "int",
                nullable: false,
                defaultValue: 1);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back loses any copy counts set on terminals after Up.
            migrationBuilder.DropColumn(
                name: "NumCopies",
                table: "Terminals");
        }
    }
}
