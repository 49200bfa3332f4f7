/*
 * Sets up the host: registers Telerik and interactive server component services, builds the
 * pipeline, and serves App as the interactive server root.
 */
using TelerikBlazorApp2UPDATEDEXT.Components;
using Microsoft.AspNetCore.StaticAssets;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddTelerikBlazor();
// Add services to the container.
builder.Services.AddRazorComponents()
    .AddInteractiveServerComponents();

var app = builder.Build();

// Configure the HTTP request pipeline.
if (!app.Environment.IsDevelopment())
{
    app.UseExceptionHandler("/Error", createScopeForErrors: true);
    app.UseHsts();
}
app.UseHttpsRedirection();

// App's Assets lookups resolve through this mapping.
app.MapStaticAssets();
app.UseAntiforgery();

app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode();

app.Run();
