/*
 * Backfills a status-change row for each document that has none, recording the document's current
 * status, creator and creation time. Queries run through the query factory and transaction from
 * SqlKataManager rather than the migration builder. Down is empty, so the inserted rows remain.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Shared.Data.DbContexts;
using Shared.Data.Managers;
using SqlKata.Execution;
using System;
using System.Collections.Generic;

#nullable disable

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
            var db = SqlKataManager.GetQueryFactory();
            var transaction = SqlKataManager.GetTransaction();

            // Loads every document row in one query.
            var documents = db.Query("Documents").Get(transaction: transaction);

            foreach (var document in documents)
            {
                // Any existing row for the document, deleted or not, skips it, so rerunning
                // inserts nothing twice.
                var existingChange = db.Query("DocumentStatusChanges")
                    .Where("DocumentId", (Guid)document.Id)
                    .FirstOrDefault(transaction: transaction);

                if (existingChange is null)
                {
                    // Timestamps reuse the document's CreatedAt, and IsDeleted is copied so
                    // soft-deleted documents get soft-deleted history.
                    db.Query("DocumentStatusChanges").Insert(new Dictionary<string, object>
                    {
                        { "Id", Guid.NewGuid() },
                        { "DocumentId", document.Id },
                        { "NewDocumentStatusId", document.DocumentStatusId },
                        { "ChangedAt", document.CreatedAt },
                        { "ChangedByUserId", document.CreatedByUserId },
                        { "CreatedAt", document.CreatedAt },
                        { "UpdatedAt", document.CreatedAt },
                        { "IsDeleted", document.IsDeleted }
                    }, transaction: transaction);
                }
            }
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}
