// Stand-in for the component library's grid, which no registry here serves. Only the generated
// helper under src/__Blazor/ names it and no page opens it: it takes the helper's parameters and
// renders nothing.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class TelerikGrid<TItem> : ComponentBase
    {
        [Parameter] public IEnumerable<TItem>? Data { get; set; }
        [Parameter] public bool Sortable { get; set; }
        [Parameter] public GridFilterMode FilterMode { get; set; }
        [Parameter] public bool Pageable { get; set; }
        [Parameter] public RenderFragment? GridColumns { get; set; }
    }
}
