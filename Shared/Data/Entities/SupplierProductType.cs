/*
 * Link row that ties a supplier to one product type.
 */
namespace Shared.Data.Entities;

public class SupplierProductType : Entity
{
    public Guid? SupplierId { get; set; }
    public Guid? ProductTypeId { get; set; }
    public ProductType? ProductType { get; set; }
}
