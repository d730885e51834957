/*
 * Stand-in for the library's SxBadge component: a small label (Content, or the caller's content
 * when it wraps nothing) or, when it wraps content, that content with the label on its corner.
 * Show false hides the label; Loading shows a busy marker; DismissIcon adds the dismiss icon.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxBadge: a label, alone or attached to its content.
/// </summary>
public class SxBadge : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-badge";

    /// <summary>The badge's appearance.</summary>
    [Parameter] public BadgeAppearance Appearance { get; set; }
    /// <summary>The badge's background colour.</summary>
    [Parameter] public string BackgroundColor { get; set; }
    /// <summary>The content the badge is attached to, or its text when Content is empty.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Whether the badge is round.</summary>
    [Parameter] public bool Circular { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The badge's text colour.</summary>
    [Parameter] public string Color { get; set; }
    /// <summary>The badge's text.</summary>
    [Parameter] public string Content { get; set; }
    /// <summary>Whether the badge looks disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>Icon of the dismiss mark.</summary>
    [Parameter] public string DismissIcon { get; set; }
    /// <summary>Tooltip of the dismiss mark.</summary>
    [Parameter] public string DismissTitle { get; set; }
    /// <summary>A CSS fill value for the badge's background.</summary>
    [Parameter] public string Fill { get; set; }
    /// <summary>The badge's height.</summary>
    [Parameter] public string Height { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Whether the badge shows a busy marker.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>Whether the badge is shown.</summary>
    [Parameter] public bool Show { get; set; } = true;
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The badge's width.</summary>
    [Parameter] public string Width { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var wraps = ChildContent is not null && !string.IsNullOrEmpty(Content);
        if (wraps)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "sx-badge-anchor");
            builder.AddContent(2, ChildContent);
        }
        if (Show)
        {
            builder.OpenElement(10, "span");
            AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance), Circular ? "sx-badge-circular" : "",
                Disabled ? "sx-disabled" : ""));
            builder.AddAttribute(11, "style", SxDisplayParts.Style(
                string.IsNullOrEmpty(BackgroundColor) ? null : $"background-color: {BackgroundColor}",
                string.IsNullOrEmpty(Fill) ? null : $"background: {Fill}",
                string.IsNullOrEmpty(Color) ? null : $"color: {Color}",
                string.IsNullOrEmpty(Width) ? null : $"width: {Width}",
                string.IsNullOrEmpty(Height) ? null : $"height: {Height}", Style));
            if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(12, "title", Title);
            if (Loading)
            {
                builder.OpenElement(13, "span");
                builder.AddAttribute(14, "class", "sx-badge-loading");
                builder.AddAttribute(15, "role", "progressbar");
                builder.CloseElement();
            }
            if (!string.IsNullOrEmpty(Content)) builder.AddContent(16, Content);
            else builder.AddContent(17, ChildContent);
            if (!string.IsNullOrEmpty(DismissIcon))
            {
                builder.OpenElement(18, "span");
                builder.AddAttribute(19, "class", "sx-badge-dismiss");
                if (!string.IsNullOrEmpty(DismissTitle)) builder.AddAttribute(20, "title", DismissTitle);
                SxDisplayParts.Icon(builder, 21, DismissIcon);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        if (wraps) builder.CloseElement();
    }
}
