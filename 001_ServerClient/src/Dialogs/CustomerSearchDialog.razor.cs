using Microsoft.AspNetCore.Components;
using MudBlazor;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public partial class CustomerSearchDialog
{
    [Inject]
    private ICustomerService CustomerService { get; set; } = null!;

    [CascadingParameter]
    private IMudDialogInstance MudDialog { get; set; } = null!;

    private List<Customer> customers = [];
    private string? search;

    protected override async Task OnInitializedAsync() => customers = await CustomerService.GetAllAsync();
}
