/*
 * Stand-in for the library's SxLabel component: a label element (For ties it to a control by id)
 * with an optional icon, its text and a required mark, then the caller's content beside it (Left)
 * or under it (Top).
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxLabel: a text label for a control.
/// </summary>
public class SxLabel : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-label";

    /// <summary>The control the label belongs to.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string? Class { get; set; }
    /// <summary>Id of the control the label names.</summary>
    [Parameter] public string For { get; set; }
    /// <summary>Icon before the text.</summary>
    [Parameter] public string Icon { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Where the text stands against the content.</summary>
    [Parameter] public LabelPosition Position { get; set; } = LabelPosition.Top;
    /// <summary>Whether a required mark follows the text.</summary>
    [Parameter] public bool Required { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string? Style { get; set; }
    /// <summary>The label's text.</summary>
    [Parameter] public string Text { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string? Title { get; set; }
    /// <summary>The text's weight.</summary>
    [Parameter] public FontWeight Weight { get; set; } = FontWeight.Normal;

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        AddCommonAttributes(builder, SxDisplayParts.Modifier(CssName, Position));
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.OpenElement(20, "label");
        builder.AddAttribute(21, "class", "sx-label-text");
        if (!string.IsNullOrEmpty(For)) builder.AddAttribute(22, "for", For);
        builder.AddAttribute(23, "style", Weight == FontWeight.Bold ? "font-weight: bold" : null);
        SxDisplayParts.Icon(builder, 24, Icon);
        builder.AddContent(28, Text);
        if (Required)
        {
            builder.OpenElement(29, "span");
            builder.AddAttribute(30, "class", "sx-label-required");
            builder.AddAttribute(31, "aria-hidden", "true");
            builder.AddContent(32, " *");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddContent(40, ChildContent);
        builder.CloseElement();
    }
}
