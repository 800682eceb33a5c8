/*
 * Adds a required bit column QualityControl to RMDocumentTypeMappings and removes it on rollback.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521115026_AddQualityControlToRMDocumentTypeMappings")]
    public partial class AddQualityControlToRMDocumentTypeMappings : Migration
    {
        /// <summary>
        /// EF Core creates migrations through reflection, so this public parameterless constructor
        /// must remain.
        /// </summary>
        public AddQualityControlToRMDocumentTypeMappings()
        {
        }

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // bit maps to bool. The column is non-nullable, so a default is required: every
            // existing mapping starts with QualityControl off, and only rows changed afterwards
            // turn it on.
            migrationBuilder.AddColumn<bool>(
                name: "QualityControl",
                table: "RMDocumentTypeMappings",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down loses every QualityControl flag set after Up, including any mapping switched to
            // true.
            migrationBuilder.DropColumn(
                name: "QualityControl",
                table: "RMDocumentTypeMappings");
        }
    }
}
