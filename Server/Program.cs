using Microsoft.EntityFrameworkCore;
using MudBlazor.Services;
using Server;
using Server.Components;
using Shared.Data.DbContexts;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseStaticWebAssets();

builder.Services.AddRazorComponents().AddInteractiveServerComponents();
builder.Services.AddMudServices();
builder.Services.AddProgramServices(builder.Configuration);

var app = builder.Build();

// The PostgreSQL stand-in gets its schema from the model and the seed when new; SQL Server gets
// its schema from the migrations (dotnet ef database update).
if (builder.Configuration["DatabaseProvider"] == "PostgreSQL")
{
    await using var db = await app.Services.GetRequiredService<IDbContextFactory<AppDbContext>>().CreateDbContextAsync();
    if (await db.Database.EnsureCreatedAsync())
        await SeedData.SeedAsync(db);
}

app.UsePathBase("/scan-terminal");
app.UseRouting();
app.UseAntiforgery();
app.MapStaticAssets();
app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(Server.Client.Pages.DocumentNew).Assembly);

app.Run();
