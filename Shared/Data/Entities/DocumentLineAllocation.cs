namespace Shared.Data.Entities;

/// <summary>
/// Quantity of a product booked against a document line. It can also be tied to a unit of measure,
/// a lot, and origin and destination handling units, each through a nullable key and a navigation.
/// </summary>
public class DocumentLineAllocation : Entity
{
    public Guid? DocumentLineId { get; set; }
    public Guid? ProductId { get; set; }
    public Product Product { get; set; } = null!;
    public decimal Quantity { get; set; }
    public Guid? UOMId { get; set; }
    public UOM? UOM { get; set; }
    public Guid? LotId { get; set; }
    public Lot? Lot { get; set; }
    public Guid? OriginHandlingUnitId { get; set; }
    public HandlingUnit? OriginHandlingUnit { get; set; }
    public Guid? DestinationHandlingUnitId { get; set; }
    public HandlingUnit? DestinationHandlingUnit { get; set; }
}
