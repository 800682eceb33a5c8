/*
 * Loads every customer once, when the dialog first initializes, into customers for the markup to
 * show.
 */
using Microsoft.AspNetCore.Components;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Dialogs;

public partial class CustomerSearchDialog
{
    [Inject]
    private ICustomerService CustomerService { get; set; } = null!;

    private List<Customer> customers = [];

    protected override async Task OnInitializedAsync() => customers = await CustomerService.GetAllAsync();
}
