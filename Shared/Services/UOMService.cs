/*
 * Unit of measure service that adds nothing to EntityService beyond implementing IUOMService.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class UOMService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<UOM>(contextFactory), IUOMService;
