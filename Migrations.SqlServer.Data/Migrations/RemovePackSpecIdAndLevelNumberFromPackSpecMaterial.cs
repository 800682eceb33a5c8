/*
 * Drops PackSpecId and LevelNumber from PackSpecMaterials, together with the foreign key and index
 * on PackSpecId. Down adds both columns back, without their old values, and rebuilds the index and
 * key. The order matters: Up removes the key, then the index, then the columns. Down reverses
 * that, so each object exists before anything that depends on it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250612104113_RemovePackSpecIdAndLevelNumberFromPackSpecMaterial")]
    public partial class RemovePackSpecIdAndLevelNumberFromPackSpecMaterial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The foreign key and its index must go before the column, because SQL Server refuses
            // to drop a column that they still use.
            migrationBuilder.DropForeignKey(
                name: "FK_PackSpecMaterials_PackSpecs_PackSpecId",
                table: "PackSpecMaterials");

            // The index on PackSpecId goes next, for the same reason.
            migrationBuilder.DropIndex(
                name: "IX_PackSpecMaterials_PackSpecId",
                table: "PackSpecMaterials");

            // Any pack spec each material pointed to is lost here; Down cannot restore it.
            migrationBuilder.DropColumn(
                name: "PackSpecId",
                table: "PackSpecMaterials");

            // LevelNumber has no key or index, so it can be dropped directly.
            migrationBuilder.DropColumn(
                name: "LevelNumber",
                table: "PackSpecMaterials");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Restored empty: the dropped values are gone, so PackSpecId comes back nullable.
            migrationBuilder.AddColumn<Guid>(
                name: "PackSpecId",
                table: "PackSpecMaterials",
                type: "uniqueidentifier",
                nullable: true);

            // Non-nullable with default 0, so after a rollback every material sits at level 0.
            migrationBuilder.AddColumn<int>(
                name: "LevelNumber",
                table: "PackSpecMaterials",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // The index must exist again before the foreign key that uses it.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecMaterials_PackSpecId",
                table: "PackSpecMaterials",
                column: "PackSpecId");

            // NoAction applies, and because the restored PackSpecId values are all NULL, the key
            // check passes for every existing row.
            migrationBuilder.AddForeignKey(
                name: "FK_PackSpecMaterials_PackSpecs_PackSpecId",
                table: "PackSpecMaterials",
                column: "PackSpecId",
                principalTable: "PackSpecs",
                principalColumn: "Id");
        }
    }
}
