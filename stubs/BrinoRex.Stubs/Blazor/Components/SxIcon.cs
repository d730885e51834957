/*
 * Stand-in for the library's SxIcon: an <i> element naming its icon (class sx-icon-<name> and
 * data-icon), with its size, style, set, colour, rotation, flip and animation as classes and
 * inline style. No icon font is shipped.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxIcon.
/// </summary>
public class SxIcon : ComponentBase
{
    /// <summary>Animation of the icon.</summary>
    [Parameter] public IconAnimation Animation { get; set; }
    /// <summary>Extra class.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Icon colour.</summary>
    [Parameter] public string? Color { get; set; }
    /// <summary>Whether the icon is shown dimmed.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Mirroring of the icon.</summary>
    [Parameter] public IconFlip Flip { get; set; }
    /// <summary>Line style of the icon.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>Element id.</summary>
    [Parameter] public string? Id { get; set; }
    /// <summary>The icon's name, such as sparkle.</summary>
    [Parameter] public string? Name { get; set; }
    /// <summary>Rotation of the icon.</summary>
    [Parameter] public IconRotation Rotation { get; set; }
    /// <summary>The icon set.</summary>
    [Parameter] public string? Set { get; set; }
    /// <summary>The icon's size.</summary>
    [Parameter] public IconSize Size { get; set; } = IconSize.Size16;
    /// <summary>Inline style.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>Tooltip and accessible label.</summary>
    [Parameter] public string? Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var transforms = string.Join(" ", new[]
        {
            Rotation switch { IconRotation.Deg90 => "rotate(90deg)", IconRotation.Deg180 => "rotate(180deg)", IconRotation.Deg270 => "rotate(270deg)", _ => null },
            Flip switch { IconFlip.Horizontal => "scaleX(-1)", IconFlip.Vertical => "scaleY(-1)", IconFlip.Both => "scale(-1, -1)", _ => null },
        }.Where(t => t is not null));
        var style = string.Concat(
            string.IsNullOrEmpty(Color) ? "" : $"color: {Color}; ",
            transforms.Length == 0 ? "" : $"transform: {transforms}; ",
            Style ?? "").Trim();
        builder.OpenElement(0, "i");
        builder.AddAttribute(1, "class", SxCss.Join("sx-icon", $"sx-icon-{Name}", $"sx-icon--{Size.ToString().ToLowerInvariant()}",
            $"sx-icon--{IconStyle.ToString().ToLowerInvariant()}",
            Animation == IconAnimation.None ? null : $"sx-icon--{Animation.ToString().ToLowerInvariant()}",
            Disabled ? "sx-icon--disabled" : null, Class));
        builder.AddAttribute(2, "data-icon", Name);
        if (!string.IsNullOrEmpty(Set)) builder.AddAttribute(3, "data-set", Set);
        if (style.Length > 0) builder.AddAttribute(4, "style", style);
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(5, "id", Id);
        if (string.IsNullOrEmpty(Title))
        {
            builder.AddAttribute(6, "aria-hidden", "true");
        }
        else
        {
            builder.AddAttribute(7, "title", Title);
            builder.AddAttribute(8, "aria-label", Title);
        }
        builder.CloseElement();
    }
}
