/*
 * Document type service that adds nothing to EntityService beyond implementing
 * IDocumentTypeService with the context factory.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class DocumentTypeService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<DocumentType>(contextFactory), IDocumentTypeService;
