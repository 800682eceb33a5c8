/*
 * Supplier with its linked product types and laying houses; both lists start empty.
 */
namespace Shared.Data.Entities;

public class Supplier : Entity
{
    public string Name { get; set; } = string.Empty;
    public List<SupplierProductType> SupplierProductTypes { get; set; } = [];
    public List<SupplierLayingHouse> SupplierLayingHouses { get; set; } = [];
}
