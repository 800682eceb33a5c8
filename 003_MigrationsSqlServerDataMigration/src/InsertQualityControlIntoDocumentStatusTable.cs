using Data.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using SqlKata.Execution;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(Shared.Data.DbContexts.AppDbContext))]
    [Migration("20250521113745_InsertQualityControlIntoDocumentStatusTable")]
    public partial class InsertQualityControlIntoDocumentStatusTable : Migration
    {
    }
}
