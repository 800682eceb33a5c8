/*
 * Creates a new document of the type named by the route code, using the terminal passed down by
 * the parent for its series. On initialization the page checks the route code, the terminal and
 * its series, then loads product types, the matching document type and the "open" status, and
 * seeds a DocumentModel with them. It also loads origin locations, drivers and vehicles, plus
 * destination locations for incoming types. Picking an origin reloads the destinations according
 * to the operation type, and supplier or customer are chosen in full-screen dialogs. Confirm
 * checks the required fields per operation type, Save checks the header and stores the document,
 * and the page then opens the saved document by its barcode.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using MudBlazor;
using Server.Client.Components;
using Server.Client.Dialogs;
using Server.Client.Services;
using Shared.Client;
using Shared.Client.Interfaces;
using Shared.Common;
using Shared.Common.Models;
using Shared.Common.Validators;
using Shared.Data.Entities;
using Shared.Data.Filters;
using Shared.Data.ValueObjects;
using Shared.Events.Interfaces;
using Shared.Interfaces;
using System.Text;

namespace Server.Client.Pages
{
    [Route("/Documents/{DocTypeCode}/new")]
    public partial class DocumentNew : ComponentBase
    {
        /// <summary>
        /// Checks the entity built from the model in ValidateHeader, after Save has set the date
        /// and before anything is sent to DocumentService.
        /// </summary>
        private DocumentValidator _documentValidator = new DocumentValidator();

        /// <summary>
        /// Matched against DocumentType.Code during initialization and reused in every navigation
        /// URL; the empty default trips the first guard.
        /// </summary>
        [Parameter] public string DocTypeCode { get; set; } = string.Empty;
        /// <summary>
        /// Called with true before the lookups and with false once loading finishes or the type or
        /// status lookup fails; the three earlier guards return before it is shown.
        /// </summary>
        [CascadingParameter(Name = "ChangeLoaderVisibility")]
        public Action<bool> ChangeLoaderVisibility { get; set; }

        private bool isSettingsOpen;
        private SettingsComponent settingsComponent;
        /// <summary>
        /// Stays this default model until initialization succeeds; afterwards it wraps a new
        /// Document seeded with type, terminal series and open status.
        /// </summary>
        private DocumentModel DocumentModel = new DocumentModel();
        /// <summary>
        /// Every Id here goes into the supplier dialog filter, so the supplier search is limited to
        /// these product types.
        /// </summary>
        private List<ProductType> _productTypes = new List<ProductType>();

        [Inject] private IApiClient apiClient { get; set; }
        [Inject] private LayoutService layoutService { get; set; }

        [CascadingParameter(Name = "OnTerminalSettingsClick")] public required EventCallback<MouseEventArgs> OnTerminalSettingsClick { get; set; }
        [CascadingParameter(Name = "CurrentTerminal")] public required Terminal CurrentTerminal { get; set; }
        [Inject] private IDialogService DialogService { get; set; }
        [Inject] private IDocumentService DocumentService { get; set; }
        [Inject] private IDocumentTypeService DocumentTypeService { get; set; }
        [Inject] private IDocumentStatusService DocumentStatusService { get; set; }
        [Inject] private IInventoryService InventoryService { get; set; }
        [Inject] private IDriverService DriverService { get; set; }
        [Inject] private IVehicleService VehicleService { get; set; }
        [Inject] private ISeriesService SeriesService { get; set; }
        [Inject] private ITerminalService TerminalService { get; set; }
        [Inject] private IProductTypeService ProductTypeService { get; set; }
        [Inject] private IProductService ProductService { get; set; }
        [Inject] private IPackSpecProductService PackSpecProductService { get; set; }
        [Inject] private ILotTypeService LotTypeService { get; set; }
        [Inject] private ILotService LotService { get; set; }
        [Inject] private ISnackbar Snackbar { get; set; }
        [Inject] private ILocationService LocationService { get; set; }
        [Inject] private ISupplierService SupplierService { get; set; }
        [Inject] private IHandlingUnitTypeService HandlingUnitTypeService { get; set; }
        [Inject] private IHandlingUnitService HandlingUnitService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private IEntityEventStore EntityEventStore { get; set; }

        private DocumentType DocumentType;
        /// <summary>
        /// The status whose Code is "open"; each new document starts in it.
        /// </summary>
        private DocumentStatus openDocumentStatus;

        /// <summary>
        /// Reads "Criar " with nothing after it until DocumentType is loaded.
        /// </summary>
        private string DocumentTitle => "Criar " + DocumentType?.Description;

        private bool isLoading = false;

        /// <summary>
        /// Re-evaluated on every read, so the confirm state follows the model as fields change,
        /// using the same rules Confirm checks.
        /// </summary>
        private bool CanConfirm
        {
            get
            {
                // Validate based on operation type
                return ValidateFields();
            }
        }

        /// <summary>
        /// Keyed by a parent location, with the child locations under it as values; locations
        /// without a parent never appear.
        /// </summary>
        public Dictionary<Location, List<Location>> OriginLocations { get; set; } = new Dictionary<Location, List<Location>>();
        public Dictionary<Location, List<Location>> DestinationLocations { get; set; } = new Dictionary<Location, List<Location>>();
        public List<Driver> Drivers { get; set; } = new List<Driver>();
        public List<Vehicle> Vehicles { get; set; } = new List<Vehicle>();

        private void GoBack()
        {
            // Returns to the document list for the same type code; used by every guard failure and
            // by Cancel.
            NavigationManager.NavigateTo($"/scan-terminal/Documents/{DocTypeCode}");
        }

        protected override async Task OnInitializedAsync()
        {
            // The guards run in order and each one shows its error and leaves the page before any
            // service call is made.
            if (string.IsNullOrEmpty(DocTypeCode))
            {
                Snackbar.Add("Erro interno: Tipo de documento não definido", Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            if (CurrentTerminal == null)
            {
                Snackbar.Add("Erro interno: Terminal não definido", Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            if (CurrentTerminal.Series == null)
            {
                Snackbar.Add("Erro interno: Serie não definida", Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
                GoBack();
                return;
            }

            isLoading = true;
            ChangeLoaderVisibility(true);
            // Product types are loaded before the document type lookup so that a supplier search
            // can filter on them.
            _productTypes = await ProductTypeService.GetAllAsync();
            var documentTypes = await DocumentTypeService.GetAllAsync();
            // A route code that matches no document type, or no status with code "open", hides the
            // loader and goes back to the list like the guards above.
            DocumentType = documentTypes.FirstOrDefault(dt => dt.Code == DocTypeCode);

            var documentStatuses = await DocumentStatusService.GetAllAsync();
            openDocumentStatus = documentStatuses.FirstOrDefault(ds => ds.Code == "open");
            if (DocumentType == null || openDocumentStatus == null)
            {
                Snackbar.Add("Erro interno: Tipo de documento não definido", Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
                ChangeLoaderVisibility(false);
                GoBack();
                return;
            }

            // The model is replaced only after both lookups succeed, so the series comes from the
            // checked terminal.
            DocumentModel = new DocumentModel(new Document()
            {
                DocumentType = DocumentType,
                Series = CurrentTerminal.Series,
                DocumentStatus = openDocumentStatus,
            });

            // The "Parent" include fills each location's Parent, which the grouping below reads
            // for both its key and its filter.
            var originLocations = await LocationService.GetAllAsync(new LocationFilter()
            {
                HasStock = true,
            },
            ["Parent"]);

            // Groups by Parent.Id and uses the first member's Parent as key. For example, A1 and
            // A2 under parent 1 and B1 under parent 2 give {1: [A1, A2], 2: [B1]}, and a location
            // with no parent is dropped.
            OriginLocations = originLocations
                .Where(l => l.Parent != null)
                .GroupBy(l => l.Parent.Id)
                .ToDictionary(g => g.First().Parent, g => g.ToList());

            Drivers = await DriverService.GetAllAsync();
            Vehicles = await VehicleService.GetAllAsync();

            // Only incoming documents get destinations at load time; other types start with none
            // until an origin is chosen.
            if (DocumentModel.DocumentType.OperationType == OperationType.Incoming)
            {
                var destinationLocations = await LocationService.GetAllAsync(new LocationFilter()
                {
                    HasStock = true,
                },
                ["Parent"]);

                DestinationLocations = destinationLocations
                .Where(l => l.Parent != null)
                .GroupBy(l => l.Parent.Id)
                .ToDictionary(g => g.First().Parent, g => g.ToList());
            }

            isLoading = false;
            ChangeLoaderVisibility(false);
        }

        /// <summary>
        /// Rebuilds the destination choices whenever the origin selection changes, and re-renders
        /// after each rebuild.
        /// </summary>
        private async Task OnOriginLocationChanged()
        {
            try
            {
                Console.WriteLine("OnOriginLocationChanged - Document.OriginLocation: " + DocumentModel.OriginLocation?.Name);

                // Cleared first so no destinations from an earlier origin remain; for operation
                // types other than Internal and External the list stays empty after this call.
                DestinationLocations = new Dictionary<Location, List<Location>>();
                if (DocumentModel.OriginLocation == null)
                {
                    StateHasChanged();
                    return;
                }

                if (DocumentModel.DocumentType.OperationType == OperationType.Internal)
                {
                    // Internal moves stay under the origin's parent: siblings with stock are
                    // fetched and the origin itself is removed. For example, origin A1 with
                    // siblings A2 and A3 gives {A: [A2, A3]}.
                    var originLocations = await LocationService.GetAllAsync(new LocationFilter()
                    {
                        ParentId = DocumentModel.OriginLocation.ParentId,
                        HasStock = true
                    },
                    ["Parent"]);

                    DestinationLocations = originLocations
                        .Where(l => l.Id != DocumentModel.OriginLocation.Id)
                        .GroupBy(l => l.Parent.Id)
                        .ToDictionary(g => g.First().Parent, g => g.ToList());

                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count()}");

                    StateHasChanged();
                }
                else if (DocumentModel.DocumentType.OperationType == OperationType.External)
                {
                    var destinationLocations = await LocationService.GetAllAsync(new LocationFilter()
                    {
                        HasStock = true
                    },
                    ["Parent"]);

                    // External transfers are the opposite of internal ones: every location under
                    // the origin's parent is excluded, and, as in the origin list, so is every
                    // location without a parent.
                    DestinationLocations = destinationLocations
                        .Where(l => l.Parent != null && l.ParentId != DocumentModel.OriginLocation.ParentId)
                        .GroupBy(l => l.Parent.Id)
                        .ToDictionary(g => g.First().Parent, g => g.ToList());

                    Console.WriteLine($"DestinationLocations.Count: {DestinationLocations.Count()}");

                    StateHasChanged();
                }
            }
            catch (Exception ex)
            {
                // Any failure during the reload is reported as a snackbar; DestinationLocations
                // keeps whatever it held when the error occurred.
                Snackbar.Add("Erro interno : " + ex.Message, Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
            }
        }

        // Dialog Methods
        private async Task SearchSupplier()
        {
            var options = new DialogOptions { FullScreen = true };
            // Restricts the supplier search to the loaded product types; an entry with a null Id
            // would throw here.
            var supplierSearchParameters = new DialogParameters<SupplierSearchDialog>
                {
                    { o => o.SupplierFilter, new SupplierFilter
                        {
                            ProductTypeIds =_productTypes.Select(pt => pt.Id.Value).ToList()
                        }
                    }
                };
            var supplierDialog = await DialogService.ShowAsync<SupplierSearchDialog>(null, supplierSearchParameters, options);
            var supplierDialogResult = await supplierDialog.Result;

            // A cancelled dialog or one with no data leaves the current supplier unchanged.
            if (supplierDialogResult == null || supplierDialogResult.Data == null)
                return;

            if (supplierDialogResult?.Data is not Supplier supplier)
                return;

            // The supplier is reloaded by Id with its product types and laying houses, and only
            // this reloaded copy is stored on the model.
            var includes = new[] { "SupplierProductTypes", "SupplierLayingHouses" };
            var supplierResult = await SupplierService.FindByIdAsync(supplier.Id.Value, includes);

            // If the lookup returns null, Supplier becomes null and an incoming document cannot be
            // confirmed.
            DocumentModel.Supplier = supplierResult;
        }

        private async Task SearchCustomer()
        {
            var options = new DialogOptions { FullScreen = true };
            var customerSearchParameters = new DialogParameters<CustomerSearchDialog>();
            var customerDialog = await DialogService.ShowAsync<CustomerSearchDialog>(null, customerSearchParameters, options);
            // The customer returned by the dialog is stored as it is, without a reload.
            var customerDialogResult = await customerDialog.Result;

            if (customerDialogResult == null || customerDialogResult.Data == null)
                return;

            if (customerDialogResult?.Data is not Customer customer)
                return;

            DocumentModel.Customer = customer;
        }

        protected void OpenSettings()
        {
            // Sets the flag and asks for a re-render so the change takes effect at once.
            isSettingsOpen = true;
            StateHasChanged();
        }

        protected void CloseSettings()
        {
            isSettingsOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Returns false and shows the validator's reason in a snackbar when the header is
        /// rejected, so the caller only has to stop.
        /// </summary>
        protected bool ValidateHeader(Document document)
        {
            var validationResult = _documentValidator.ValidateHeader(document);
            if (validationResult.IsValid == false)
            {
                Snackbar.Add(validationResult.Reason, Severity.Error, configure: c => c.SnackbarVariant = Variant.Filled);
                return false;
            }

            return true;
        }

        // Action Methods
        private void Cancel()
        {
            GoBack();
        }

        /// <summary>
        /// Required fields per operation type: Incoming needs supplier and destination, Outgoing
        /// needs origin and customer, Internal needs origin and destination, and External also
        /// needs driver and vehicle. Any other OperationType throws, and so does every read of
        /// CanConfirm.
        /// </summary>
        private bool ValidateFields()
        {
            // Validate based on operation type
            switch (DocumentModel.DocumentType.OperationType)
            {
                case OperationType.Incoming:
                    return DocumentModel.Supplier != null && DocumentModel.DestinationLocation != null;
                case OperationType.Outgoing:
                    return DocumentModel.OriginLocation != null && DocumentModel.Customer != null;
                case OperationType.Internal:
                    return DocumentModel.OriginLocation != null && DocumentModel.DestinationLocation != null;
                case OperationType.External:
                    return DocumentModel.OriginLocation != null && DocumentModel.DestinationLocation != null && DocumentModel.Driver != null && DocumentModel.Vehicle != null;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private async Task Confirm()
        {
            // Checked again here because Confirm can be called whatever CanConfirm showed at the
            // last render.
            if (!ValidateFields())
                return;

            var document = await Save();

            // Null means Save already stopped on a validation error or an exception and has shown
            // the reason.
            if (document == null)
                return;

            // The saved document's Barcode, not the local one, builds the detail URL.
            NavigationManager.NavigateTo($"/scan-terminal/Documents/{DocTypeCode}/{document.Barcode}");
        }

        /// <summary>
        /// Returns the document stored by the service, or null when there is no model, the header
        /// is rejected or any exception occurs.
        /// </summary>
        protected async Task<Document?> Save()
        {
            try
            {
                if (DocumentModel == null)
                    return null;

                // The entity is built from the model at save time, so any later edits to the model
                // are not in it.
                var document = DocumentModel.GetEntity();

                // Set the document date to today
                document.Date = DateTime.Today;

                if (!ValidateHeader(document))
                {
                    return null;
                }

                // Save the document
                var savedDocument = await DocumentService.SaveDocumentAsync(document);

                return savedDocument;
            }
            catch (Exception ex)
            {
                // Log the exception to the console
                await JSRuntime.InvokeVoidAsync("console.error", "[Save Error] " + ex.Message + "\n" + ex.StackTrace);

                // Recursively gather inner exception messages
                var stringBuilder = new StringBuilder();
                // Walks the InnerException chain one line per level; an outer "A" wrapping "B"
                // gives "A", then "B", each on its own line.
                var currentEx = ex;
                while (currentEx != null)
                {
                    stringBuilder.AppendLine(currentEx.Message);
                    currentEx = currentEx.InnerException;
                }

                // Shows the whole chain in a blocking message box, after the console log.
                await DialogService.ShowMessageBox("Erro", $"Erro: {stringBuilder?.ToString()}");
                return null;
            }
        }
    }
}
