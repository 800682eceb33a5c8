/*
 * Copies a Document's header references into an editable model and back again. Number, Barcode,
 * Date and lines are not carried over, so GetEntity yields Number 0, an empty Barcode, a default
 * Date and no lines.
 */
using Shared.Data.Entities;

namespace Shared.Common.Models;

/// <summary>
/// The editable header of a document. A new model holds an empty document type, so markup that
/// reads DocumentType never meets null.
/// </summary>
public class DocumentModel
{
    public Guid? Id { get; set; }
    public DocumentType DocumentType { get; set; } = new();
    /// <summary>
    /// Series and DocumentStatus start null even though their type is non-nullable.
    /// DocumentService.SaveDocumentAsync reads Series.Id and Series.Code for a new document, so
    /// Series must be set first.
    /// </summary>
    public Series Series { get; set; } = null!;
    public DocumentStatus DocumentStatus { get; set; } = null!;
    public Supplier? Supplier { get; set; }
    public Customer? Customer { get; set; }
    public Location? OriginLocation { get; set; }
    public Location? DestinationLocation { get; set; }
    public string? SupplierDocumentReference { get; set; }
    public Driver? Driver { get; set; }
    public Vehicle? Vehicle { get; set; }

    public DocumentModel()
    {
    }

    /// <summary>
    /// Assigns the document's own referenced objects, not copies, so later changes through these
    /// properties affect those same instances.
    /// </summary>
    public DocumentModel(Document document)
    {
        Id = document.Id;
        DocumentType = document.DocumentType;
        Series = document.Series;
        DocumentStatus = document.DocumentStatus;
        Supplier = document.Supplier;
        Customer = document.Customer;
        OriginLocation = document.OriginLocation;
        DestinationLocation = document.DestinationLocation;
        SupplierDocumentReference = document.SupplierDocumentReference;
        Driver = document.Driver;
        Vehicle = document.Vehicle;
    }

    /// <summary>
    /// Id carries over, so an entity built from a stored document's model keeps its Id.
    /// SaveDocumentAsync then treats it as existing and does not renumber it.
    /// </summary>
    public Document GetEntity() => new()
    {
        Id = Id,
        DocumentType = DocumentType,
        Series = Series,
        DocumentStatus = DocumentStatus,
        Supplier = Supplier,
        Customer = Customer,
        OriginLocation = OriginLocation,
        DestinationLocation = DestinationLocation,
        SupplierDocumentReference = SupplierDocumentReference,
        Driver = Driver,
        Vehicle = Vehicle,
    };
}
