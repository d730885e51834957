/*
 * Stand-in for the library's SxAnchor component: a link styled like a button, with its icons and
 * content. A disabled or loading anchor has no href, so it leads nowhere.
 */
namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxAnchor: a link with a button's look.
/// </summary>
public class SxAnchor : SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-anchor";

    /// <summary>The access key of the link.</summary>
    [Parameter] public string AccessKey { get; set; }
    /// <summary>The link's appearance.</summary>
    [Parameter] public ButtonAppearance Appearance { get; set; }
    /// <summary>The accessible label.</summary>
    [Parameter] public string AriaLabel { get; set; }
    /// <summary>The link's content.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>Extra CSS classes.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>Whether the link is disabled.</summary>
    [Parameter] public bool Disabled { get; set; }
    /// <summary>File name to download the target as.</summary>
    [Parameter] public string Download { get; set; }
    /// <summary>Where the link leads.</summary>
    [Parameter] public string Href { get; set; }
    /// <summary>Language of the target.</summary>
    [Parameter] public string Hreflang { get; set; }
    /// <summary>Icon after the content.</summary>
    [Parameter] public string IconEnd { get; set; }
    /// <summary>Icon before the content.</summary>
    [Parameter] public string IconStart { get; set; }
    /// <summary>Style of the icons.</summary>
    [Parameter] public IconStyle IconStyle { get; set; }
    /// <summary>The element id.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>Whether the link shows it is busy.</summary>
    [Parameter] public bool Loading { get; set; }
    /// <summary>Addresses pinged when the link is followed.</summary>
    [Parameter] public string Ping { get; set; }
    /// <summary>The referrer policy.</summary>
    [Parameter] public string ReferrerPolicy { get; set; }
    /// <summary>The link's relation to its target.</summary>
    [Parameter] public string Rel { get; set; }
    /// <summary>Whether a click stops at the link.</summary>
    [Parameter] public bool StopPropagation { get; set; }
    /// <summary>Inline CSS.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>Tab order.</summary>
    [Parameter] public int? TabIndex { get; set; }
    /// <summary>Where the target opens.</summary>
    [Parameter] public string? Target { get; set; }
    /// <summary>Tooltip text.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>Media type of the target.</summary>
    [Parameter] public string Type { get; set; }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var inactive = Disabled || Loading;
        builder.OpenElement(0, "a");
        AddCommonAttributes(builder, string.Join(" ", SxDisplayParts.Modifier(CssName, Appearance), SxDisplayParts.Modifier("sx-icon-style", IconStyle),
            Disabled ? "sx-disabled" : ""));
        if (!inactive && !string.IsNullOrEmpty(Href)) builder.AddAttribute(10, "href", Href);
        builder.AddAttribute(11, "aria-disabled", inactive ? "true" : null);
        builder.AddAttribute(12, "aria-busy", Loading ? "true" : null);
        foreach (var (seq, name, value) in new[] { (13, "target", Target), (14, "rel", Rel), (15, "download", Download), (16, "hreflang", Hreflang),
                     (17, "ping", Ping), (18, "referrerpolicy", ReferrerPolicy), (19, "type", Type), (20, "title", Title),
                     (21, "aria-label", AriaLabel), (22, "accesskey", AccessKey) })
        {
            if (!string.IsNullOrEmpty(value)) builder.AddAttribute(seq, name, value);
        }
        if (TabIndex.HasValue) builder.AddAttribute(23, "tabindex", TabIndex.Value);
        if (StopPropagation) builder.AddEventStopPropagationAttribute(24, "onclick", true);
        if (Loading)
        {
            builder.OpenElement(25, "span");
            builder.AddAttribute(26, "class", "sx-anchor-loading");
            builder.AddAttribute(27, "role", "progressbar");
            builder.CloseElement();
        }
        SxDisplayParts.Icon(builder, 30, IconStart, IconStyle);
        builder.AddContent(35, ChildContent);
        SxDisplayParts.Icon(builder, 40, IconEnd, IconStyle);
        builder.CloseElement();
    }
}
