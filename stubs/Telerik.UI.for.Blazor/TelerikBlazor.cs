// Stand-in for the component library's Telerik.Blazor namespace, which no registry here serves:
// only the members that src/ uses.

namespace Telerik.Blazor
{
    /// <summary>
    /// Filter mode of a grid; only its type is used, by the generated grid helper.
    /// </summary>
    public enum GridFilterMode
    {
    }

    /// <summary>
    /// Rendered as the type attribute of a button.
    /// </summary>
    public enum ButtonType
    {
        Button
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class TelerikServiceCollectionExtensions
    {
        /// <summary>
        /// The stand-in's components inject only IJSRuntime, which Blazor itself registers, so
        /// nothing more is added.
        /// </summary>
        public static IServiceCollection AddTelerikBlazor(this IServiceCollection services)
        {
            return services;
        }
    }
}
