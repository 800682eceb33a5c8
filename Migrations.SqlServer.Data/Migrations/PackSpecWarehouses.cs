/*
 * Creates PackSpecWarehouses, a link table that ties pack specs to locations, with an index on
 * each side, and Down drops it.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext( typeof( AppDbContext ) )]
    [Migration( "20250603120030_PackSpecWarehouses" )]
    public partial class PackSpecWarehouses : Migration
    {
        /// <inheritdoc />
        protected override void Up( MigrationBuilder migrationBuilder )
        {
            // Every link is its own row with a Guid Id; both foreign key columns are required.
            migrationBuilder.CreateTable(
                name: "PackSpecWarehouses",
                columns: table => new
                {
                    Id = table.Column<Guid>( type: "uniqueidentifier", nullable: false ),
                    PackSpecId = table.Column<Guid>( type: "uniqueidentifier", nullable: false ),
                    LocationId = table.Column<Guid>( type: "uniqueidentifier", nullable: false )
                },
                constraints: table =>
                {
                    // The key is the surrogate Id rather than the PackSpecId–LocationId pair, so
                    // nothing in the schema prevents the same pair from being linked twice.
                    table.PrimaryKey( "PK_PackSpecWarehouses", x => x.Id );
                    // Cascade means deleting a pack spec removes all its warehouse links with it.
                    table.ForeignKey(
                        name: "FK_PackSpecWarehouses_PackSpecs_PackSpecId",
                        column: x => x.PackSpecId,
                        principalTable: "PackSpecs",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade );
                    // With no onDelete given, this key is NoAction: a location still linked to a
                    // pack spec cannot be deleted until its links are removed.
                    table.ForeignKey(
                        name: "FK_PackSpecWarehouses_Locations_LocationId",
                        column: x => x.LocationId,
                        principalTable: "Locations",
                        principalColumn: "Id" );
                } );

            // This index speeds listing the warehouses of one pack spec.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouses_PackSpecId",
                table: "PackSpecWarehouses",
                column: "PackSpecId" );

            // This index speeds finding the pack specs tied to one location.
            migrationBuilder.CreateIndex(
                name: "IX_PackSpecWarehouses_LocationId",
                table: "PackSpecWarehouses",
                column: "LocationId" );
        }

        /// <inheritdoc />
        protected override void Down( MigrationBuilder migrationBuilder )
        {
            // Dropping the table removes every link, its keys and its indexes.
            migrationBuilder.DropTable(
                name: "PackSpecWarehouses" );
        }
    }
}
