using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations;

[DbContext(typeof(AppDbContext))]
[Migration("20250703170005_RenameProductionRunProductionToProductionRunProcutionOrder")]
public partial class RenameProductionRunProductionToProductionRunProcutionOrder : Migration;
