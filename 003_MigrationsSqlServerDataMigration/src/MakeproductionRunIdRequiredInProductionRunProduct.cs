using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

using Microsoft.EntityFrameworkCore.Infrastructure;
using Shared.Data.DbContexts;

[DbContext(typeof(AppDbContext))]
[Migration("20250707150651_MakeproductionRunIdRequiredInProductionRunProduct")]
public partial class MakeproductionRunIdRequiredInProductionRunProduct : Migration
{
}
