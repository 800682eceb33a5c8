using Shared.Data.Filters;
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface ISupplierService
{
    Task<List<Supplier>> GetAllAsync(SupplierFilter filter);
    Task<Supplier> FindByIdAsync(Guid id, string[]? includes = null);
    /// <summary>
    /// Stores the supplier with its relations; new ones are added.
    /// </summary>
    Task UpdateAsync(Supplier supplier);
}
