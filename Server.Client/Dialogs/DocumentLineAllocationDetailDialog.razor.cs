/*
 * Code-behind for a MudBlazor dialog that edits one allocation of a document line. On
 * initialisation it loads the units of measure and the pallet handling unit type. For lot-tracked
 * products on outgoing documents it also loads that product's lots, and it rebinds the
 * allocation's UOM and Lot to instances from the loaded lists. The user can set or nudge the
 * quantity, which is shown against an original quantity. The user can also pack the allocation
 * onto a new pallet appended to the caller's HandlingUnits list, or record an egg producer code
 * that is saved on the supplier and the lot. Edits go straight into the passed-in objects, and
 * Confirm returns the allocation while Cancel returns no data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;
using Shared.Interfaces;
using Shared.Util;

namespace Server.Client.Dialogs;

public partial class DocumentLineAllocationDetailDialog
{
    [Inject]
    private IUOMService UOMService { get; set; } = null!;

    [Inject]
    private ISupplierService SupplierService { get; set; } = null!;

    [Inject]
    private ISnackbar Snackbar { get; set; } = null!;

    [Inject]
    private ILotService LotService { get; set; } = null!;

    [Inject]
    private IHandlingUnitTypeService HandlingUnitTypeService { get; set; } = null!;

    [Inject]
    private IDialogService DialogService { get; set; } = null!;

    [CascadingParameter]
    private IMudDialogInstance MudDialog { get; set; } = null!;

    [Parameter]
    public required Document Document { get; set; }

    [Parameter]
    public required DocumentLine DocumentLine { get; set; }

    [Parameter]
    public required DocumentLineAllocation DocumentLineAllocation { get; set; }

    [Parameter]
    public required List<HandlingUnit> HandlingUnits { get; set; }

    protected List<UOM> UOMs = [];
    protected List<Lot> Lots = [];

    private HandlingUnitType _palletHandlingUnitType = null!;
    private decimal OriginalQuantity = decimal.Zero;
    /// <summary>
    /// Positive when the allocation is below the baseline: original 10 and quantity 7 give 3, while
    /// quantity 12 gives -2.
    /// </summary>
    protected decimal QuantityDifference => OriginalQuantity - DocumentLineAllocation.Quantity;
    /// <summary>
    /// A zero difference renders as a non-breaking space rather than "0".
    /// </summary>
    private string QuantityDifferenceStr => QuantityDifference == decimal.Zero ? "\u00A0" : QuantityDifference.ToString();


    protected override async Task OnInitializedAsync()
    {
        // The parameters are declared required, but this still guards against nulls at runtime and
        // closes the dialog with an error.
        if (Document == null || DocumentLine == null || DocumentLineAllocation == null)
        {
            Snackbar.Add("Erro interno", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            MudDialog.Close();
            return;
        }

        // Lots are only fetched for lot-tracked products on outgoing documents, so Lots stays
        // empty otherwise.
        if (DocumentLineAllocation.Product.StockTrackingType.Code == "lot" && Document.DocumentType.OperationType == OperationType.Outgoing)
        {
            LotFilter lotFilter = new LotFilter()
            {
                ProductId = DocumentLineAllocation.Product.Id.Value
            };
            Lots = await LotService.GetAllAsync(lotFilter);
            if (DocumentLineAllocation.Lot != null)
            {
                // Swaps in the matching instance from Lots; if no loaded lot has that Id, the
                // allocation's Lot becomes null.
                DocumentLineAllocation.Lot = Lots.FirstOrDefault(u => u.Id == DocumentLineAllocation.Lot.Id);
            }
        }
        List<HandlingUnitType> handlingUnitTypes = await HandlingUnitTypeService.GetAllAsync();
        // First throws InvalidOperationException when no handling unit type has the pallet code.
        _palletHandlingUnitType = handlingUnitTypes.First(hut => hut.Code == HandlingUnitType.Pallet);

        UOMs = await UOMService.GetAllAsync();
        if (DocumentLineAllocation.UOM != null)
        {
            DocumentLineAllocation.UOM = UOMs.FirstOrDefault(u => u.Id == DocumentLineAllocation.UOM.Id);
        }

        // A line with no ordered quantity uses the allocation's own starting quantity as the
        // baseline.
        OriginalQuantity = DocumentLine.OrderedQuantity == decimal.Zero ? DocumentLineAllocation.Quantity : DocumentLine.OrderedQuantity;

        StateHasChanged();
    }

    private async Task<string?> ShowEggProducerCodeDialog()
    {
        DialogOptions dialogOptions = new DialogOptions() { Position = DialogPosition.TopCenter };
        DialogParameters<EggProducerCodeDialog> dialogParameters = new();
        IDialogReference dialog = await DialogService.ShowAsync<EggProducerCodeDialog>(null, dialogParameters, dialogOptions);
        DialogResult dialogResult = await dialog.Result;
        if (dialogResult != null && dialogResult.Data != null)
        {
            string? result = dialogResult.Data as string;
            if (result != null)
            {
                return result;
            }
        }
        return null;
    }

    private void SetQuantity(decimal quantity)
    {
        DocumentLineAllocation.Quantity = quantity;
        StateHasChanged();
    }

    private void AdjustQuantity(decimal quantity)
    {
        // Clamps at zero: quantity 2 adjusted by -5 becomes 0, not -3.
        DocumentLineAllocation.Quantity = Math.Max(DocumentLineAllocation.Quantity + quantity, decimal.Zero);
        StateHasChanged();
    }

    private void Pack()
    {
        if (DocumentLineAllocation.DestinationHandlingUnit != null)
        {
            Snackbar.Add("Já paletizado", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            return;
        }
        // Numbering continues from the highest Counter among unsaved handling units, those without
        // an Id. With none, the nullable Max yields null, so the first counter is 1.
        int counter = HandlingUnits.Where(hu => !hu.Id.HasValue).Max(hu => (int?)hu.Counter) ?? 0;
        counter++;
        // Counter 1 gives "SSCC00000001" on outgoing documents and "PAL0001" otherwise.
        string prefix = Document.DocumentType.OperationType == OperationType.Outgoing ? "SSCC" : "PAL";
        string format = Document.DocumentType.OperationType == OperationType.Outgoing ? "D8" : "D4";
        HandlingUnit newHandlingUnit = new HandlingUnit
        {
            HandlingUnitTypeId = _palletHandlingUnitType.Id,
            Counter = counter,
            LabelCode = prefix + counter.ToString(format)
        };
        HandlingUnits.Add(newHandlingUnit);
        DocumentLineAllocation.DestinationHandlingUnit = newHandlingUnit;
        StateHasChanged();
    }

    private async Task AddSupplierLayingHouse()
    {
        StateHasChanged();
        // Exits quietly when the supplier or its laying-house collection is absent, when there is
        // no lot, or when the nested dialog returns no string.
        if (Document.Supplier?.SupplierLayingHouses == null)
        {
            return;
        }
        if (DocumentLineAllocation.Lot == null)
        {
            return;
        }
        string? eggProducerCode = await ShowEggProducerCodeDialog();
        if (eggProducerCode == null)
        {
            return;
        }
        SupplierLayingHouse newSupplierLayingHouse = new SupplierLayingHouse()
        {
            SupplierId = Document.Supplier.Id,
            EggProducerCode = eggProducerCode
        };
        // Reloads the supplier with SupplierUtil includes before appending and saving, then adds
        // the same object to the local Document's supplier so the dialog sees it without another
        // fetch.
        Supplier supplier = await SupplierService.FindByIdAsync(Document.Supplier.Id.Value, SupplierUtil.Includes);
        supplier.SupplierLayingHouses.Add(newSupplierLayingHouse);
        await SupplierService.UpdateAsync(supplier);
        Document.Supplier.SupplierLayingHouses.Add(newSupplierLayingHouse);
        DocumentLineAllocation.Lot.EggProducerCode = eggProducerCode;
        StateHasChanged();
    }

    private void Cancel() => MudDialog.Close();
    private void Confirm()
    {
        // Hands the edited allocation back to the caller awaiting the dialog result.
        MudDialog.Close(DialogResult.Ok(DocumentLineAllocation));
    }
}
