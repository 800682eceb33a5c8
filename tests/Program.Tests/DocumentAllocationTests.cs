/*
 * Drives DocumentLineAllocationDetailDialog and the DocumentDetail page through bUnit, against a
 * database that the constructor fills with one product, a Pallet handling-unit type and two
 * one-line documents: IN1, Incoming with a supplier, and OUT1, Outgoing. The MudBlazor and host
 * services are registered, and the popover and dialog providers are rendered. Dialogs appear
 * inside the rendered MudDialogProvider, so the tests look for them through provider. OpenDialog
 * shows the dialog for a document's first allocation and returns once LoadedDialog sees its units
 * loaded. Fire retries an event whose element a re-render has replaced.
 */
using System.Reflection;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;
using Server;
using Server.Client.Dialogs;
using Server.Client.Pages;
using Shared.Data.Entities;
using Shared.Data.ValueObjects;
using Shared.Interfaces;

namespace Program.Tests;

public class DocumentAllocationTests : DatabaseTest, IAsyncDisposable
{
    /// <summary>
    /// Bound for every wait on rendered state or stored data; a wait that runs past it fails the
    /// test.
    /// </summary>
    private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);
    private readonly BunitContext ctx = new();
    private readonly IRenderedComponent<MudDialogProvider> provider;

    public DocumentAllocationTests()
    {
        using (var db = CreateContext())
        {
            // The product's tracking type, product type and, later, the lots and lines are new
            // objects in one graph, so Add inserts them all with the documents.
            var product = new Product { Name = "Ovo", StockTrackingType = new() { Code = "lot" }, ProductType = new() { Code = "rawegg" } };
            db.Products.Add(product);
            // Both documents share this unit, status and series, so each is stored once.
            var (uom, status, series) = (new UOM { Name = "DZ" }, new DocumentStatus { Code = "open", Description = "Aberto" }, new Series { Code = "A" });
            db.HandlingUnitTypes.Add(new HandlingUnitType { Code = HandlingUnitType.Pallet });
            // Barcode and type code are the same string, so IN1 is both the document type and the
            // barcode that OpenDialog looks up; each line orders 10 and has one allocation of 10
            // in lot "L" plus that code.
            foreach (var (code, operationType) in new[] { ("IN1", OperationType.Incoming), ("OUT1", OperationType.Outgoing) })
                db.Documents.Add(new Document
                {
                    Barcode = code, Number = 1, Date = DateTime.Today, DocumentStatus = status, Series = series,
                    DocumentType = new() { Code = code, Description = code, OperationType = operationType },
                    Supplier = operationType == OperationType.Incoming ? new Supplier { Name = "Quinta" } : null,
                    DocumentLines = [new() { Product = product, OrderedQuantity = 10, DocumentLineAllocations =
                        [new() { Product = product, Quantity = 10, UOM = uom, Lot = new() { Code = "L" + code, ProductId = product.Id } }] }],
                });
            db.SaveChanges();
        }
        ctx.Services.AddMudServices();
        ctx.Services.AddProgramServices(Configuration);
        // Loose mode answers JavaScript calls from MudBlazor components with default values
        // instead of failing the render.
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        ctx.Render<MudPopoverProvider>();
        provider = ctx.Render<MudDialogProvider>();
    }

    /// <summary>
    /// Disposing the context also disposes the rendered components and the registered services.
    /// </summary>
    public ValueTask DisposeAsync() => ctx.DisposeAsync();

    /// <summary>
    /// Matches on inner HTML, so an icon class or a caption both work; First throws if no button
    /// contains the text.
    /// </summary>
    private static AngleSharp.Dom.IElement Button<T>(IRenderedComponent<T> component, string content) where T : IComponent =>
        component.FindAll("button").First(b => b.InnerHtml.Contains(content));

    // MudBlazor renders on its own too, which can replace an element between finding it and firing its
    // event; a handler that waits for a dialog is left running.
    private static async Task Fire(Func<Task> fire)
    {
        // Attempts 0 to 9 swallow a stale handler id and try again; on attempt 10 the exception
        // propagates. Each attempt waits at most 500 ms, and await await rethrows a failure of the
        // handler when it ends first.
        for (var attempt = 0; ; attempt++)
            try { var task = fire(); await await Task.WhenAny(task, Task.Delay(500)); return; }
            catch (Bunit.Rendering.UnknownEventHandlerIdException) when (attempt < 10) { }
    }

    // The dialog loads its units last; Pack needs what it loads before them.
    private IRenderedComponent<DocumentLineAllocationDetailDialog> LoadedDialog()
    {
        // Reads the private UOMs field by reflection, so renaming or retyping it breaks this
        // lookup; a dialog whose unit list stays empty never counts as loaded and the wait times
        // out.
        var uoms = typeof(DocumentLineAllocationDetailDialog).GetField("UOMs", BindingFlags.NonPublic | BindingFlags.Instance)!;
        bool Loaded(IRenderedComponent<DocumentLineAllocationDetailDialog> d) => ((List<UOM>)uoms.GetValue(d.Instance)!).Count > 0;
        // Single demands exactly one loaded dialog, so a test must close a dialog before it opens
        // the next.
        provider.WaitForState(() => provider.FindComponents<DocumentLineAllocationDetailDialog>().Any(Loaded), Timeout);
        return provider.FindComponents<DocumentLineAllocationDetailDialog>().Single(Loaded);
    }

    private async Task<(IRenderedComponent<DocumentLineAllocationDetailDialog>, DocumentLineAllocation)> OpenDialog(string barcode)
    {
        // The allocation instance passed to the dialog is the one returned here, so the tests can
        // read the dialog's changes from it afterwards.
        var document = (await ctx.Services.GetRequiredService<IDocumentService>().FindByBarcodeAsync(barcode))!;
        var line = document.DocumentLines[0];
        var parameters = new DialogParameters<DocumentLineAllocationDetailDialog>
        {
            { d => d.Document, document }, { d => d.DocumentLine, line },
            { d => d.DocumentLineAllocation, line.DocumentLineAllocations[0] }, { d => d.HandlingUnits, new List<HandlingUnit>() },
        };
        // Shown through the provider's dispatcher so the dialog renders on the renderer's thread;
        // the title is null.
        await provider.InvokeAsync(() => ctx.Services.GetRequiredService<IDialogService>().ShowAsync<DocumentLineAllocationDetailDialog>(null, parameters));
        return (LoadedDialog(), line.DocumentLineAllocations[0]);
    }

    [Fact]
    public async Task Pack_labels_the_pallet_by_operation_type_and_refuses_a_second_time()
    {
        // The same action gives a PAL label on the incoming document and an SSCC label on the
        // outgoing one; the second click must keep the label and show the snackbar. Cancel closes
        // the dialog so that LoadedDialog finds only the next one.
        foreach (var (barcode, label) in new[] { ("IN1", "PAL0001"), ("OUT1", "SSCC00000001") })
        {
            var (dialog, allocation) = await OpenDialog(barcode);
            await Fire(() => Button(dialog, "fa-pallet-boxes").ClickAsync(new()));
            await Fire(() => Button(dialog, "fa-pallet-boxes").ClickAsync(new()));
            Assert.Equal(label, allocation.DestinationHandlingUnit?.LabelCode);
            Assert.Contains($"value=\"{label}\"", dialog.Markup);
            Assert.Contains(ctx.Services.GetRequiredService<ISnackbar>().ShownSnackbars, s => s.Message == "Já paletizado");
            await Fire(() => Button(dialog, "Cancelar").ClickAsync(new()));
        }
    }

    [Fact]
    public async Task Plus_button_stores_the_producer_code_on_the_supplier()
    {
        // Only IN1 has a supplier, so the producer code can be stored on it.
        var (dialog, _) = await OpenDialog("IN1");
        await Fire(() => Button(dialog, "fa-plus").ClickAsync(new()));
        provider.WaitForState(() => provider.FindComponents<EggProducerCodeDialog>().Any(), Timeout);
        var eggDialog = provider.FindComponent<EggProducerCodeDialog>();
        await Fire(() => eggDialog.Find("input").InputAsync(new() { Value = "PT1234" }));
        await Fire(() => Button(eggDialog, "Confirmar").ClickAsync(new()));
        // The save ends after Fire returns, so a fresh context is polled; Single also requires the
        // supplier to have exactly one laying-house row.
        provider.WaitForAssertion(() =>
        {
            using var db = CreateContext();
            Assert.Equal("PT1234", db.Suppliers.SelectMany(s => s.SupplierLayingHouses).Single().EggProducerCode);
        }, Timeout);
    }

    [Fact]
    public async Task DocumentDetail_stores_a_confirmed_allocation_with_its_new_pallet()
    {
        // The page loads IN1 itself and lists its allocation under the .allocation class; clicking
        // it opens the dialog in provider.
        var page = ctx.Render<DocumentDetail>(p => p.Add(d => d.DocTypeCode, "IN1").Add(d => d.Barcode, "IN1"));
        page.WaitForElement(".allocation", Timeout);
        await Fire(() => page.Find(".allocation").ClickAsync(new()));
        var dialog = LoadedDialog();
        await Fire(() => Button(dialog, "fa-pallet-boxes").ClickAsync(new()));
        await Fire(() => Button(dialog, "Confirmar").ClickAsync(new()));
        // The label must reach the page's row and the database, with exactly one allocation
        // holding a destination unit.
        page.WaitForAssertion(() => Assert.Contains("PAL0001", page.Find(".allocation").TextContent), Timeout);
        using var db = CreateContext();
        Assert.Equal("PAL0001", db.DocumentLineAllocations.Where(a => a.DestinationHandlingUnit != null).Select(a => a.DestinationHandlingUnit!.LabelCode).Single());
    }
}
