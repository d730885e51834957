/*
 * Stand-in for the library's SxPresenceBadge component: a small round mark of a person's
 * presence (available, away, busy, none), marked out of office when OutOfOffice is set.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxPresenceBadge: a presence mark.
/// </summary>
public class SxPresenceBadge : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-presence-badge";

    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Whether the person is out of office.</summary>
    [Parameter] public bool OutOfOffice { get; set; }
    /// <summary>The person's presence.</summary>
    [Parameter] public PresenceStatus Status { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var label = OutOfOffice ? $"{Status} (out of office)" : Status.ToString();
        builder.OpenElement(0, "span");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Status), OutOfOffice ? "sx-presence-badge-ooo" : ""));
        builder.AddAttribute(10, "role", "img");
        builder.AddAttribute(11, "aria-label", label);
        builder.AddAttribute(12, "title", string.IsNullOrEmpty(Title) ? label : Title);
        builder.CloseElement();
    }
}
