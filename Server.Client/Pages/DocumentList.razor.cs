/*
 * Blazor page for /Documents/{code}: whenever its parameters are set, it finds the document type
 * with that code and loads that type's documents through the injected services.
 */
using Microsoft.AspNetCore.Components;
using Shared.Data.Entities;
using Shared.Interfaces;

namespace Server.Client.Pages;

[Route("/Documents/{DocTypeCode}")]
public partial class DocumentList
{
    [Parameter] public string DocTypeCode { get; set; } = string.Empty;

    [Inject] private IDocumentService DocumentService { get; set; } = null!;
    [Inject] private IDocumentTypeService DocumentTypeService { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;

    private DocumentType? DocumentType;
    private List<Document> Documents = [];

    protected override async Task OnParametersSetAsync()
    {
        // Fetches every type and matches the code in memory. If no type has that code,
        // DocumentType stays null.
        DocumentType = (await DocumentTypeService.GetAllAsync()).FirstOrDefault(dt => dt.Code == DocTypeCode);
        Documents = await DocumentService.GetAllAsync(DocTypeCode);
    }
}
