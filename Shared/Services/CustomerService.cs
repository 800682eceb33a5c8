/*
 * Customer service that adds nothing of its own to EntityService, which it builds with the context
 * factory.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class CustomerService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Customer>(contextFactory), ICustomerService;
