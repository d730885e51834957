/*
 * Stand-in for the library's SxTabs component: a plain element carrying the parameters its callers
 * set, rendered by the shared stand-in base.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;

namespace BrinoRex.Blazor.Components;

/// <summary>
/// Stand-in for SxTabs.
/// </summary>
public partial class SxTabs : global::BrinoRex.Blazor.Components.SxStandIn
{
    /// <inheritdoc />
    protected override string CssName => "sx-tabs";

    /// <summary>The ActiveIndicator that callers set.</summary>
    [Parameter] public bool ActiveIndicator { get; set; }
    /// <summary>The ActiveTabId that callers set.</summary>
    [Parameter] public string ActiveTabId { get; set; }
    /// <summary>The ActiveTabIdChanged that callers set.</summary>
    [Parameter] public EventCallback<string> ActiveTabIdChanged { get; set; }
    /// <summary>The Adaptive that callers set.</summary>
    [Parameter] public bool Adaptive { get; set; }
    /// <summary>The Alignment that callers set.</summary>
    [Parameter] public TabsAlignment Alignment { get; set; }
    /// <summary>The Appearance that callers set.</summary>
    [Parameter] public TabsAppearance Appearance { get; set; }
    /// <summary>The ChildContent that callers set.</summary>
    [Parameter] public RenderFragment ChildContent { get; set; }
    /// <summary>The Class that callers set.</summary>
    [Parameter] public string Class { get; set; }
    /// <summary>The Compact that callers set.</summary>
    [Parameter] public bool Compact { get; set; }
    /// <summary>The HeaderPrefix that callers set.</summary>
    [Parameter] public RenderFragment HeaderPrefix { get; set; }
    /// <summary>The HeaderSuffix that callers set.</summary>
    [Parameter] public RenderFragment HeaderSuffix { get; set; }
    /// <summary>The Id that callers set.</summary>
    [Parameter] public string Id { get; set; }
    /// <summary>The IsDisabled that callers set.</summary>
    [Parameter] public bool IsDisabled { get; set; }
    /// <summary>The Orientation that callers set.</summary>
    [Parameter] public SxTabsOrientation Orientation { get; set; }
    /// <summary>The Style that callers set.</summary>
    [Parameter] public string Style { get; set; }
    /// <summary>The Title that callers set.</summary>
    [Parameter] public string Title { get; set; }
    /// <summary>The VerticalKeepHorizontal that callers set.</summary>
    [Parameter] public bool VerticalKeepHorizontal { get; set; }
}
