using Shared.Data.Entities;

namespace Shared.Interfaces;

public interface IDocumentService
{
    /// <summary>
    /// A new document gets the next number of its type and series and a barcode made from the
    /// type code, the series code and that number; an existing one is updated with everything it
    /// holds, new lines, allocations and handling units included.
    /// </summary>
    Task<Document> SaveDocumentAsync(Document document);
    Task<List<Document>> GetAllAsync(string documentTypeCode);
    /// <summary>
    /// The document with its header relations, its lines and their allocations; null if none has
    /// that barcode.
    /// </summary>
    Task<Document?> FindByBarcodeAsync(string barcode);
}
