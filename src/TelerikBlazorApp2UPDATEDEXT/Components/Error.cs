using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace TelerikBlazorApp2UPDATEDEXT.Components
{
    /// <summary>
    /// Page that the exception handler shows outside Development when a request fails.
    /// </summary>
    [Route("/Error")]
    public class Error : ComponentBase
    {
        // Page layout
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "h1");
            builder.AddContent(1, "Error.");
            builder.CloseElement();
            builder.OpenElement(2, "h2");
            builder.AddContent(3, "An error occurred while processing your request.");
            builder.CloseElement();
        }
    }
}
