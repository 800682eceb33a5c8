/*
 * Inserts a "qualitycontrol" row into DocumentStatuses and deletes it on rollback. Both steps run
 * through SqlKataManager's query factory instead of MigrationBuilder operations. The fixed
 * QualityControlId ties Up and Down to the same row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using SqlKata.Execution;

#nullable disable

namespace Migrations.SqlServer.Data.Migrations
{
    [DbContext(typeof(AppDbContext))]
    [Migration("20250521113745_InsertQualityControlIntoDocumentStatusTable")]
    public partial class InsertQualityControlIntoDocumentStatusTable : Migration
    {
        /// <summary>
        /// Kept in a static field so that Up and Down can never disagree on the key.
        /// </summary>
        private static readonly Guid QualityControlId = new("9b2f6c1e-7d4a-4e8b-b3c5-0a1d2e3f4a5b");

        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The insert executes at once through SqlKata instead of being queued on
            // migrationBuilder, so it does not appear in a generated migration script. It runs on
            // the transaction that SqlKataManager.GetTransaction() returns.
            SqlKataManager.GetQueryFactory().Query("DocumentStatuses")
                .Insert(new { Id = QualityControlId, Code = "qualitycontrol", Description = "Controlo de qualidade" },
                    SqlKataManager.GetTransaction());
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The delete is scoped to the fixed Id, so other statuses are untouched.
            SqlKataManager.GetQueryFactory().Query("DocumentStatuses")
                .Where("Id", QualityControlId)
                .Delete(SqlKataManager.GetTransaction());
        }
    }
}
