/*
 * Service contract that returns every product type as a list.
 */
using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IProductTypeService
{
    Task<List<ProductType>> GetAllAsync();
}
