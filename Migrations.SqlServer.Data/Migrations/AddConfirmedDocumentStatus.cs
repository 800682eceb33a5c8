/*
 * Seeds one "confirmed" row into DocumentStatuses under a fixed Id, and removes that same row on
 * rollback. Up and Down must use the identical Guid, because Down finds the row only by it.
 */
#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250616151716_AddConfirmedDocumentStatus")]
public partial class AddConfirmedDocumentStatus : Migration
{
  #region Constructors and Destructors

  /// <inheritdoc />
  public AddConfirmedDocumentStatus()
  { }

  #endregion

  #region Methods

  /// <inheritdoc />
  protected override void Up(MigrationBuilder migrationBuilder)
  {
    // The Id is a literal rather than generated, so other code and Down can address this status by
    // a known key. The column types are spelled out for each inserted value.
    migrationBuilder.InsertData(
      table: "DocumentStatuses",
      columns: new[] { "Id", "Code", "Description" },
      columnTypes: new[] { "uniqueidentifier", "nvarchar(max)", "nvarchar(max)" },
      values: new object[] { new Guid("5d0c4a8e-3f6b-4b0e-9a51-2c7e8f1d6b3a"), "confirmed", "Confirmado" });
  }

  /// <inheritdoc />
  protected override void Down(MigrationBuilder migrationBuilder)
  {
    // The delete matches on Id alone, so the row goes even if its Code or Description were edited
    // after Up.
    migrationBuilder.DeleteData(
      table: "DocumentStatuses",
      keyColumn: "Id",
      keyColumnType: "uniqueidentifier",
      keyValue: new Guid("5d0c4a8e-3f6b-4b0e-9a51-2c7e8f1d6b3a"));
  }

  #endregion
}
