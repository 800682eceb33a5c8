/*
 * Reads and stores documents through the EntityService helpers. A new document gets the next
 * number in its type and series, plus a barcode built from those values, before it is stored.
 * Listing documents loads only their status, while the barcode lookup loads the full graph.
 */
using Microsoft.EntityFrameworkCore;
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Shared.Services;

public class DocumentService(IDbContextFactory<AppDbContext> contextFactory) : EntityService<Document>(contextFactory), IDocumentService
{
    /// <summary>
    /// Include paths for the full document graph, down to each allocation's product, unit, lot and
    /// handling units. Only the barcode lookup passes them.
    /// </summary>
    private static readonly string[] Includes =
    [
        "DocumentType", "Series", "DocumentStatus", "Supplier.SupplierLayingHouses", "Customer",
        "OriginLocation", "DestinationLocation", "Driver", "Vehicle", "DocumentLines.Product",
        "DocumentLines.DocumentLineAllocations.Product.StockTrackingType",
        "DocumentLines.DocumentLineAllocations.Product.ProductType",
        "DocumentLines.DocumentLineAllocations.UOM", "DocumentLines.DocumentLineAllocations.Lot",
        "DocumentLines.DocumentLineAllocations.OriginHandlingUnit",
        "DocumentLines.DocumentLineAllocations.DestinationHandlingUnit"
    ];

    public async Task<Document> SaveDocumentAsync(Document document)
    {
        // Only a document without an Id is numbered; an existing one keeps its number and barcode.
        // DocumentType and Series must already be set, and their Ids must be stored values.
        if (!document.Id.HasValue)
        {
            await using var db = await ContextFactory.CreateDbContextAsync();
            // Highest number so far for this type and series. The nullable cast makes MaxAsync
            // return null when there are no rows, instead of throwing.
            int? lastNumber = await db.Documents
                .Where(d => d.DocumentTypeId == document.DocumentType.Id && d.SeriesId == document.Series.Id)
                .MaxAsync(d => (int?)d.Number);
            // The first document in a type and series gets 1; after a maximum of 41, the next one
            // gets 42.
            document.Number = (lastNumber ?? 0) + 1;
            // D6 pads the number to six digits, so type ENT, series A and number 42 give
            // ENTA000042.
            document.Barcode = $"{document.DocumentType.Code}{document.Series.Code}{document.Number:D6}";
        }
        await StoreAsync(document);
        return document;
    }

    /// <summary>
    /// Filters by the type's code, with the newest Date first and higher numbers first within the
    /// same Date. Only DocumentStatus is included.
    /// </summary>
    public Task<List<Document>> GetAllAsync(string documentTypeCode) =>
        QueryAsync(q => q.Where(d => d.DocumentType.Code == documentTypeCode).OrderByDescending(d => d.Date).ThenByDescending(d => d.Number), ["DocumentStatus"]);

    /// <summary>
    /// SingleOrDefault returns null for an unknown barcode and throws if two documents share one.
    /// </summary>
    public async Task<Document?> FindByBarcodeAsync(string barcode) =>
        (await QueryAsync(q => q.Where(d => d.Barcode == barcode), Includes)).SingleOrDefault();
}
