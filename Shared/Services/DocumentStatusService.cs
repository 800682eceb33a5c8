/*
 * Document status service that adds nothing to EntityService beyond implementing
 * IDocumentStatusService with the context factory.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class DocumentStatusService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<DocumentStatus>(contextFactory), IDocumentStatusService;
