// Stand-in for the component library's icons, which no registry here serves. The icon art is not
// provided: each icon renders as a blank placeholder that carries its name.
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.SvgIcons
{
    /// <summary>
    /// Named icon, drawn as a blank placeholder.
    /// </summary>
    public class SvgIcon
    {
        public static SvgIcon Facebook { get; } = new SvgIcon("Facebook");
        public static SvgIcon Envelope { get; } = new SvgIcon("Envelope");
        public static SvgIcon XLogo { get; } = new SvgIcon("XLogo");
        public static SvgIcon Linkedin { get; } = new SvgIcon("Linkedin");
        public static SvgIcon Google { get; } = new SvgIcon("Google");
        public static SvgIcon Instagram { get; } = new SvgIcon("Instagram");
        public static SvgIcon Whatsapp { get; } = new SvgIcon("Whatsapp");
        public static SvgIcon Download { get; } = new SvgIcon("Download");
        public static SvgIcon Share { get; } = new SvgIcon("Share");
        public static SvgIcon Pin { get; } = new SvgIcon("Pin");
        public static SvgIcon Undo { get; } = new SvgIcon("Undo");
        public static SvgIcon Copy { get; } = new SvgIcon("Copy");

        private readonly string Name;

        private SvgIcon(string name)
        {
            Name = name;
        }

        // Blank placeholder named in its class and title, in a region of its own; no icon renders
        // nothing
        internal static void Render(RenderTreeBuilder builder, int sequence, SvgIcon? icon)
        {
            if (icon == null)
            {
                return;
            }
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "k-svg-icon k-svg-i-" + icon.Name.ToLowerInvariant());
            builder.AddAttribute(2, "title", icon.Name);
            builder.AddAttribute(3, "style", "display: inline-block; width: 16px; height: 16px;");
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
