/*
 * Builds a provider from the host's service registrations over a freshly seeded database, with no
 * renderer, and calls the services directly: location filters, supplier filters by product type,
 * lots by product and numbering of new documents by type and series.
 */
using Microsoft.Extensions.DependencyInjection;
using Server;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Program.Tests;

/// <summary>
/// The services as the host registers them, over the host's seed.
/// </summary>
public class ServiceTests : DatabaseTest
{
    private readonly ServiceProvider _services;

    public ServiceTests()
    {
        using (var db = CreateContext())
            SeedData.SeedAsync(db).GetAwaiter().GetResult();
        _services = new ServiceCollection().AddProgramServices(Configuration).BuildServiceProvider();
    }

    private T Get<T>() where T : notnull => _services.GetRequiredService<T>();

    [Fact]
    public async Task Locations_are_filtered_by_stock_and_parent()
    {
        // Both filters apply together; the Parent include loads each location's parent, which the
        // second assert needs.
        var stocked = await Get<ILocationService>().GetAllAsync(new LocationFilter { HasStock = true }, ["Parent"]);
        Assert.Equal(["Cais Norte 1", "Cais Norte 2", "Câmara 1", "Câmara 2"], stocked.Select(l => l.Name).Order());
        Assert.All(stocked, l => Assert.NotNull(l.Parent));

        // Câmara 1's parent also holds Câmara 2, so filtering by it with stock leaves those two.
        Guid? centralId = stocked.First(l => l.Name == "Câmara 1").ParentId;
        var underCentral = await Get<ILocationService>().GetAllAsync(new LocationFilter { ParentId = centralId, HasStock = true });
        Assert.Equal(["Câmara 1", "Câmara 2"], underCentral.Select(l => l.Name));
    }

    [Fact]
    public async Task Suppliers_are_filtered_by_their_product_types_and_lots_by_product()
    {
        var productTypes = await Get<IProductTypeService>().GetAllAsync();
        // Passing every product type keeps each supplier that has at least one; Transportes Lima
        // has none, leaving 3.
        var all = await Get<ISupplierService>().GetAllAsync(new SupplierFilter { ProductTypeIds = productTypes.Select(pt => pt.Id!.Value).ToList() });
        Assert.DoesNotContain(all, s => s.Name == "Transportes Lima");
        Assert.Equal(3, all.Count);

        // Ovopack is the only supplier of the packedegg type.
        var packed = await Get<ISupplierService>().GetAllAsync(new SupplierFilter { ProductTypeIds = [productTypes.Single(pt => pt.Code == "packedegg").Id!.Value] });
        Assert.Equal("Ovopack", Assert.Single(packed).Name);

        var eggBox = CreateContext().Products.Single(p => p.Name == "Caixa Ovos L");
        var lots = await Get<ILotService>().GetAllAsync(new LotFilter { ProductId = eggBox.Id });
        Assert.Equal(["LE0001", "LE0002"], lots.Select(l => l.Code));
    }

    [Fact]
    public async Task A_new_document_takes_the_next_number_of_its_type_and_series()
    {
        var types = await Get<IDocumentTypeService>().GetAllAsync();
        var terminals = await Get<ITerminalService>().GetAllAsync();
        var status = (await Get<IDocumentStatusService>().GetAllAsync()).First(s => s.Code == "open");
        Document New(string seriesCode) => new()
        {
            DocumentType = types.Single(t => t.Code == "ENT"),
            Series = terminals.First(t => t.Series?.Code == seriesCode).Series!,
            DocumentStatus = status,
            Date = DateTime.Today,
        };

        // Type ENT gets number 2 in series A and number 1 in series B, so numbering counts per
        // type and series and the seed already holds one ENT document in A; the total of 3
        // confirms it.
        var second = await Get<IDocumentService>().SaveDocumentAsync(New("A"));
        var firstOfB = await Get<IDocumentService>().SaveDocumentAsync(New("B"));

        Assert.Equal((2, "ENTA000002"), (second.Number, second.Barcode));
        Assert.Equal((1, "ENTB000001"), (firstOfB.Number, firstOfB.Barcode));
        Assert.Equal(3, CreateContext().Documents.Count(d => d.DocumentType.Code == "ENT"));
    }
}
