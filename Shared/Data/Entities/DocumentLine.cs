/*
 * Line of a document: a product and its ordered quantity, with allocations giving quantities by
 * unit, lot and handling unit.
 */
namespace Shared.Data.Entities;

public class DocumentLine : Entity
{
    public Guid? DocumentId { get; set; }
    public Guid? ProductId { get; set; }
    public Product Product { get; set; } = null!;
    public decimal OrderedQuantity { get; set; }
    public List<DocumentLineAllocation> DocumentLineAllocations { get; set; } = [];
}
