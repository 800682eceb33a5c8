/*
 * Fills a new database with a small set of reference rows and two sample documents, using two
 * saves. The first save writes types, statuses, terminals, locations, products, suppliers,
 * customers, drivers, vehicles, units and handling unit types. The second save adds lots, which
 * need the stored products' Ids, and documents that reuse the objects from the first batch.
 * Related objects are inserted through their navigations, not through their own sets.
 */
using Shared.Data.DbContexts;
using Shared.Data.Entities;
using Shared.Data.ValueObjects;

namespace Server;

/// <summary>
/// What the scan-terminal jobs need on a new database, no more.
/// </summary>
public static class SeedData
{
    /// <summary>
    /// Uses the context the caller passes in; it neither creates nor disposes one.
    /// </summary>
    public static async Task SeedAsync(AppDbContext db)
    {
        // incoming and outgoing are kept in variables because the sample documents below point at
        // them.
        DocumentType incoming = new() { Code = "ENT", Description = "Entrada", OperationType = OperationType.Incoming };
        DocumentType outgoing = new() { Code = "SAI", Description = "Saída", OperationType = OperationType.Outgoing };
        db.DocumentTypes.AddRange(incoming, outgoing,
            new DocumentType { Code = "TRI", Description = "Transferência Interna", OperationType = OperationType.Internal },
            new DocumentType { Code = "TRE", Description = "Transferência Externa", OperationType = OperationType.External });

        // open is kept for the sample documents. Both documents start with this status.
        DocumentStatus open = new() { Code = "open", Description = "Aberto" };
        db.DocumentStatuses.AddRange(open, new DocumentStatus { Code = "confirmed", Description = "Confirmado" });

        Series seriesA = new() { Code = "A" };
        // Series are never added to db.Series directly. A and B are inserted because EF tracks the
        // whole graph through Terminal.Series, and T3 has no series.
        db.Terminals.AddRange(
            new Terminal { Code = "T1", Series = seriesA },
            new Terminal { Code = "T2", Series = new Series { Code = "B" } },
            new Terminal { Code = "T3" });

        // central and north appear only as Parent of the four stock locations, so they are
        // inserted through those navigations with HasStock left false.
        Location central = new() { Name = "Armazém Central" };
        Location north = new() { Name = "Armazém Norte" };
        Location chamber1 = new() { Name = "Câmara 1", HasStock = true, Parent = central };
        db.Locations.AddRange(chamber1,
            new Location { Name = "Câmara 2", HasStock = true, Parent = central },
            new Location { Name = "Cais Norte 1", HasStock = true, Parent = north },
            new Location { Name = "Cais Norte 2", HasStock = true, Parent = north });

        ProductType rawEgg = new() { Code = "rawegg", Description = "Ovo cru" };
        ProductType packedEgg = new() { Code = "packedegg", Description = "Ovo embalado" };
        // Both products share this one StockTrackingType object, so a single row with code lot is
        // written.
        StockTrackingType lotTracking = new() { Code = "lot" };
        Product eggs = new() { Name = "Ovos Classe A", ProductType = rawEgg, StockTrackingType = lotTracking };
        Product eggBox = new() { Name = "Caixa Ovos L", ProductType = packedEgg, StockTrackingType = lotTracking };
        db.Products.AddRange(eggs, eggBox);

        // farm is kept in a variable for the incoming sample document. Its product type link and
        // two laying houses are inserted with it.
        Supplier farm = new()
        {
            Name = "Quinta do Vale",
            SupplierProductTypes = [new SupplierProductType { ProductType = rawEgg }],
            SupplierLayingHouses = [new SupplierLayingHouse { EggProducerCode = "3PT1001" }, new SupplierLayingHouse { EggProducerCode = "3PT1002" }]
        };
        // The last supplier has no product type links, so SupplierService.GetAllAsync drops it
        // whenever its filter has ProductTypeIds.
        db.Suppliers.AddRange(farm,
            new Supplier { Name = "Aviário Sol", SupplierProductTypes = [new SupplierProductType { ProductType = rawEgg }], SupplierLayingHouses = [new SupplierLayingHouse { EggProducerCode = "2PT2010" }] },
            new Supplier { Name = "Ovopack", SupplierProductTypes = [new SupplierProductType { ProductType = packedEgg }], SupplierLayingHouses = [new SupplierLayingHouse { EggProducerCode = "1PT3001" }] },
            new Supplier { Name = "Transportes Lima" });

        Customer customer = new() { Name = "Supermercado Central" };
        db.Customers.AddRange(customer, new Customer { Name = "Pastelaria Doce" });
        db.Drivers.AddRange(new Driver { Name = "João Silva" }, new Driver { Name = "Maria Costa" });
        db.Vehicles.AddRange(new Vehicle { Model = "Volvo FH" }, new Vehicle { Model = "Renault Master" });

        UOM unit = new() { Name = "Unidade" };
        UOM box = new() { Name = "Caixa" };
        db.UOMs.AddRange(unit, box, new UOM { Name = "Dúzia" });
        // HandlingUnitType.Pallet supplies the code, so code that compares against the constant
        // finds this row.
        db.HandlingUnitTypes.AddRange(new HandlingUnitType { Code = HandlingUnitType.Pallet }, new HandlingUnitType { Code = "box" });

        await db.SaveChangesAsync();

        // Lot has only ProductId and no Product navigation, so the lots are built after the first
        // save from eggs.Id and eggBox.Id.
        Lot rawEggLot = new() { Code = "LR0001", ProductId = eggs.Id };
        Lot eggBoxLot = new() { Code = "LE0001", ProductId = eggBox.Id };
        db.Lots.AddRange(rawEggLot, eggBoxLot, new Lot { Code = "LE0002", ProductId = eggBox.Id });

        // Both documents have Number 1 in series A, but their types differ, so they do not clash
        // with per-type-and-series numbering. Their barcodes follow the same pattern: ENT + A +
        // 000001.
        db.Documents.AddRange(
            new Document
            {
                Number = 1, Barcode = "ENTA000001", Date = DateTime.Today, DocumentType = incoming, Series = seriesA,
                DocumentStatus = open, Supplier = farm, DestinationLocation = chamber1, SupplierDocumentReference = "GR 123",
                DocumentLines = [new DocumentLine { Product = eggs, OrderedQuantity = 360, DocumentLineAllocations = [new DocumentLineAllocation { Product = eggs, Quantity = 360, UOM = unit, Lot = rawEggLot }] }]
            },
            new Document
            {
                Number = 1, Barcode = "SAIA000001", Date = DateTime.Today, DocumentType = outgoing, Series = seriesA,
                DocumentStatus = open, Customer = customer, OriginLocation = chamber1,
                DocumentLines = [new DocumentLine { Product = eggBox, OrderedQuantity = 10, DocumentLineAllocations = [new DocumentLineAllocation { Product = eggBox, Quantity = 10, UOM = box, Lot = eggBoxLot }] }]
            });

        // Inserts the lots, documents, lines and allocations. The allocations point at rawEggLot
        // and eggBoxLot, which are tracked since the AddRange above.
        await db.SaveChangesAsync();
    }
}
