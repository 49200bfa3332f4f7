/*
 * Renders the full HTML page shell: the head loads the theme, Bootstrap and Telerik scripts plus
 * the app stylesheets, and the body hosts Routes, with both HeadOutlet and Routes running in
 * interactive server mode.
 */
namespace TelerikBlazorApp2UPDATEDEXT.Components
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Endpoints;

    public class App : global::Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Each first argument is a sequence number the renderer uses to match frames across
        /// renders, so each must stay fixed for its position.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.AddMarkupContent(0, "<!DOCTYPE html>\r\n");
            __builder.OpenElement(1, "html");
            __builder.AddAttribute(2, "lang", "en");
            __builder.OpenElement(3, "head");
            __builder.AddMarkupContent(4, "<meta charset=\"utf-8\">\r\n    <meta name=\"viewport\" content=\"width=device-width, initial-scale=1.0\">\r\n    <base href=\"/\">\r\n    <link rel=\"stylesheet\" href=\"_content/Telerik.UI.for.Blazor/css/kendo-theme-default/all.css\">\r\n    <link rel=\"stylesheet\" href=\"bootstrap/bootstrap.min.css\">\r\n    <script src=\"_content/Telerik.UI.for.Blazor/js/telerik-blazor.js\"></script>\r\n    <script src=\"https://blazor.cdn.telerik.com/blazor/11.1.0/telerik-blazor.min.js\" defer></script>\r\n    ");
            __builder.OpenElement(5, "link");
            __builder.AddAttribute(6, "rel", "stylesheet");
            // Assets maps the logical file name to the URL registered by MapStaticAssets, so the
            // href follows whatever path that mapping holds.
            __builder.AddAttribute(7, "href", Assets["app.css"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(8, "\r\n    ");
            __builder.OpenElement(9, "link");
            __builder.AddAttribute(10, "rel", "stylesheet");
            __builder.AddAttribute(11, "href", Assets["TelerikBlazorApp2UPDATEDEXT.styles.css"]);
            __builder.CloseElement();
            __builder.AddMarkupContent(12, "\r\n    <link rel=\"icon\" type=\"image/png\" href=\"favicon.png\">\r\n    ");
            __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Web.HeadOutlet>(13);
            // Interactive mode lets pages change head content after the first render.
            __builder.AddComponentRenderMode(RenderMode.InteractiveServer);
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(14, "\r\n\r\n");
            __builder.OpenElement(15, "body");
            __builder.AddAttribute(16, "class", "k-body");
            __builder.OpenComponent<Routes>(17);
            // Giving Routes the render mode makes every routed page interactive on the server
            // without each page declaring it.
            __builder.AddComponentRenderMode(RenderMode.InteractiveServer);
            __builder.CloseComponent();
            // autostart false stops the script from starting Blazor itself; the inline script
            // below starts it once the DOM has been parsed.
            __builder.AddMarkupContent(18, "\r\n    <script src=\"_framework/blazor.web.js\" autostart=\"false\"></script>\r\n    ");
            __builder.AddMarkupContent(19, "<script>\r\n        document.addEventListener(\"DOMContentLoaded\", function() {\r\n            Blazor.start();\r\n        });\r\n    </script>");
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}
