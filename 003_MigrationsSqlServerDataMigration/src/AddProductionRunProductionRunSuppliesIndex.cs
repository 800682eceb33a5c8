using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250707165710_AddProductionRunProductionRunSuppliesIndex")]
public partial class AddProductionRunProductionRunSuppliesIndex : Migration
{
}
