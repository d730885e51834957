/*
 * Stand-in for the library's SxSkeleton component: a grey placeholder block of the given width,
 * height and shape, shimmering when Animation is on.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxSkeleton: a loading placeholder.
/// </summary>
public class SxSkeleton : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-skeleton";

    /// <summary>Whether the placeholder shimmers.</summary>
    [Parameter] public bool Animation { get; set; } = true;
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The placeholder's height.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The placeholder's shape.</summary>
    [Parameter] public SkeletonShape Shape { get; set; } = SkeletonShape.Rectangle;
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The placeholder's width.</summary>
    [Parameter] public string Width { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", CssClass(string.Join(" ", SxDisplayParts.Modifier(CssName, Shape), Animation ? "sx-skeleton-animated" : "")));
        builder.AddAttribute(2, "style", SxDisplayParts.Style(string.IsNullOrEmpty(Width) ? null : $"width: {Width}",
            string.IsNullOrEmpty(Height) ? null : $"height: {Height}", Shape == SkeletonShape.Circle ? "border-radius: 50%" : null, Style));
        if (!string.IsNullOrEmpty(Id)) builder.AddAttribute(3, "id", Id);
        builder.AddAttribute(10, "aria-busy", "true");
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(11, "title", Title);
        builder.CloseElement();
    }
}
