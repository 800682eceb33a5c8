/*
 * Shows a document looked up by its Barcode route value, with its header fields and its line
 * allocations. Load runs every time the route parameters are set. A barcode with no matching
 * document shows an error and sends the user back to the list for DocTypeCode. Opening an
 * allocation shows DocumentLineAllocationDetailDialog. The document is saved only if the dialog
 * returns that same allocation, and it is reloaded in every case.
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;
using Server.Client.Dialogs;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Pages;

[Route("/Documents/{DocTypeCode}/{Barcode}")]
public partial class DocumentDetail
{
    [Parameter] public string DocTypeCode { get; set; } = string.Empty;
    /// <summary>
    /// Barcode alone selects the document; DocTypeCode is used only to build the way back.
    /// </summary>
    [Parameter] public string Barcode { get; set; } = string.Empty;

    [Inject] private IDocumentService DocumentService { get; set; } = null!;
    [Inject] private IDialogService DialogService { get; set; } = null!;
    [Inject] private ISnackbar Snackbar { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    /// <summary>
    /// This stays null until Load finishes, and again when a barcode has no match.
    /// </summary>
    private Document? document;

    /// <summary>
    /// This may only be read once document is loaded, because it dereferences document without a
    /// check. Parts that can be missing, such as Supplier or Driver, give a null Value.
    /// </summary>
    private IEnumerable<(string Label, string? Value)> HeaderFields =>
    [
        ("Documento", document!.Barcode),
        ("Data", document.Date.ToString("dd/MM/yyyy")),
        ("Estado", document.DocumentStatus.Description),
        ("Fornecedor", document.Supplier?.Name),
        ("Cliente", document.Customer?.Name),
        ("Armazem Origem", document.OriginLocation?.Name),
        ("Armazem Destino", document.DestinationLocation?.Name),
        ("Documento Fornecedor", document.SupplierDocumentReference),
        ("Motorista", document.Driver?.Name),
        ("Viatura", document.Vehicle?.Model),
    ];

    protected override Task OnParametersSetAsync() => Load();

    private async Task Load()
    {
        // The lookup uses Barcode only, so a barcode from a different document type still loads.
        document = await DocumentService.FindByBarcodeAsync(Barcode);
        if (document == null)
        {
            Snackbar.Add("Documento não encontrado", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            // Navigating away here keeps the page from rendering HeaderFields with a null
            // document.
            GoBack();
        }
    }

    private void GoBack() => NavigationManager.NavigateTo($"/scan-terminal/Documents/{DocTypeCode}");

    private async Task OpenAllocation(DocumentLine line, DocumentLineAllocation allocation)
    {
        // Gathers both the origin and the destination handling unit of every allocation on every
        // line. OfType drops the nulls and Distinct removes repeats. For example, allocations
        // (U1→U2) and (U2→none) give [U1, U2].
        List<HandlingUnit> handlingUnits = document!.DocumentLines
            .SelectMany(l => l.DocumentLineAllocations)
            .SelectMany(a => new[] { a.OriginHandlingUnit, a.DestinationHandlingUnit })
            .OfType<HandlingUnit>()
            .Distinct()
            .ToList();
        var parameters = new DialogParameters<DocumentLineAllocationDetailDialog>
        {
            { d => d.Document, document },
            { d => d.DocumentLine, line },
            { d => d.DocumentLineAllocation, allocation },
            { d => d.HandlingUnits, handlingUnits },
        };
        // A null title leaves the dialog to supply its own.
        IDialogReference dialog = await DialogService.ShowAsync<DocumentLineAllocationDetailDialog>(null, parameters, new DialogOptions { FullWidth = true });
        // A cancelled dialog yields a null result or different Data, so nothing is saved.
        DialogResult? result = await dialog.Result;
        // The dialog edits the allocation in place, so a cancelled edit is dropped by reloading.
        if (result?.Data == allocation)
            await DocumentService.SaveDocumentAsync(document);
        // Reloading either way discards edits that a cancelled dialog left on the in-memory
        // allocation.
        await Load();
    }
}
