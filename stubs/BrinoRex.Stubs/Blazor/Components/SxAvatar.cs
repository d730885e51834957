/*
 * Stand-in for the library's SxAvatar component: a person's or organisation's picture, or the
 * initials of its name when there is no picture, at a size and in a shape.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAvatar.
/// </summary>
public partial class SxAvatar : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-avatar";

    /// <summary>A size in pixels that overrides Size.</summary>
    [Parameter] public int CustomSize { get; set; }
    /// <summary>The name, shown as initials when there is no picture.</summary>
    [Parameter] public string? Name { get; set; }
    /// <summary>The outline.</summary>
    [Parameter] public AvatarShape Shape { get; set; }
    /// <summary>The size.</summary>
    [Parameter] public ControlSize Size { get; set; }
    /// <summary>The picture's address.</summary>
    [Parameter] public string? Src { get; set; }

    /// <summary>Up to two initials of a name: "Admin User" gives "AU".</summary>
    public static string Initials(string? name) =>
        string.Concat((name ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Take(2).Select(w => char.ToUpperInvariant(w[0])));

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder) =>
        Render(builder, CssClass($"sx-avatar--{Size.ToString().ToLowerInvariant()} sx-avatar--{Shape.ToString().ToLowerInvariant()}"),
            Src, Name, CustomSize > 0 ? $"width:{CustomSize}px;height:{CustomSize}px;" : null);

    /// <summary>Writes an avatar element: the picture, or the name's initials.</summary>
    public static void Render(RenderTreeBuilder builder, string cssClass, string? src, string? name, string? style = null)
    {
        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "title", name);
        builder.AddAttribute(3, "style", style);
        if (!string.IsNullOrEmpty(src))
        {
            builder.OpenElement(4, "img");
            builder.AddAttribute(5, "src", src);
            builder.AddAttribute(6, "alt", name);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "sx-avatar-initials");
            builder.AddContent(9, Initials(name));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
