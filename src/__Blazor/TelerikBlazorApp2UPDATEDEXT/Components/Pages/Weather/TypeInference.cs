/*
 * Opens a TelerikGrid with TItem inferred from the Data argument, sets its sort, filter, paging
 * and column parameters, then closes it.
 */
using Telerik.Blazor.Components;
using Telerik.Blazor;

namespace __Blazor.TelerikBlazorApp2UPDATEDEXT.Components.Pages.Weather
{
internal static class TypeInference
{
/// <summary>
/// Each value sits beside its own sequence number, which the renderer uses to match frames across
/// renders.
/// </summary>
public static void CreateTelerikGrid_0<TItem>(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TItem> __arg0, int __seq1, System.Boolean __arg1, int __seq2, Telerik.Blazor.GridFilterMode __arg2, int __seq3, System.Boolean __arg3, int __seq4, Microsoft.AspNetCore.Components.RenderFragment __arg4)
{
__builder.OpenComponent<Telerik.Blazor.Components.TelerikGrid<TItem>>(seq);
__builder.AddComponentParameter(__seq0, "Data", __arg0);
__builder.AddComponentParameter(__seq1, "Sortable", __arg1);
__builder.AddComponentParameter(__seq2, "FilterMode", __arg2);
__builder.AddComponentParameter(__seq3, "Pageable", __arg3);
__builder.AddComponentParameter(__seq4, "GridColumns", __arg4);
__builder.CloseComponent();
}
}
}
