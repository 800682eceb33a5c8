/*
 * Creates PackSpecLevels, where each row is a numbered level of one pack spec, and backfills a
 * level numbered 1 for every existing pack spec. Down drops the table together with every level in
 * it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250603141721_MigratePackSpecsToPackSpecLevel")]
    public partial class MigratePackSpecsToPackSpecLevel : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Nothing in the table stops one pack spec from having two levels with the same
            // LevelNumber; only Id is a key.
            migrationBuilder.CreateTable(
                name: "PackSpecLevels",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    PackSpecId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    LevelNumber = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // Id is a Guid with no database default, which is why the backfill supplies
                    // NEWID().
                    table.PrimaryKey("PK_PackSpecLevels", x => x.Id);
                    // Cascade means deleting a pack spec also deletes all its levels.
                    table.ForeignKey(
                        name: "FK_PackSpecLevels_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // The table and its key must exist before the backfill below, which inserts one row
            // per PackSpecs row: 3 pack specs give 3 levels, all numbered 1.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecLevels_PackSpecId",
                table: "PackSpecLevels",
                column: "PackSpecId");

            // Each existing pack spec gets its first level.
            migrationBuilder.Sql("INSERT INTO PackSpecLevels (Id, PackSpecId, LevelNumber) SELECT NEWID(), Id, 1 FROM PackSpecs");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also loses any levels added after Up, not just the backfilled
            // ones.
            migrationBuilder.DropTable(
                name: "PackSpecLevels");
        }
    }
}
