/*
 * Stand-in for the library's SxPersona component: a person's picture (or the initials of the
 * name on the given colour when there is no picture) with a presence mark, beside the name and
 * the secondary and tertiary texts.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPersona: a person's picture and texts.
/// </summary>
public class SxPersona : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-persona";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Background colour of the initials.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Address of the person's picture.</summary>
    [Parameter] public string Image { get; set; }
    /// <summary>Alternative text of the picture.</summary>
    [Parameter] public string ImageAlt { get; set; }
    /// <summary>The picture's size in pixels (or any CSS length).</summary>
    [Parameter] public string ImageSize { get; set; }
    /// <summary>The person's name.</summary>
    [Parameter] public string Name { get; set; }
    /// <summary>The line under the name.</summary>
    [Parameter] public string SecondaryText { get; set; }
    /// <summary>The person's presence.</summary>
    [Parameter] public PresenceStatus Status { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The third line.</summary>
    [Parameter] public string TertiaryText { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>The first letters of the name's first two words, upper-cased.</summary>
    private string Initials => string.Concat((Name ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Take(2).Select(w => char.ToUpperInvariant(w[0])));

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var size = string.IsNullOrEmpty(ImageSize) ? null : int.TryParse(ImageSize, out var px) ? $"{px}px" : ImageSize;
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.OpenElement(20, "span");
        builder.AddAttribute(21, "class", "sx-persona-avatar");
        builder.AddAttribute(22, "style", SxDisplayParts.Style(size is null ? null : $"width: {size}; height: {size}",
            string.IsNullOrEmpty(Image) && !string.IsNullOrEmpty(Color) ? $"background-color: {Color}" : null));
        if (!string.IsNullOrEmpty(Image))
        {
            builder.OpenElement(23, "img");
            builder.AddAttribute(24, "src", Image);
            builder.AddAttribute(25, "alt", string.IsNullOrEmpty(ImageAlt) ? Name : ImageAlt);
            builder.CloseElement();
        }
        else builder.AddContent(26, Initials);
        if (Status != PresenceStatus.None)
        {
            builder.OpenComponent<SxPresenceBadge>(27);
            builder.AddComponentParameter(28, "Status", Status);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.OpenElement(30, "span");
        builder.AddAttribute(31, "class", "sx-persona-texts");
        foreach (var (cls, text) in new[] { ("name", Name), ("secondary", SecondaryText), ("tertiary", TertiaryText) })
        {
            if (string.IsNullOrEmpty(text)) continue;
            builder.OpenElement(32, "span");
            builder.AddAttribute(33, "class", $"sx-persona-{cls}");
            builder.AddContent(34, text);
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
