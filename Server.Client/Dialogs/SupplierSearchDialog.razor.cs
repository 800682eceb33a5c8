/*
 * Loads the suppliers matching SupplierFilter once, at initialization. A filter changed afterwards
 * is not applied again.
 */
using Microsoft.AspNetCore.Components;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public partial class SupplierSearchDialog
{
    [Inject]
    private ISupplierService SupplierService { get; set; } = null!;

    [Parameter]
    public SupplierFilter SupplierFilter { get; set; } = new();

    private List<Supplier> suppliers = [];

    protected override async Task OnInitializedAsync() => suppliers = await SupplierService.GetAllAsync(SupplierFilter);
}
