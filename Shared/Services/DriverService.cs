/*
 * Driver service that adds nothing of its own to EntityService, which it builds with the context
 * factory.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class DriverService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Driver>(contextFactory), IDriverService;
