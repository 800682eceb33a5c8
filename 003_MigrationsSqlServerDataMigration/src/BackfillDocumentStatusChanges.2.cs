#nullable disable

using System;
using System.Linq;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using SqlKata.Execution;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Migrations.SqlServer.Data.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(AppDbContext))]
    [Migration("20250801110920_BackfillDocumentStatusChanges")]
    public partial class BackfillDocumentStatusChanges : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            var query = migrationBuilder
                .ToQueryFactory()
                .Query("Documents");

            // Runs when the migration is built, against whatever database the query factory
            // reaches; the ids then become fixed SQL text, so documents added after this read get
            // no status change.
            var documents = query.GetAsync<Guid>().GetAwaiter().GetResult();
            var current = 1;

            foreach (var document in documents)
            {
                Console.WriteLine($"[{current}/{documents.Count()}] Backfilling status changes for document {document}...");
                current++;

                var documentStatusChangeId = Guid.NewGuid();
                
                // Each document gets its own new Guid, so one insert and one update per document;
                // 1 and 0 are the new and old status values.
                migrationBuilder.Sql($@"
                    INSERT INTO DocumentStatusChanges (Id, DocumentId, ChangedDate, NewStatus, OldStatus)
                    VALUES ('{documentStatusChangeId}', '{document}', '{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ss.fff}', 1, 0);
                ");
                // Must follow the insert so CurrentStatusId refers to the row just added.
                migrationBuilder.Sql($@"
                    UPDATE Documents 
                    SET CurrentStatusId = '{documentStatusChangeId}'
                    WHERE Id = '{document}';
                ");
            }
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
