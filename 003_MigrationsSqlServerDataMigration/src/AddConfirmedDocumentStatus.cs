#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250616151716_AddConfirmedDocumentStatus")]
public partial class AddConfirmedDocumentStatus : Microsoft.EntityFrameworkCore.Migrations.Migration
{
  #region Constructors and Destructors

  /// <inheritdoc />
  public AddConfirmedDocumentStatus()
  { }

  #endregion
}
