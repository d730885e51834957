/*
 * Stand-in for the library's SxCounterBadge component: its content with a count on the corner.
 * A count above Max shows as "Max+", a zero count is hidden unless ShowZero, and Dot shows a
 * plain dot in place of the number.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxCounterBadge: a number attached to its content.
/// </summary>
public class SxCounterBadge : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-counter-badge";

    /// <summary>The count's appearance.</summary>
    [Parameter] public BadgeAppearance Appearance { get; set; }
    /// <summary>The content the count is attached to.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The number shown.</summary>
    [Parameter] public int Count { get; set; }
    /// <summary>Whether a dot is shown in place of the number.</summary>
    [Parameter] public bool Dot { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The highest number shown as it is.</summary>
    [Parameter] public int Max { get; set; } = 99;
    /// <summary>Whether a zero count is shown.</summary>
    [Parameter] public bool ShowZero { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <summary>The text of the count: the number, or Max followed by + above Max.</summary>
    private string CountText => Count > Max ? $"{Max}+" : Count.ToString();

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder);
        if (!string.IsNullOrEmpty(Title)) builder.AddAttribute(10, "title", Title);
        builder.AddContent(11, ChildContent);
        if (Count != 0 || ShowZero)
        {
            builder.OpenElement(20, "span");
            builder.AddAttribute(21, "class", string.Join(" ", Dot ? "sx-counter-badge-dot" : "sx-counter-badge-count", SxDisplayParts.Modifier(CssName, Appearance)));
            if (!Dot) builder.AddContent(22, CountText);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
