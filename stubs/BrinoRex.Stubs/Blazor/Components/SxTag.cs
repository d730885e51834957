/*
 * Stand-in for the library's SxTag component: a small tag with an optional icon and its text
 * (Text, or the caller's content); ShowHole draws the punched hole of a luggage tag.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTag: a labelled tag.
/// </summary>
public class SxTag : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tag";

    /// <summary>The tag's appearance.</summary>
    [Parameter] public TagAppearance Appearance { get; set; }
    /// <summary>The tag's content, shown when Text is empty.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Icon before the text.</summary>
    [Parameter] public string? Icon { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The tag's shape.</summary>
    [Parameter] public TagShape Shape { get; set; }
    /// <summary>Whether the tag's hole is drawn.</summary>
    [Parameter] public bool ShowHole { get; set; } = true;
    /// <summary>The tag's size.</summary>
    [Parameter] public ControlSize? Size { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The tag's text.</summary>
    [Parameter] public string? Text { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance), SxDisplayParts.Modifier(CssName, Shape),
            SxDisplayParts.Modifier(CssName, Size)));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        if (ShowHole)
        {
            builder.OpenElement(11, "span");
            builder.AddAttribute(12, "class", "sx-tag-hole");
            builder.CloseElement();
        }
        SxDisplayParts.Icon(builder, 13, Icon);
        if (!string.IsNullOrEmpty(Text)) builder.AddContent(20, Text);
        else builder.AddContent(21, ChildContent);
        builder.CloseElement();
    }
}
