// Stand-in for the component library's dialog, which no registry here serves: a modal window over
// an overlay, with the parameters that src/ passes.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// Shown while Visible. Closing raises VisibleChanged(false), so the page that binds Visible
    /// hides it.
    /// </summary>
    public class TelerikDialog : ComponentBase
    {
        [Parameter] public string? Width { get; set; }
        [Parameter] public string? Height { get; set; }
        [Parameter] public string? Title { get; set; }
        [Parameter] public bool ShowCloseButton { get; set; }
        [Parameter] public bool CloseOnOverlayClick { get; set; }
        [Parameter] public bool Visible { get; set; }
        [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
        [Parameter] public RenderFragment? DialogContent { get; set; }

        // Overlay, then the window with its title bar and content
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Visible)
            {
                return;
            }
            // This stub draws the overlay and window in place, where the dialog is declared,
            // unlike the component library's dialog, which renders them inside the app's
            // TelerikRootComponent.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-overlay");
            builder.AddAttribute(2, "style", "position: fixed; inset: 0; background: rgba(0, 0, 0, 0.5); z-index: 10000;");
            if (CloseOnOverlayClick)
            {
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
            }
            builder.CloseElement();

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "k-window k-dialog");
            builder.AddAttribute(6, "role", "dialog");
            builder.AddAttribute(7, "style", $"position: fixed; top: 50%; left: 50%; transform: translate(-50%, -50%); z-index: 10001; background: #fff; width: {Width}; height: {Height};");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "k-window-titlebar");
            builder.OpenElement(10, "span");
            builder.AddAttribute(11, "class", "k-window-title");
            builder.AddContent(12, Title);
            builder.CloseElement();
            if (ShowCloseButton)
            {
                builder.OpenElement(13, "button");
                builder.AddAttribute(14, "type", "button");
                builder.AddAttribute(15, "class", "k-window-titlebar-action");
                builder.AddAttribute(16, "aria-label", "Close");
                builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Close));
                builder.AddContent(18, "×");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "k-window-content");
            builder.AddContent(21, DialogContent);
            builder.CloseElement();
            builder.CloseElement();
        }

        private Task Close()
        {
            return VisibleChanged.InvokeAsync(false);
        }
    }
}
