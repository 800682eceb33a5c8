/*
 * Document header with its lines. Each reference is a nullable Guid key plus a navigation.
 * DocumentType, Series and DocumentStatus are declared non-null but start null, so they must be
 * loaded or set before use. DocumentService numbers documents within each type and series, and
 * builds Barcode from the type code, series code and a six-digit number.
 */
namespace Shared.Data.Entities;

public class Document : Entity
{
    public int Number { get; set; }
    public string Barcode { get; set; } = string.Empty;
    public DateTime Date { get; set; }
    public Guid? DocumentTypeId { get; set; }
    public DocumentType DocumentType { get; set; } = null!;
    public Guid? SeriesId { get; set; }
    public Series Series { get; set; } = null!;
    public Guid? DocumentStatusId { get; set; }
    public DocumentStatus DocumentStatus { get; set; } = null!;
    public Guid? SupplierId { get; set; }
    public Supplier? Supplier { get; set; }
    public Guid? CustomerId { get; set; }
    public Customer? Customer { get; set; }
    public Guid? OriginLocationId { get; set; }
    public Location? OriginLocation { get; set; }
    public Guid? DestinationLocationId { get; set; }
    public Location? DestinationLocation { get; set; }
    public string? SupplierDocumentReference { get; set; }
    public Guid? DriverId { get; set; }
    public Driver? Driver { get; set; }
    public Guid? VehicleId { get; set; }
    public Vehicle? Vehicle { get; set; }
    public List<DocumentLine> DocumentLines { get; set; } = [];
}
