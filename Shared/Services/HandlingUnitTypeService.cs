/*
 * Handling unit type service that adds nothing to EntityService beyond implementing
 * IHandlingUnitTypeService with the context factory.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class HandlingUnitTypeService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<HandlingUnitType>(contextFactory), IHandlingUnitTypeService;
