/*
 * Asks for a producer code. Confirm rejects a blank code with an error snackbar; otherwise it
 * closes the dialog with the code trimmed, so " AB1 " returns "AB1".
 */
using Microsoft.AspNetCore.Components;
using MudBlazor;

namespace Server.Client.Dialogs;

public partial class EggProducerCodeDialog
{
    [Inject]
    private ISnackbar Snackbar { get; set; } = null!;

    [CascadingParameter]
    private IMudDialogInstance MudDialog { get; set; } = null!;

    private string? code;

    private void Confirm()
    {
        if (string.IsNullOrWhiteSpace(code))
        {
            Snackbar.Add("Código de produtor obrigatório", Severity.Error, c => c.SnackbarVariant = Variant.Filled);
            return;
        }
        MudDialog.Close(DialogResult.Ok(code.Trim()));
    }
}
