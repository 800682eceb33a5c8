/*
 * Renders DocumentNew over the host's seed and services. Render reads a terminal with its series
 * and supplies it, a no-op loader callback and a no-op settings click as named cascading values
 * before it renders the page for a document type code. Choose sets a select's value through its
 * ValueChanged callback. The tests check that an internal document is saved and opened, which
 * destinations an external document offers, and that a terminal without a series saves nothing.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;
using MudBlazor.Services;
using Server;
using Server.Client.Pages;
using Shared.Data.Entities;

namespace Program.Tests;

/// <summary>
/// DocumentNew through its markup, with the host's services and seed and the layout's cascading values.
/// </summary>
public class DocumentNewTests : DatabaseTest, IAsyncDisposable
{
    private readonly BunitContext _bunit = new();

    public DocumentNewTests()
    {
        using (var db = CreateContext())
            SeedData.SeedAsync(db).GetAwaiter().GetResult();
        _bunit.JSInterop.Mode = JSRuntimeMode.Loose;
        _bunit.Services.AddMudServices();
        _bunit.Services.AddProgramServices(Configuration);
    }

    public ValueTask DisposeAsync() => _bunit.DisposeAsync();

    private IRenderedComponent<DocumentNew> Render(string docTypeCode, string terminalCode)
    {
        // Single throws unless exactly one terminal has the code; the series is included because
        // the page reads it from the terminal.
        Terminal terminal = CreateContext().Terminals.Include(t => t.Series).Single(t => t.Code == terminalCode);
        _bunit.Services.AddCascadingValue("CurrentTerminal", _ => terminal);
        _bunit.Services.AddCascadingValue("ChangeLoaderVisibility", _ => (Action<bool>)(_ => { }));
        _bunit.Services.AddCascadingValue("OnTerminalSettingsClick", _ => EventCallback.Factory.Create<MouseEventArgs>(this, () => { }));
        _bunit.Render<MudPopoverProvider>();
        return _bunit.Render<DocumentNew>(p => p.Add(c => c.DocTypeCode, docTypeCode));
    }

    /// <summary>
    /// The choices are groups of locations; flattening them and taking the first with the name
    /// sends that location through ValueChanged on the dispatcher, as if it had been picked from
    /// the open list.
    /// </summary>
    private static Task Choose(IRenderedComponent<MudSelect<Location>> select, Dictionary<Location, List<Location>> choices, string name) =>
        select.InvokeAsync(() => select.Instance.ValueChanged.InvokeAsync(choices.Values.SelectMany(l => l).First(l => l.Name == name)));

    [Fact]
    public async Task An_internal_document_is_saved_and_opened_by_its_barcode()
    {
        var cut = Render("TRI", "T1");
        // Confirm is looked up again on each call because re-renders replace the button; it stays
        // disabled until the header is complete.
        cut.WaitForState(() => cut.FindComponents<MudSelect<Location>>().Count == 2);
        var confirm = () => cut.FindAll("button").Single(b => b.TextContent.Contains("Confirmar"));
        Assert.True(confirm().HasAttribute("disabled"));

        var selects = cut.FindComponents<MudSelect<Location>>();
        await Choose(selects[0], cut.Instance.OriginLocations, "Câmara 1");
        // Once Câmara 1 is the origin, the destination list holds only Câmara 2.
        Assert.Equal(["Câmara 2"], cut.Instance.DestinationLocations.Values.SelectMany(l => l).Select(l => l.Name));
        await Choose(selects[1], cut.Instance.DestinationLocations, "Câmara 2");
        confirm().Click();

        var navigation = _bunit.Services.GetRequiredService<NavigationManager>();
        // The barcode joins type code TRI, series A and number 1 padded to six digits; saving
        // navigates to that document under the path base.
        cut.WaitForAssertion(() => Assert.EndsWith("/scan-terminal/Documents/TRI/TRIA000001", navigation.Uri));
        using var db = CreateContext();
        var saved = db.Documents.Single(d => d.Barcode == "TRIA000001");
        // Neither date nor status is set by the test, so the page gives the document today's date
        // and the open status.
        Assert.Equal(DateTime.Today, saved.Date);
        Assert.Equal("open", db.DocumentStatuses.Find(saved.DocumentStatusId)!.Code);
        Assert.Equal(["Câmara 1", "Câmara 2"], new[] { saved.OriginLocationId, saved.DestinationLocationId }.Select(id => db.Locations.Find(id)!.Name));
    }

    [Fact]
    public async Task External_destinations_leave_out_the_origin_warehouse_and_locations_without_a_parent()
    {
        using (var db = CreateContext())
        {
            // Has stock but no parent, so it must not appear among external destinations.
            db.Locations.Add(new Location { Name = "Cais Avulso", HasStock = true });
            db.SaveChanges();
        }
        var cut = Render("TRE", "T1");
        cut.WaitForState(() => cut.FindComponents<MudSelect<Location>>().Count == 2);

        await Choose(cut.FindComponents<MudSelect<Location>>()[0], cut.Instance.OriginLocations, "Câmara 1");
        // Only the Cais Norte locations remain; Order makes the check independent of the order of
        // the groups.
        Assert.Equal(["Cais Norte 1", "Cais Norte 2"], cut.Instance.DestinationLocations.Values.SelectMany(l => l).Select(l => l.Name).Order());
    }

    [Fact]
    public void A_terminal_without_a_series_is_sent_back_to_the_list()
    {
        // The redirect, the snackbar and the empty table are all checked right after Render, with
        // no wait.
        Render("TRI", "T3");

        Assert.EndsWith("/scan-terminal/Documents/TRI", _bunit.Services.GetRequiredService<NavigationManager>().Uri);
        Assert.Contains(_bunit.Services.GetRequiredService<ISnackbar>().ShownSnackbars, s => s.Message == "Erro interno: Serie não definida");
        using var db = CreateContext();
        Assert.Empty(db.Documents.Where(d => d.DocumentType.Code == "TRI"));
    }
}
