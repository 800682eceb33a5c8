/*
 * Declares one asynchronous query returning ActivityStatus lists; includes defaults to null and
 * includeDeleted to false.
 */
using System.Collections.Generic;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IActivityStatusService
{
    Task<List<ActivityStatus>> GetAllAsync(string[]? includes = null, bool includeDeleted = false);
}
