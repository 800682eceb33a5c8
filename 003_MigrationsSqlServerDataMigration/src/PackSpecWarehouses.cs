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
    }
}
