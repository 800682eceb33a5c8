/*
 * Product whose tracking type and product type navigations are non-nullable, each paired with a
 * nullable key.
 */
namespace Shared.Data.Entities;

public class Product : Entity
{
    public string Name { get; set; } = string.Empty;
    public Guid? StockTrackingTypeId { get; set; }
    public StockTrackingType StockTrackingType { get; set; } = null!;
    public Guid? ProductTypeId { get; set; }
    public ProductType ProductType { get; set; } = null!;
}
