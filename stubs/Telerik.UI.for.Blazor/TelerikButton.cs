// Stand-in for the component library's button, which no registry here serves: a button showing its
// icon, with the parameters that src/ passes.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.SvgIcons;

namespace Telerik.Blazor.Components
{
    /// <summary>
    /// FillMode and Size become class names, such as k-button-flat and k-button-md.
    /// </summary>
    public class TelerikButton : ComponentBase
    {
        [Parameter] public SvgIcon? Icon { get; set; }
        [Parameter] public ButtonType ButtonType { get; set; }
        [Parameter] public string? FillMode { get; set; }
        [Parameter] public string? Size { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            builder.AddAttribute(1, "type", ButtonType.ToString().ToLowerInvariant());
            builder.AddAttribute(2, "class", $"k-button k-button-{FillMode} k-button-{Size}");
            SvgIcon.Render(builder, 3, Icon);
            builder.CloseElement();
        }
    }
}
