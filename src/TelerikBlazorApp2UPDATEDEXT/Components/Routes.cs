using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using RouteData = Microsoft.AspNetCore.Components.RouteData;

namespace TelerikBlazorApp2UPDATEDEXT.Components
{
    /// <summary>
    /// Router opened by App: finds the page whose route matches the address among the components
    /// of this assembly and renders it.
    /// </summary>
    public class Routes : ComponentBase
    {
        // Page layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<Router>(0);
            builder.AddComponentParameter(1, "AppAssembly", typeof(Routes).Assembly);
            builder.AddComponentParameter(2, "Found", new RenderFragment<RouteData>(RenderPage));
            builder.CloseComponent();
        }

        // The matched page, with its route values as parameters
        private static RenderFragment RenderPage(RouteData routeData) => builder =>
        {
            builder.OpenComponent<RouteView>(3);
            builder.AddComponentParameter(4, "RouteData", routeData);
            builder.CloseComponent();
        };
    }
}
